/*
 * Holds a member's admin and owner flags, both false by default, with ownership implying admin
 * rights.
 */
using Newtonsoft.Json;

namespace Bravatec.Core.Models.CosmosDB.Conversation
{
    public class MemberSettings : NotifyChangedProperty
    {
        private bool _isAdmin;
        private bool _isOwner;

        [JsonProperty("isAdmin", NullValueHandling = NullValueHandling.Ignore)]
        public bool IsAdmin
        {
            get { return _isAdmin; }
            set
            {
                _isAdmin = value;
                OnPropertyChanged("IsAdmin");
            }
        }

        [JsonProperty("isOwner", NullValueHandling = NullValueHandling.Ignore)]
        public bool IsOwner
        {
            get { return _isOwner; }
            set
            {
                _isOwner = value;
                OnPropertyChanged("IsOwner");
                // Setting IsOwner to true forces IsAdmin to true, while false leaves IsAdmin as it
                // was; for example, IsAdmin true stays true after IsOwner is set to false.
                IsAdmin |= value;
            }
        }
    }
}
