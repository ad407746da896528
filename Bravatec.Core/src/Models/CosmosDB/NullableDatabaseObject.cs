/*
 * Nullable counterpart of DatabaseObject: the id and table type may be absent, and
 * NullValueHandling.Include writes them as JSON null instead of dropping them.
 */
using System;
using Bravatec.Core.Enums.Sql;
using Newtonsoft.Json;

namespace Bravatec.Core.Models.CosmosDB
{
    public class NullableDatabaseObject : NotifyChangedProperty
    {
        private long? _id;
        /// <summary>
        /// Protected like DatabaseObject's type field, so subclasses can set it without going
        /// through the property.
        /// </summary>
        protected TableType? _type;

        [JsonProperty("objectId", NullValueHandling = NullValueHandling.Include)]
        public long? Id
        {
            get { return _id; }
            set
            {
                _id = value;
                OnPropertyChanged("Id");
            }
        }

        [JsonProperty("objectType", NullValueHandling = NullValueHandling.Include)]
        public TableType? Type
        {
            get { return _type; }
            set
            {
                _type = value;
                OnPropertyChanged("Type");
            }
        }
    }
}
