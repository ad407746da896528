/*
 * A JSON model of a postal address: three lines, town, county and postcode, all strings with
 * camel-case JSON names. Each setter stores the value and calls OnPropertyChanged with the
 * property name every time, even when the value is the same. Nothing validates the values, so null
 * and empty strings are kept as given.
 */
namespace Bravatec.Core.Models.Api.Admin
{
    using Newtonsoft.Json;

    public class Address : NotifyChangedProperty
    {
        /// <summary>
        /// Writing a backing field directly skips the OnPropertyChanged call that the matching
        /// setter makes.
        /// </summary>
        private string _line1;
        private string _line2;
        private string _line3;
        private string _town;
        private string _county;
        private string _postCode;

        /// <summary>
        /// Address Line 1
        /// </summary>
        [JsonProperty("line1")]
        public string Line1
        {
            // Line1 to Line3 are independent. Nothing moves later lines up, so an empty Line2
            // stays empty between filled lines.
            get => _line1;
            set
            {
                _line1 = value;
                OnPropertyChanged(nameof(Line1));
            }
        }

        /// <summary>
        /// Address Line 2
        /// </summary>
        [JsonProperty("line2")]
        public string Line2
        {
            get => _line2;
            set
            {
                _line2 = value;
                OnPropertyChanged(nameof(Line2));
            }
        }

        /// <summary>
        /// Address Line 3
        /// </summary>
        [JsonProperty("line3")]
        public string Line3
        {
            get => _line3;
            set
            {
                _line3 = value;
                OnPropertyChanged(nameof(Line3));
            }
        }

        /// <summary>
        /// Town
        /// </summary>
        [JsonProperty("town")]
        public string Town
        {
            get => _town;
            set
            {
                _town = value;
                OnPropertyChanged(nameof(Town));
            }
        }

        /// <summary>
        /// County
        /// </summary>
        [JsonProperty("county")]
        public string County
        {
            get => _county;
            set
            {
                _county = value;
                OnPropertyChanged(nameof(County));
            }
        }

        /// <summary>
        /// Postcode
        /// </summary>
        [JsonProperty("postCode")]
        public string PostCode
        {
            get => _postCode;
            set
            {
                // The postcode is kept as plain text, with no format check or normalising.
                _postCode = value;
                OnPropertyChanged(nameof(PostCode));
            }
        }
    }
}
