/*
 * Wraps a list of PathwayGroup under the pathwayGroups key; the list stays null until it is
 * assigned or deserialized.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Bravatec.Core.Models.Api.Pathway
{
    public class PathwayGroupCollection : NotifyChangedProperty
    {
        private List<PathwayGroup> _pathwayGroups;
        [JsonProperty("pathwayGroups")]
        public List<PathwayGroup> PathwayGroups
        {
            get { return _pathwayGroups; }
            set { _pathwayGroups = value; OnPropertyChanged("PathwayGroups"); }
        }
    }
}
