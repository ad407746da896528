/*
 * Id, description and path shared by pathways, folders, groups and items, each raising
 * OnPropertyChanged when assigned.
 */
using Newtonsoft.Json;

namespace Bravatec.Core.Models.Api.Pathway
{
    public class Base : NotifyChangedProperty
    {
        private long _id;
        [JsonProperty("id")]
        public long Id
        {
            get { return _id; }
            set { _id = value; OnPropertyChanged("Id"); }
        }

        private string _description;
        [JsonProperty("description")]
        public string Description
        {
            get { return _description; }
            set { _description = value; OnPropertyChanged("Description"); }
        }

        /// <summary>
        /// Path starts as an empty string instead of null, so reading it before assignment gives no
        /// null. An explicit JSON null still replaces it with null.
        /// </summary>
        private string _path = "";
        [JsonProperty("path")]
        public string Path
        {
            get { return _path; }
            set { _path = value; OnPropertyChanged("Path"); }
        }
    }
}
