/*
 * Links a document to another item by an identifier of any serializable type and a LinkType; both
 * are written even when null or default.
 */
using Bravatec.Core.Enums.CosmosDB;
using Newtonsoft.Json;

namespace Bravatec.Core.Models.CosmosDB
{
    public class Link : NotifyChangedProperty
    {
        /// <summary>
        /// Declared as object so the id can hold a number, a string or a nested value.
        /// </summary>
        private object _linkId;
        private LinkType _type;

        [JsonProperty("linkId", NullValueHandling = NullValueHandling.Include)]
        public object LinkId
        {
            get { return _linkId; }
            set
            {
                _linkId = value;
                OnPropertyChanged("LinkId");
            }
        }

        [JsonProperty("type", NullValueHandling = NullValueHandling.Include)]
        public LinkType Type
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
