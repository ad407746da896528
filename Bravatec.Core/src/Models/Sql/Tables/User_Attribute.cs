/*
 * Models one attribute value for a user: a user id, a lookup id and a string value. It also
 * carries creator and amender details, archived and verified switches, descriptive text for the
 * lookup and the configuration key, and a list of Generic_Bit properties. Each setter stores its
 * field and then calls OnPropertyChanged with the property name, whether or not the value changed.
 * Several JSON keys differ from the C# names, so JSON built or parsed by hand must use the keys
 * rather than the property names.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Bravatec.Core.Models.Sql.Tables
{
    public class User_Attribute : NotifyChangedProperty
    {
        private long? _id;
        /// <summary>
        /// Id is nullable and uses Include, so an attribute that has not yet been given an id is
        /// written with "id": null rather than a missing key.
        /// </summary>
        [JsonProperty("id", NullValueHandling = NullValueHandling.Include)]
        public long? Id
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

        private long _userId;
        [JsonProperty("userId", NullValueHandling = NullValueHandling.Include)]
        public long User_Id
        {
            get
            {
                return _userId;
            }
            set
            {
                _userId = value;
                OnPropertyChanged("User_Id");
            }
        }

        private int _lookupId;
        [JsonProperty("lookupId", NullValueHandling = NullValueHandling.Include)]
        public int Lookup_Id
        {
            get
            {
                return _lookupId;
            }
            set
            {
                _lookupId = value;
                OnPropertyChanged("Lookup_Id");
            }
        }

        private string _value;
        [JsonProperty("value", NullValueHandling = NullValueHandling.Include)]
        public string Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
                OnPropertyChanged("Value");
            }
        }

        private long? _createId;
        /// <summary>
        /// Create_Id and Amend_Id are nullable and use Ignore, so a null id is omitted. Create_Date
        /// and Amend_Date are plain DateTime values that are always serialized, as
        /// DateTime.MinValue when unset.
        /// </summary>
        [JsonProperty("createId", NullValueHandling = NullValueHandling.Ignore)]
        public long? Create_Id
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

        private long? _amendId;
        [JsonProperty("amendId", NullValueHandling = NullValueHandling.Ignore)]
        public long? Amend_Id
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

        private bool _archived;
        [JsonProperty("archived", NullValueHandling = NullValueHandling.Include)]
        public bool Archived
        {
            get
            {
                return _archived;
            }
            set
            {
                _archived = value;
                OnPropertyChanged("Archived");
            }
        }

        private bool _verified;
        /// <summary>
        /// Archived and Verified are non-nullable bools that are false until set and are always
        /// written.
        /// </summary>
        [JsonProperty("verified", NullValueHandling = NullValueHandling.Include)]
        public bool Verified
        {
            get
            {
                return _verified;
            }
            set
            {
                _verified = value;
                OnPropertyChanged("Verified");
            }
        }

        private string _lookupDescription;
        /// <summary>
        /// The key description feeds Lookup_Description. Because of Ignore, a null description is
        /// neither written nor applied when reading.
        /// </summary>
        [JsonProperty("description", NullValueHandling = NullValueHandling.Ignore)]
        public string Lookup_Description
        {
            get
            {
                return _lookupDescription;
            }
            set
            {
                _lookupDescription = value;
                OnPropertyChanged("Lookup_Description");
            }
        }

        private int _genericConfigurationKeyId;
        /// <summary>
        /// The key keyId maps to Generic_Configuration_Key_Id. Because this is a non-nullable int,
        /// it is always written despite Ignore.
        /// </summary>
        [JsonProperty("keyId", NullValueHandling = NullValueHandling.Ignore)]
        public int Generic_Configuration_Key_Id
        {
            get
            {
                return _genericConfigurationKeyId;
            }
            set
            {
                _genericConfigurationKeyId = value;
                OnPropertyChanged("Generic_Configuration_Key_Id");
            }
        }

        private string _keyDescription;
        /// <summary>
        /// The JSON key type carries Generic_Configuration_Key_Description, while the key
        /// description carries Lookup_Description. Renaming either key changes which property the
        /// incoming text lands in.
        /// </summary>
        [JsonProperty("type", NullValueHandling = NullValueHandling.Ignore)]
        public string Generic_Configuration_Key_Description
        {
            get
            {
                return _keyDescription;
            }
            set
            {
                _keyDescription = value;
                OnPropertyChanged("Generic_Configuration_Key_Description");
            }
        }

        private List<Generic_Bit> _properties;
        /// <summary>
        /// Properties holds the list reference exactly as assigned. The setter raises
        /// OnPropertyChanged only when the whole list is replaced, so adding to or removing from
        /// the existing list raises nothing here. A null list is omitted from the JSON.
        /// </summary>
        [JsonProperty("properties", NullValueHandling = NullValueHandling.Ignore)]
        public List<Generic_Bit> Properties
        {
            get
            {
                return _properties;
            }
            set
            {
                _properties = value;
                OnPropertyChanged("Properties");
            }
        }

    }
}
