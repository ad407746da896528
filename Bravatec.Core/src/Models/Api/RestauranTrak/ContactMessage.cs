using Newtonsoft.Json;

namespace Bravatec.Core.Models.Api.RestauranTrak
{
    /// <summary>
    /// The JSON keys come from the attributes, so the property names do not affect the output.
    /// </summary>
    public class ContactMessage : Base
    {
        #region Private Variables
        private string _emailAddress;
        private string _subject;
        private string _body;
        #endregion

        [JsonProperty("emailAddress")]
        public string EmailAddress { get => _emailAddress; set { _emailAddress = value; OnPropertyChanged(nameof(EmailAddress)); } }

        [JsonProperty("subject")]
        public string Subject { get => _subject; set { _subject = value; OnPropertyChanged(nameof(Subject)); } }

        [JsonProperty("body")]
        public string Body { get => _body; set { _body = value; OnPropertyChanged(nameof(Body)); } }
    }
}
