/*
 * A pathway folder: the Base fields plus its allocation state and links to its pathway, its group
 * and its parent folder.
 */
using Newtonsoft.Json;
using System;

namespace Bravatec.Core.Models.Api.Pathway
{
    public class PathwayFolder : Base
    {
        private bool _allocated;
        [JsonProperty("allocated")]
        public bool Allocated
        {
            get { return _allocated; }
            set { _allocated = value; OnPropertyChanged("Allocated"); }
        }

        /// <summary>
        /// The JSON keys keep their underscores, as in pathway_Id, and serialization writes them
        /// unchanged.
        /// </summary>
        private long _pathway_Id;
        [JsonProperty("pathway_Id")]
        public long Pathway_Id
        {
            get { return _pathway_Id; }
            set { _pathway_Id = value; OnPropertyChanged("Pathway_Id"); }
        }

        private int _pathway_Group_Id;
        [JsonProperty("pathway_Group_Id")]
        public int Pathway_Group_Id
        {
            get { return _pathway_Group_Id; }
            set { _pathway_Group_Id = value; OnPropertyChanged("Pathway_Group_Id"); }
        }

        /// <summary>
        /// Parent_Id is the only nullable link, so a folder without a parent keeps null here.
        /// Pathway_Id and Pathway_Group_Id read as 0 when absent.
        /// </summary>
        private int? _parent_Id;
        [JsonProperty("parent_Id")]
        public int? Parent_Id
        {
            get { return _parent_Id; }
            set { _parent_Id = value; OnPropertyChanged("Parent_Id"); }
        }

        /// <summary>
        /// Allocation_Date is non-nullable, so it is written as DateTime.MinValue unless it is set.
        /// </summary>
        private DateTime _allocation_Date;
        [JsonProperty("allocation_Date")]
        public DateTime Allocation_Date
        {
            get { return _allocation_Date; }
            set { _allocation_Date = value; OnPropertyChanged("Allocation_Date"); }
        }
    }
}
