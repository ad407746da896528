/*
 * Pairs a numeric object id with its table type; both are value types and are written to JSON even
 * at their defaults.
 */
using System;
using Bravatec.Core.Enums.Sql;
using Newtonsoft.Json;

namespace Bravatec.Core.Models.CosmosDB
{
    public class DatabaseObject : NotifyChangedProperty
    {
        private long _id;
        /// <summary>
        /// Protected so Member can write it from its own hiding Type property.
        /// </summary>
        protected TableType _type;

        [JsonProperty("objectId", NullValueHandling = NullValueHandling.Include)]
        public long Id
        {
            get { return _id; }
            set
            {
                _id = value;
                OnPropertyChanged("Id");
            }
        }

        [JsonProperty("objectType", NullValueHandling = NullValueHandling.Include)]
        public TableType Type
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
