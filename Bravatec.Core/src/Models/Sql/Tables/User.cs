/*
 * Models a user with an id, a username and a display name, plus nullable creator and amender ids
 * and dates. It also has nullable validated and active switches and a validated date. Each setter
 * stores the value and then calls OnPropertyChanged with the property's name. The audit members
 * are named without an underscore, such as CreateId and AmendDate, and the notification strings
 * use that same spelling, so bindings must use these exact names.
 */
using System;
using Newtonsoft.Json;

namespace Bravatec.Core.Models.Sql.Tables
{
    public class User : NotifyChangedProperty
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

        private string _username;
        /// <summary>
        /// Id, Username and Display_Name use Include, so a null name still appears in the JSON as
        /// an explicit null.
        /// </summary>
        [JsonProperty("username", NullValueHandling = NullValueHandling.Include)]
        public string Username
        {
            get { return _username; }
            set
            {
                _username = value;
                OnPropertyChanged("Username");
            }
        }

        private string _displayName;
        [JsonProperty("displayName", NullValueHandling = NullValueHandling.Include)]
        public string Display_Name
        {
            get
            {
                return _displayName;
            }
            set
            {
                _displayName = value;
                OnPropertyChanged("Display_Name");
            }
        }

        private long? _createId;
        /// <summary>
        /// Every member from CreateId down uses Ignore, so a partly filled user serializes only the
        /// fields that hold values.
        /// </summary>
        [JsonProperty("createId", NullValueHandling = NullValueHandling.Ignore)]
        public long? CreateId
        {
            get { return _createId; }
            set
            {
                _createId = value;
                OnPropertyChanged("CreateId");
            }
        }

        private DateTime? _createDate;
        [JsonProperty("createDate", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? CreateDate
        {
            get { return _createDate; }
            set
            {
                _createDate = value;
                OnPropertyChanged("CreateDate");
            }
        }

        private long? _amendId;
        [JsonProperty("amendId", NullValueHandling = NullValueHandling.Ignore)]
        public long? AmendId
        {
            get { return _amendId; }
            set
            {
                _amendId = value;
                OnPropertyChanged("AmendId");
            }
        }

        private DateTime? _amendDate;
        [JsonProperty("amendDate", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? AmendDate
        {
            get { return _amendDate; }
            set
            {
                _amendDate = value;
                OnPropertyChanged("AmendDate");
            }
        }

        private bool? _validated;
        /// <summary>
        /// Validated and Active are bool?, so each has three states: true, false and null, and a
        /// null is left out of the JSON. In C#, a test such as Validated == true evaluates null the
        /// same as false.
        /// </summary>
        [JsonProperty("validated", NullValueHandling = NullValueHandling.Ignore)]
        public bool? Validated
        {
            get { return _validated; }
            set
            {
                _validated = value;
                OnPropertyChanged("Validated");
            }

        }

        private DateTime? _validatedDate;
        /// <summary>
        /// ValidatedDate is set independently of Validated; no setter ties the two together.
        /// </summary>
        [JsonProperty("validatedDate", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? ValidatedDate
        {
            get { return _validatedDate; }
            set
            {
                _validatedDate = value;
                OnPropertyChanged("ValidatedDate");
            }
        }

        private bool? _active;
        [JsonProperty("active", NullValueHandling = NullValueHandling.Ignore)]
        public bool? Active
        {
            get { return _active; }
            set
            {
                _active = value;
                OnPropertyChanged("Active");
            }

        }
    }
}
