/*
 * Wraps a list of PathwayFolder under the pathwayFolders key; the list stays null until it is
 * assigned or filled by deserialization.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Bravatec.Core.Models.Api.Pathway
{
    public class PathwayFolderCollection : NotifyChangedProperty
    {
        private List<PathwayFolder> _pathwayFolders;
        [JsonProperty("pathwayFolders")]
        public List<PathwayFolder> PathwayFolders
        {
            get { return _pathwayFolders; }
            set { _pathwayFolders = value; OnPropertyChanged("PathwayFolders"); }
        }
    }
}
