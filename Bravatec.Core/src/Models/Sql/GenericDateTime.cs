/*
 * Holds one DateTime value tied to a parent id, a TableType and a key id, plus create and amend
 * ids and dates, all read from and written to JSON. Each setter stores the value and raises
 * PropertyChanged.
 */
using Bravatec.Core.Enums.Sql;
using Newtonsoft.Json;
using System;

namespace Bravatec.Core.Models.Sql
{
    public class GenericDateTime : NotifyChangedProperty
    {
        #region Private Properties

        private long _id;
        private long _parentId;
        private TableType _tableType;
        private int _keyId;
        private DateTime _value;
        private int _createId;
        private DateTime _createDate;
        private int _amendId;
        private DateTime _amendDate;

        #endregion

        #region Properties

        [JsonProperty("id")]
        public long Id
        {
            get => _id;
            set
            {
                _id = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The JSON key parentId maps to the property Parent_Id.
        /// </summary>
        [JsonProperty("parentId")]
        public long Parent_Id
        {
            get => _parentId;
            set
            {
                _parentId = value;
                OnPropertyChanged();
            }
        }

        [JsonProperty("tableType")]
        public TableType TableType
        {
            get => _tableType;
            set
            {
                _tableType = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// An int key missing from the JSON leaves 0 here and in CreateId and AmendId.
        /// </summary>
        [JsonProperty("keyId")]
        public int KeyId
        {
            get => _keyId;
            set
            {
                _keyId = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Value and both dates are non-nullable, so a key missing from the JSON leaves
        /// DateTime.MinValue and a JSON null fails deserialization.
        /// </summary>
        [JsonProperty("value")]
        public DateTime Value
        {
            get => _value;
            set
            {
                _value = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// CreateId with CreateDate and AmendId with AmendDate form two id and date pairs, each
        /// property set on its own.
        /// </summary>
        [JsonProperty("createId")]
        public int CreateId
        {
            get => _createId;
            set
            {
                _createId = value;
                OnPropertyChanged();
            }
        }

        [JsonProperty("createDate")]
        public DateTime CreateDate
        {
            get => _createDate;
            set
            {
                _createDate = value;
                OnPropertyChanged();
            }
        }

        [JsonProperty("amendId")]
        public int AmendId
        {
            get => _amendId;
            set
            {
                _amendId = value;
                OnPropertyChanged();
            }
        }

        [JsonProperty("amendDate")]
        public DateTime AmendDate
        {
            get => _amendDate;
            set
            {
                _amendDate = value;
                OnPropertyChanged();
            }
        }

        #endregion
    }
}
