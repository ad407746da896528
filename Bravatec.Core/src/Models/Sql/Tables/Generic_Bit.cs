/*
 * Models a boolean configuration row: an id, an optional parent, table and key ids, the bool
 * Value, creator and amender ids with their dates, and a key description, serialized under short
 * camelCase JSON keys. Each setter stores its field and passes the underscored C# name to
 * OnPropertyChanged. The nullable ids other than Id use Ignore, so a null one disappears from the
 * JSON. Id uses Include, so a null Id is sent explicitly as "id": null.
 */
using Bravatec.Core.Attributes;
using Bravatec.Core.Models;

using Newtonsoft.Json;

using System;

namespace Bravatec.Core.Models.Sql.Tables
{
    [Serializable]
    public class Generic_Bit : NotifyChangedProperty
    {
        #region Properties

        [JsonProperty("id", NullValueHandling = NullValueHandling.Include)]
        public long? Id
        {
            get { return _id; }
            set 
            { 
                _id = value;
                OnPropertyChanged("Id");
            }
        }

        /// <summary>
        /// Named Parent_Id in C# and parentId in JSON. The name reported to OnPropertyChanged is
        /// the underscored C# one.
        /// </summary>
        [JsonProperty("parentId", NullValueHandling = NullValueHandling.Ignore)]
        public long? Parent_Id
        {
            get { return _parentId; }
            set
            {
                _parentId = value;
                OnPropertyChanged("Parent_Id");
            }
        }

        [JsonProperty("tableId", NullValueHandling = NullValueHandling.Ignore)]
        public int? Generic_Configuration_Table_Id
        {
            get { return _genericConfigurationTableId; }
            set 
            { 
                _genericConfigurationTableId = value;
                OnPropertyChanged("Generic_Configuration_Table_Id");
            }
        }

        [JsonProperty("keyId", NullValueHandling = NullValueHandling.Ignore)]
        public int? Generic_Configuration_Key_Id
        {
            get { return _genericConfigurationKeyId; }
            set 
            { 
                _genericConfigurationKeyId = value;
                OnPropertyChanged("Generic_Configuration_Key_Id");
            }
        }

        /// <summary>
        /// A plain bool: an unset value is false, and it serializes exactly like an explicit false.
        /// </summary>
        [JsonProperty("value", NullValueHandling = NullValueHandling.Include)]
        public bool Value
        {
            get { return _value; }
            set 
            { 
                _value = value;
                OnPropertyChanged("Value");
            }
        }

        [JsonProperty("createId", NullValueHandling = NullValueHandling.Ignore)]
        public long? Create_Id
        {
            get { return _createId; }
            set 
            { 
                _createId = value;
                OnPropertyChanged("Create_Id");
            }
        }

        /// <summary>
        /// Unlike in Generic_Configuration, both dates here are non-nullable, so an unset date is
        /// written as DateTime.MinValue rather than left out.
        /// </summary>
        [JsonProperty("createDate", NullValueHandling = NullValueHandling.Include)]
        public DateTime Create_Date
        {
            get { return _createDate; }
            set 
            { 
                _createDate = value;
                OnPropertyChanged("Create_Date");
            }
        }

        [JsonProperty("amendId", NullValueHandling = NullValueHandling.Ignore)]
        public long? Amend_Id
        {
            get { return _amendId; }
            set 
            { 
                _amendId = value;
                OnPropertyChanged("Amend_Id");
            }
        }

        /// <summary>
        /// Include has the same effect as for Create_Date: the date is written even when it was
        /// never set.
        /// </summary>
        [JsonProperty("amendDate", NullValueHandling = NullValueHandling.Include)]
        public DateTime Amend_Date
        {
            get { return _amendDate; }
            set 
            { 
                _amendDate = value;
                OnPropertyChanged("Amend_Date");
            }
        }

        /// <summary>
        /// The JSON key is description. Generic_Configuration uses keyDescription for the
        /// equivalent field, so the two classes do not share a key name.
        /// </summary>
        [JsonProperty("description", NullValueHandling = NullValueHandling.Ignore)]
        public string Generic_Configuration_Key_Description
        {
            get { return _keyDescription; }
            set
            {
                _keyDescription = value;
                OnPropertyChanged("Generic_Configuration_Key_Description");
            }
        }
        #endregion

        #region Private Properties

        private long? _id;
        private long? _parentId;
        private int? _genericConfigurationTableId;
        private int? _genericConfigurationKeyId;
        private bool _value;
        private long? _createId;
        private DateTime _createDate;
        private long? _amendId;
        private DateTime _amendDate;
        private string _keyDescription;
        #endregion
    }
}
