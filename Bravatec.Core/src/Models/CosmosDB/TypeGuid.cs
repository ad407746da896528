/*
 * Names a content item by Guid together with its ContentType, serialized as type and id.
 */
using System;
using Bravatec.Core.Enums.CosmosDB;
using Newtonsoft.Json;

namespace Bravatec.Core.Models.CosmosDB
{
    public class TypeGuid : NotifyChangedProperty
    {
        private ContentType _type;

        /// <summary>
        /// The property is named ContentType, but its JSON key is type, while change notifications
        /// use ContentType.
        /// </summary>
        [JsonProperty("type")]
        public ContentType ContentType
        {
            get { return _type; }
            set
            {
                _type = value;
                OnPropertyChanged("ContentType");
            }
        }

        private Guid _id;

        [JsonProperty("id")]
        public Guid Id
        {
            get { return _id; }
            set
            {
                _id = value;
                OnPropertyChanged("Id");
            }
        }
    }
}
