/*
 * Holds an id, a display name and a TableType read from and written to JSON, raising
 * PropertyChanged on each set.
 */
using Bravatec.Core.Enums.Sql;
using Newtonsoft.Json;

namespace Bravatec.Core.Models.Sql
{
    public class DetailResult : NotifyChangedProperty
    {
        #region Private Properties

        private long _id;
        private string _displayName;
        private TableType _type;

        #endregion

        #region Properties

        /// <summary>
        /// Id has no JsonProperty, so with default settings it is written under the key Id; reading
        /// still matches id because Json.NET falls back to a case-insensitive name match.
        /// </summary>
        public long Id
        {
            get => _id;
            set
            {
                _id = value;
                OnPropertyChanged();
            }
        }

        [JsonProperty("displayName")]
        public string DisplayName
        {
            get => _displayName;
            set
            {
                _displayName = value;
                OnPropertyChanged();
            }
        }

        [JsonProperty("type")]
        public TableType Type
        {
            get => _type;
            set
            {
                _type = value;
                OnPropertyChanged();
            }
        }

        #endregion
    }
}
