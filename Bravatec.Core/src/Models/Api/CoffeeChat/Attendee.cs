/*
 * One person in a coffee chat. CoffeeChat uses this type for its Requester and for each of its
 * Recipients. It links the chat and the user by long ids and carries first name, surname and two
 * flags. Every setter stores the value and then calls OnPropertyChanged with its property name.
 */
namespace Bravatec.Core.Models.Api.CoffeeChat
{
    using Newtonsoft.Json;

    /// <summary>
    /// JsonObject only sets the contract id. The JSON property names still come from each
    /// JsonProperty, and the object is not wrapped in an "attendee" key.
    /// </summary>
    [JsonObject("attendee")]
    public class Attendee : NotifyChangedProperty
    {
        private long _coffeeChatId;
        private long _userId;
        private string _firstname;
        private string _surname;
        private bool _creator;
        private bool _initiator;

        [JsonProperty("coffeeChatId")]
        public long CoffeeChatId
        {
            get => _coffeeChatId;
            set
            {
                // Holds the id of the chat this attendee belongs to, read from "coffeeChatId".
                _coffeeChatId = value;
                OnPropertyChanged(nameof(CoffeeChatId));
            }
        }

        [JsonProperty("userId")]
        public long UserId
        {
            get => _userId;
            set
            {
                _userId = value;
                OnPropertyChanged(nameof(UserId));
            }
        }

        [JsonProperty("firstname")]
        public string Firstname
        {
            get => _firstname;
            set
            {
                _firstname = value;
                OnPropertyChanged(nameof(Firstname));
            }
        }

        [JsonProperty("surname")]
        public string Surname
        {
            get => _surname;
            set
            {
                _surname = value;
                OnPropertyChanged(nameof(Surname));
            }
        }

        /// <summary>
        /// The JSON names carry an "is" prefix ("isCreator", "isInitiator") that the C# names drop.
        /// Both flags read as false when absent.
        /// </summary>
        [JsonProperty("isCreator")]
        public bool Creator
        {
            get => _creator;
            set
            {
                _creator = value;
                OnPropertyChanged(nameof(Creator));
            }
        }

        [JsonProperty("isInitiator")]
        public bool Initiator
        {
            get => _initiator;
            set
            {
                _initiator = value;
                OnPropertyChanged(nameof(Initiator));
            }
        }

    }
}
