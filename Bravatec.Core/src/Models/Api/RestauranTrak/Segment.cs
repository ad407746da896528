/*
 * A segment: the inherited Name plus a Reference string, serialized under the reference key.
 */
using Newtonsoft.Json;

namespace Bravatec.Core.Models.Api.RestauranTrak
{
    public class Segment : Base
    {
        private string _reference;
        [JsonProperty("reference")]
        public string Reference
        {
            get { return _reference; }
            set { _reference = value; OnPropertyChanged("Reference"); }
        }
    }
}
