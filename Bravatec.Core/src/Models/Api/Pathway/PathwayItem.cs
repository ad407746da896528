/*
 * An item in a folder: the Base fields plus a free-form Type string that nothing here checks.
 */
using Newtonsoft.Json;
using System;

namespace Bravatec.Core.Models.Api.Pathway
{
    public class PathwayItem : Base
    {
        private string _type;
        [JsonProperty("type")]
        public string Type
        {
            get { return _type; }
            set { _type = value; OnPropertyChanged("Type"); }
        }
    }
}
