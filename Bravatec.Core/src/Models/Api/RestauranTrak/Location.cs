/*
 * Adds an availability flag and a reference string to Base. Both setters store the value and then
 * raise a change notification under the property's own name.
 */
using Newtonsoft.Json;

namespace Bravatec.Core.Models.Api.RestauranTrak
{
    public class Location : Base
    {
        #region Private Variables
        private bool _isAvailable;
        private string _reference;
        #endregion

        [JsonProperty("isAvailable")]
        public bool IsAvailable
        {
            get => _isAvailable;
            set
            {
                _isAvailable = value;
                OnPropertyChanged(nameof(IsAvailable));
            }
        }

        /// <summary>
        /// With no NullValueHandling given, a null Reference follows the serializer's own null
        /// setting.
        /// </summary>
        [JsonProperty("reference")]
        public string Reference
        {
            get => _reference;
            set
            {
                _reference = value;
                OnPropertyChanged(nameof(Reference));
            }
        }
    }
}
