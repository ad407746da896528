/*
 * The contents of one folder as two separate lists, subfolders and items. Either list is null when
 * its key is missing, so a caller that iterates both must check each one.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Bravatec.Core.Models.Api.Pathway
{
    public class PathwayFolderContent : NotifyChangedProperty
    {
        private List<PathwayFolder> _subfolders;
        [JsonProperty("subfolders")]
        public List<PathwayFolder> Subfolders
        {
            get { return _subfolders; }
            set { _subfolders = value; OnPropertyChanged("Subfolders"); }
        }

        private List<PathwayItem> _items;
        [JsonProperty("items")]
        public List<PathwayItem> Items
        {
            get { return _items; }
            set { _items = value; OnPropertyChanged("Items"); }
        }
    }
}
