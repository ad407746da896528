/*
 * Models a named record with a key string plus creator and amender ids and dates. Apart from the
 * two strings, every member is a non-nullable value type. Each setter assigns its backing field
 * and then calls OnPropertyChanged with the property name, so bound listeners are told of every
 * assignment. JsonProperty maps each member to a camelCase key with NullValueHandling.Include.
 */
using System;
using Newtonsoft.Json;

namespace Bravatec.Core.Models.Sql.Tables
{
    public class Media_Account : NotifyChangedProperty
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

        private string _name;
        /// <summary>
        /// Because of Include, a null Name or Key is written as an explicit null rather than left
        /// out of the JSON.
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

        private string _key;
        /// <summary>
        /// Key is stored exactly as assigned; the setter does no trimming or validation.
        /// </summary>
        [JsonProperty("key", NullValueHandling = NullValueHandling.Include)]
        public string Key
        {
            get
            {
                return _key;
            }
            set
            {
                _key = value;
                OnPropertyChanged("Key");
            }
        }

        private long _createId;
        /// <summary>
        /// Create_Id through Amend_Date are long and DateTime, so they are never null. A record
        /// that was never filled in serializes 0 for the ids and DateTime.MinValue for the dates.
        /// </summary>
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
