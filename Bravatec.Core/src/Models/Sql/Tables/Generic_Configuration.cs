/*
 * Models a string-valued configuration row keyed by table and key ids, with a parent id, a key
 * description, a value, and creation and amendment audit fields. Branding holds a list of these as
 * its properties. Each setter stores its field and reports the property name to OnPropertyChanged.
 * The four audit properties carry TranslateDataTable names that differ from their C# names, while
 * the id properties already use underscored C# names and carry no such attribute.
 */
using Bravatec.Core.Attributes;
using Bravatec.Core.Models;

using Newtonsoft.Json;
using System;

namespace Bravatec.Core.Models.Sql.Tables
{
    [Serializable]
    public class Generic_Configuration : NotifyChangedProperty
    {
        #region Properties

        /// <summary>
        /// Id, Parent_Id and the table and key ids are plain ints, so they read as 0 when missing
        /// from the JSON or never set.
        /// </summary>
        [JsonProperty("id", NullValueHandling = NullValueHandling.Include)]
        public int Id
        {
            get { return _id; }
            set 
            { 
                _id = value;
                OnPropertyChanged("Id");
            }
        }

        [JsonProperty("parentId", NullValueHandling = NullValueHandling.Include)]
        public int Parent_Id
        {
            get { return _parentId; }
            set 
            { 
                _parentId = value;
                OnPropertyChanged("Parent_Id");
            }
        }

        [JsonProperty("tableId", NullValueHandling = NullValueHandling.Include)]
        public int Generic_Configuration_Table_Id
        {
            get { return _genericConfigurationTableId; }
            set 
            { 
                _genericConfigurationTableId = value;
                OnPropertyChanged("Generic_Configuration_Table_Id");
            }
        }

        [JsonProperty("keyId", NullValueHandling = NullValueHandling.Include)]
        public int Generic_Configuration_Key_Id
        {
            get { return _genericConfigurationKeyId; }
            set 
            { 
                _genericConfigurationKeyId = value;
                OnPropertyChanged("Generic_Configuration_Key_Id");
            }
        }

        /// <summary>
        /// Ignore drops the keyDescription key when the value is null.
        /// </summary>
        [JsonProperty("keyDescription", NullValueHandling = NullValueHandling.Ignore)]
        public string KeyDescription
        {
            get { return _keyDescription; }
            set 
            { 
                _keyDescription = value;
                OnPropertyChanged("KeyDescription");
            }
        }

        /// <summary>
        /// The value is kept as text whatever key it belongs to. Because of Include, a null value
        /// is written as "value": null.
        /// </summary>
        [JsonProperty("value", NullValueHandling = NullValueHandling.Include)]
        public string Value
        {
            get { return _value; }
            set 
            { 
                _value = value;
                OnPropertyChanged("Value");
            }
        }

        /// <summary>
        /// The TranslateDataTable name Create_Id is the underscored form, which differs from the C#
        /// name CreateId.
        /// </summary>
        [JsonProperty("createId", NullValueHandling = NullValueHandling.Ignore)]
        [TranslateDataTable("Create_Id")]
        public long CreateId
        {
            get { return _createId; }
            set 
            { 
                _createId = value;
                OnPropertyChanged("CreateId");
            }
        }

        /// <summary>
        /// Nullable: with Ignore, an unset create date leaves createDate out of the JSON entirely.
        /// </summary>
        [JsonProperty("createDate", NullValueHandling = NullValueHandling.Ignore)]
        [TranslateDataTable("Create_Date")]
        public DateTime? CreateDate
        {
            get { return _createDate; }
            set 
            { 
                _createDate = value;
                OnPropertyChanged("CreateDate");
            }
        }

        /// <summary>
        /// A non-nullable long, so it defaults to 0 and is written even with Ignore.
        /// </summary>
        [JsonProperty("amendId", NullValueHandling = NullValueHandling.Ignore)]
        [TranslateDataTable("Amend_Id")]
        public long AmendId
        {
            get { return _amendId; }
            set 
            { 
                _amendId = value;
                OnPropertyChanged("AmendId");
            }
        }

        /// <summary>
        /// Nullable like CreateDate, so amendDate is omitted until a date is assigned.
        /// </summary>
        [JsonProperty("amendDate", NullValueHandling = NullValueHandling.Ignore)]
        [TranslateDataTable("Amend_Date")]
        public DateTime? AmendDate
        {
            get { return _amendDate; }
            set 
            { 
                _amendDate = value;
                OnPropertyChanged("AmendDate");
            }
        }
        #endregion

        #region Private Properties

        private int _id;
        private int _parentId;
        private int _genericConfigurationTableId;
        private int _genericConfigurationKeyId;
        private string _keyDescription;
        private string _value;
        private long _createId;
        private DateTime? _createDate;
        private long _amendId;
        private DateTime? _amendDate;
        #endregion
    }
}
