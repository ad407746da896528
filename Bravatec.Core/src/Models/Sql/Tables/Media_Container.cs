/*
 * Models a named node that points to a parent through Parent_Id, with creator and amender ids and
 * dates. Setting any property stores the value and then calls OnPropertyChanged with that
 * property's name, so bound views refresh on every assignment, even an unchanged one. JsonProperty
 * gives each member a camelCase key and NullValueHandling.Include. This setting only affects Name,
 * because the other members are value types.
 */
using System;
using Newtonsoft.Json;

namespace Bravatec.Core.Models.Sql.Tables

{
    public class Media_Container : NotifyChangedProperty
    {
        private long _id;
        [JsonProperty("id", NullValueHandling = NullValueHandling.Include)]
        public long Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
                OnPropertyChanged("Id");
            }
        }

        private long _parentId;
        /// <summary>
        /// Parent_Id is a non-nullable long, so it cannot hold null. A container whose parent was
        /// never set carries 0.
        /// </summary>
        [JsonProperty("parentId", NullValueHandling = NullValueHandling.Include)]
        public long Parent_Id
        {
            get
            {
                return _parentId;
            }
            set
            {
                _parentId = value;
                OnPropertyChanged("Parent_Id");
            }
        }

        private string _name;
        /// <summary>
        /// Because of Include, a null Name is written as "name": null.
        /// </summary>
        [JsonProperty("name", NullValueHandling = NullValueHandling.Include)]
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
                OnPropertyChanged("Name");
            }
        }

        private long _createId;
        [JsonProperty("createId", NullValueHandling = NullValueHandling.Include)]
        public long Create_Id
        {
            get
            {
                return _createId;
            }
            set
            {
                _createId = value;
                OnPropertyChanged("Create_Id");
            }
        }

        private DateTime _createDate;
        /// <summary>
        /// Create_Date and Amend_Date hold DateTime.MinValue until they are assigned, and that
        /// value is serialized like any other date.
        /// </summary>
        [JsonProperty("createDate", NullValueHandling = NullValueHandling.Include)]
        public DateTime Create_Date
        {
            get
            {
                return _createDate;
            }
            set
            {
                _createDate = value;
                OnPropertyChanged("Create_Date");
            }
        }

        private long _amendId;
        [JsonProperty("amendId", NullValueHandling = NullValueHandling.Include)]
        public long Amend_Id
        {
            get
            {
                return _amendId;
            }
            set
            {
                _amendId = value;
                OnPropertyChanged("Amend_Id");
            }
        }

        private DateTime _amendDate;
        [JsonProperty("amendDate", NullValueHandling = NullValueHandling.Include)]
        public DateTime Amend_Date
        {
            get
            {
                return _amendDate;
            }
            set
            {
                _amendDate = value;
                OnPropertyChanged("Amend_Date");
            }
        }
    }
}
