/*
 * A state entry: the inherited Name plus a Code string under the code key.
 */
using Newtonsoft.Json;

namespace Bravatec.Core.Models.Api.RestauranTrak
{
    public class State : Base
    {
        private string _code;
        [JsonProperty("code")]
        public string Code
        {
            get { return _code; }
            set { _code = value; OnPropertyChanged("Code"); }
        }
    }
}
