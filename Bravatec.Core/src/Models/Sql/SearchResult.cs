/*
 * Represents one search hit as an id, an optional parent id, a text value and a TableType,
 * serialized to JSON under camelCase keys. Each setter stores its value and passes the property's
 * own name to the base class's OnPropertyChanged.
 */
using Bravatec.Core.Enums.Sql;

using Newtonsoft.Json;
using System;

namespace Bravatec.Core.Models.Sql
{
    [Serializable]
    public class SearchResult : NotifyChangedProperty
    {
        #region Properties

        [JsonProperty("id")]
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
        /// Nullable: with Newtonsoft's default null handling, a missing parent is written as
        /// "parentId": null rather than left out.
        /// </summary>
        [JsonProperty("parentId")]
        public int? ParentId
        {
            get { return _parentId; }
            set
            {
                _parentId = value;
                OnPropertyChanged("ParentId");
            }
        }

        [JsonProperty("value")]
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
        /// Under Newtonsoft's default settings, the enum is written as its numeric value.
        /// </summary>
        [JsonProperty("type")]
        public TableType Type
        {
            get { return _type; }
            set
            {
                _type = value;
                OnPropertyChanged("Type");
            }
        }
        #endregion

        #region PrivateProperties

        private int _id;
        private int? _parentId;
        private string _value;
        private TableType _type;
        #endregion
    }
}
