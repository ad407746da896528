/*
 * Holds a document's created, modified and deleted timestamps; each is nullable, null by default
 * and omitted from the JSON while null.
 */
using System;
using Newtonsoft.Json;

namespace Bravatec.Core.Models.CosmosDB
{
    public class Dates : NotifyChangedProperty
    {
        private DateTime? _created;
        private DateTime? _modified;
        /// <summary>
        /// BasicDocument reads a non-null Deleted or Modified as Deleted or Editied, and never
        /// looks at the stored time itself.
        /// </summary>
        private DateTime? _deleted;
        
        [JsonProperty("created", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? Created
        {
            get { return _created; }
            set
            {
                _created = value;
                OnPropertyChanged("Created");
            }
        }

        [JsonProperty("modified", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? Modified
        {
            get { return _modified; }
            set
            {
                _modified = value;
                OnPropertyChanged("Modified");
            }
        }

        [JsonProperty("deleted", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? Deleted
        {
            get { return _deleted; }
            set
            {
                _deleted = value;
                OnPropertyChanged("Deleted");
            }
        }
    }
}
