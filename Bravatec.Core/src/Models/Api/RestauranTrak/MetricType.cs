/*
 * Adds a single code string to Base, serialized under the key "code", with a change notification
 * on set.
 */
using Newtonsoft.Json;

namespace Bravatec.Core.Models.Api.RestauranTrak
{
    public class MetricType : Base
    {
        #region Private Variables
        private string _code;
        #endregion

        [JsonProperty("code")]
        public string Code { get => _code; set { _code = value; OnPropertyChanged(nameof(Code)); } }
    }
}
