/*
 * Holds one attachment record exchanged as JSON, with each property mapped to a camelCase key by
 * its JsonProperty attribute. Every setter stores the value and then calls OnPropertyChanged with
 * the property's own name, so observers see each assignment.
 */
using Newtonsoft.Json;

namespace Bravatec.Core.Models.Api.CoffeeChat
{
    public class CoffeeChatAttachment : NotifyChangedProperty
    {
        private int _documentId;
        [JsonProperty("documentId")]
        public int DocumentId
        {
            get { return _documentId; }
            // The notification fires on every assignment, even when the new value equals the old
            // one. The string must match the property name exactly, because it is a literal and
            // not taken from nameof.
            set { _documentId = value; OnPropertyChanged("DocumentId"); }
        }

        private string _azureUrl;
        [JsonProperty("azureUrl")]
        public string AzureUrl
        {
            get { return _azureUrl; }
            set { _azureUrl = value; OnPropertyChanged("AzureUrl"); }
        }

        private string _filename;
        [JsonProperty("filename")]
        public string Filename
        {
            get { return _filename; }
            set { _filename = value; OnPropertyChanged("Filename"); }
        }

        private long _coffeeChatId;
        [JsonProperty("coffeeChatId")]
        public long CoffeeChatId
        {
            get { return _coffeeChatId; }
            set { _coffeeChatId = value; OnPropertyChanged("CoffeeChatId"); }
        }

        private long _multiUserId;
        [JsonProperty("multiUserId")]
        public long MultiUserId
        {
            get { return _multiUserId; }
            set { _multiUserId = value; OnPropertyChanged("MultiUserId"); }
        }
    }
}
