/*
 * Wraps a pathway list under the pathways key; the list is null, not empty, until it is assigned
 * or deserialized.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Bravatec.Core.Models.Api.Pathway
{
    public class PathwayCollection : NotifyChangedProperty
    {
        private List<Pathway> _pathways;
        [JsonProperty("pathways")]
        public List<Pathway> Pathways
        {
            get { return _pathways; }
            set { _pathways = value; OnPropertyChanged("Pathways"); }
        }
    }
}
