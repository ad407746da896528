/*
 * Maps a generic link row: its id, the object and its configuration table, a configuration key,
 * the linked item and its table, and the create and amend ids and dates. C# names follow the
 * underscore column style, JSON keys are camelCase, and OnPropertyChanged receives the C# name.
 */
using System;
using Newtonsoft.Json;

namespace Bravatec.Core.Models.Sql.Tables
{
    public class Generic_Link : NotifyChangedProperty
    {
        /// <summary>
        /// Id, keyId and linkId are written as JSON null when unset; the other nullable ids are
        /// dropped from the JSON while null.
        /// </summary>
        private long? _id;
        private long? _objectId;
        /// <summary>
        /// The table ids differ in width: the object's table id is an int, while the linked table
        /// id is a long.
        /// </summary>
        private int? _tableId;
        private int? _keyId;
        private long? _linkId;
        private long? _linkTableId;
        private long? _createId;
        /// <summary>
        /// Neither date is nullable, so an unset value serializes as DateTime.MinValue instead of
        /// being omitted.
        /// </summary>
        private DateTime _createDate;
        private long? _amendId;
        private DateTime _amendDate;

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

        [JsonProperty("objectId", NullValueHandling = NullValueHandling.Ignore)]
        public long? Object_Id
        {
            get { return _objectId; }
            set
            {
                _objectId = value;
                OnPropertyChanged("Object_Id");
            }
        }

        /// <summary>
        /// Backed by _tableId and serialized as tableId, while change notifications use the long C#
        /// name, so all three names matter when mapping.
        /// </summary>
        [JsonProperty("tableId", NullValueHandling = NullValueHandling.Ignore)]
        public int? Object_Generic_Configuration_Table_Id
        {
            get { return _tableId; }
            set
            {
                _tableId = value;
                OnPropertyChanged("Object_Generic_Configuration_Table_Id");
            }
        }

        /// <summary>
        /// Written as null when unset, unlike the table id above, which is omitted.
        /// </summary>
        [JsonProperty("keyId", NullValueHandling = NullValueHandling.Include)]
        public int? Generic_Configuration_Key_Id
        {
            get { return _keyId; }
            set
            {
                _keyId = value;
                OnPropertyChanged("Generic_Configuration_Key_Id");
            }
        }

        [JsonProperty("linkId", NullValueHandling = NullValueHandling.Include)]
        public long? Link_Id
        {
            get { return _linkId; }
            set
            {
                _linkId = value;
                OnPropertyChanged("Link_Id");
            }
        }

        /// <summary>
        /// Same split for the linked table: _linkTableId in the field, linkTableId in the JSON, and
        /// the long property name in notifications.
        /// </summary>
        [JsonProperty("linkTableId", NullValueHandling = NullValueHandling.Ignore)]
        public long? Link_Generic_Configuration_Table_Id
        {
            get { return _linkTableId; }
            set
            {
                _linkTableId = value;
                OnPropertyChanged("Link_Generic_Configuration_Table_Id");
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
    }
}
