/*
 * A named filter whose Values hold loosely typed items; Newtonsoft reads JSON [1, "a"] as a long 1
 * and a string.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Bravatec.Core.Models.Api.RestauranTrak
{
    public class QueryFilter : Base
    {
        private List<object> _values;
        [JsonProperty("values")]
        public List<object> Values
        {
            get { return _values; }
            set { _values = value; OnPropertyChanged("Values"); }
        }
    }
}
