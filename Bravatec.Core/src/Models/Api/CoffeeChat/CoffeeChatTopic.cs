namespace Bravatec.Core.Models.Api.CoffeeChat
{
    using Newtonsoft.Json;

    /// <summary>
    /// A selectable coffee-chat topic with an id, a label and a display colour. Its long Id has the
    /// same type as CoffeeChatRequest.TopicId.
    /// </summary>
    public class CoffeeChatTopic : NotifyChangedProperty
    {
        private long _id;
        private string _label;
        private string _colour;

        [JsonProperty("id", NullValueHandling = NullValueHandling.Ignore)]
        public long Id
        {
            // NullValueHandling.Ignore makes an "id": null in JSON leave Id at 0 instead of
            // failing. A long is never null, so 0 is still written.
            get => _id;
            set
            {
                _id = value;
                OnPropertyChanged(nameof(Id));
            }
        }

        [JsonProperty("label", NullValueHandling = NullValueHandling.Ignore)]
        public string Label
        {
            // A null Label is left out of written JSON, and so is a null Colour.
            get => _label;
            set
            {
                _label = value;
                OnPropertyChanged(nameof(Label));
            }
        }

        [JsonProperty("colour", NullValueHandling = NullValueHandling.Ignore)]
        public string Colour
        {
            get => _colour;
            set
            {
                _colour = value;
                OnPropertyChanged(nameof(Colour));
            }
        }

    }
}
