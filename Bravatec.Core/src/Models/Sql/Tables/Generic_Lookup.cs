/*
 * Models a lookup-list entry keyed by table and key ids, with a parent id, a description, and
 * creation and amendment audit fields. It has the same layout as Generic_Configuration, except
 * that a single Description stands where that class has KeyDescription and Value. Each setter
 * stores its value and calls OnPropertyChanged with the property's name. Only the four audit
 * properties carry TranslateDataTable names.
 */
using Bravatec.Core.Attributes;
using Bravatec.Core.Models;

using Newtonsoft.Json;

using System;

namespace Bravatec.Core.Models.Sql.Tables
{
    [Serializable]
    public class Generic_Lookup : NotifyChangedProperty
    {
        #region Properties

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

        /// <summary>
        /// A non-nullable int: when parentId is missing from the JSON, the entry reads as 0.
        /// </summary>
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
        /// Include writes "description": null for a null value, unlike Generic_Configuration's
        /// keyDescription, which is omitted.
        /// </summary>
        [JsonProperty("description", NullValueHandling = NullValueHandling.Include)]
        public string Description
        {
            get { return _description; }
            set 
            { 
                _description = value;
                OnPropertyChanged("Description");
            }
        }

        /// <summary>
        /// CreateId and AmendId are non-nullable longs. They default to 0 and are written even with
        /// Ignore.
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
        /// Nullable dates: with Ignore, createDate and amendDate are left out of the JSON until
        /// they are set.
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
        private string _description;
        private long _createId;
        private DateTime? _createDate;
        private long _amendId;
        private DateTime? _amendDate;
        #endregion
    }
}
