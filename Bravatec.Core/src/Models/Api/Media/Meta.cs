using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Bravatec.Core.Models.Api.Media
{
    /// <summary>
    /// Media metadata as the backend sends it; every field is kept so that it round-trips.
    /// </summary>
    public class Meta : NotifyChangedProperty
    {
        private IDictionary<string, JToken> _values = new Dictionary<string, JToken>();

        [JsonExtensionData]
        public IDictionary<string, JToken> Values { get => _values; set { _values = value; OnPropertyChanged(nameof(Values)); } }
    }
}
