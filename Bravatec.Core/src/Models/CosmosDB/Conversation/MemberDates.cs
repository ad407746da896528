/*
 * Records four optional timestamps for a member of a conversation: when the member was added,
 * first seen, last seen and last notified. Each is nullable, starts null and is omitted from the
 * JSON while null. Conversation.Members fills Added from the conversation's created date for the
 * default owner.
 */
using System;
using Newtonsoft.Json;

namespace Bravatec.Core.Models.CosmosDB.Conversation
{
    public class MemberDates : NotifyChangedProperty
    {
        /// <summary>
        /// All four values stay null until a setter runs, and nothing here orders or checks them
        /// against each other.
        /// </summary>
        private DateTime? _added;
        private DateTime? _firstSeen;
        private DateTime? _lastSeen;
        private DateTime? _lastNotified;

        [JsonProperty("added", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? Added
        {
            get { return _added; }
            set
            {
                _added = value;
                OnPropertyChanged("Added");
            }
        }

        [JsonProperty("firstSeen", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? FirstSeen
        {
            get { return _firstSeen; }
            set
            {
                _firstSeen = value;
                OnPropertyChanged("FirstSeen");
            }
        }

        [JsonProperty("lastSeen", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? LastSeen
        {
            get { return _lastSeen; }
            set
            {
                _lastSeen = value;
                OnPropertyChanged("LastSeen");
            }
        }

        [JsonProperty("lastNotified", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? LastNotified
        {
            get { return _lastNotified; }
            set
            {
                _lastNotified = value;
                OnPropertyChanged("LastNotified");
            }
        }
    }
}
