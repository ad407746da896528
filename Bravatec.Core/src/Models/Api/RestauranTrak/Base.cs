/*
 * Gives outlets, segments, states and query filters a shared Name under the name key.
 */
using Newtonsoft.Json;

namespace Bravatec.Core.Models.Api.RestauranTrak
{
    public class Base : NotifyChangedProperty
    {
        private string _name;
        [JsonProperty("name")]
        public string Name
        {
            get { return _name; }
            set { _name = value; OnPropertyChanged("Name"); }
        }
    }
}
