/*
 * Holds an optional user rating and an optional overall rating. With Ignore on both, a Rating with
 * neither value set serializes as an empty object, which is what Details writes before any rating
 * is assigned.
 */
using Newtonsoft.Json;

namespace Bravatec.Core.Models.Api.Library
{
    public class Rating : NotifyChangedProperty
    {
        #region Private Variables
        private double? _user;
        private double? _overall;
        #endregion

        [JsonProperty("user", NullValueHandling = NullValueHandling.Ignore)]
        public double? User { get => _user; set { _user = value; OnPropertyChanged(nameof(User)); } }

        [JsonProperty("overall", NullValueHandling = NullValueHandling.Ignore)]
        public double? Overall { get => _overall; set { _overall = value; OnPropertyChanged(nameof(Overall)); } }
    }
}
