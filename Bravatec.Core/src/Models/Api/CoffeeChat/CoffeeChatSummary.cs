/*
 * A lighter listing form of CoffeeChat. It has the same id, times, topic, colour, status and
 * flags, but recipients and requester are name strings rather than Attendee objects, and there is
 * no location or notes. EndTime is Required.Always, so one list item without "endTime" fails the
 * whole deserialization. Every setter stores the value and then calls OnPropertyChanged with its
 * property name.
 */
namespace Bravatec.Core.Models.Api.CoffeeChat
{
    using System;
    using System.Collections.Generic;

    using Bravatec.Core.Enums.Api.CoffeeChat;

    using Newtonsoft.Json;

    [JsonObject("coffeeChatSummary")]
    public class CoffeeChatSummary : NotifyChangedProperty
    {
        private int _id;
        private DateTime _startTime;
        private DateTime _endTime;
        private string _topic;
        private string _topicColour;
        private Status _status;
        private List<string> _recipientNames;
        private string _requesterName;
        private bool _isYours;
        private bool _archived;

        [JsonProperty("id")]
        public int Id
        {
            get => _id;
            set
            {
                _id = value;
                OnPropertyChanged(nameof(Id));
            }
        }

        [JsonProperty("startTime")]
        public DateTime StartTime
        {
            get => _startTime;
            set
            {
                _startTime = value;
                OnPropertyChanged(nameof(StartTime));
            }
        }

        [JsonProperty("endTime", Required = Required.Always)]
        public DateTime EndTime
        {
            get => _endTime;
            // Written on one line, but it behaves the same as the other setters.
            set { _endTime = value; OnPropertyChanged(nameof(EndTime)); }
        }

        [JsonProperty("topic")]
        public string Topic
        {
            get => _topic;
            set
            {
                _topic = value;
                OnPropertyChanged(nameof(Topic));
            }
        }

        [JsonProperty("topicColour")]
        public string TopicColour
        {
            get => _topicColour;
            set
            {
                _topicColour = value;
                OnPropertyChanged(nameof(TopicColour));
            }
        }

        [JsonProperty("status")]
        public Status Status
        {
            get => _status;
            set
            {
                // Uses the same Status enum as CoffeeChat, so a status value means the same in
                // both models.
                _status = value;
                OnPropertyChanged(nameof(Status));
            }
        }

        [JsonProperty("recipientNames")]
        public List<string> RecipientNames
        {
            get => _recipientNames;
            set
            {
                // The list is replaced as a whole, so edits inside it raise no notification. An
                // absent "recipientNames" leaves it null.
                _recipientNames = value;
                OnPropertyChanged(nameof(RecipientNames));
            }
        }

        [JsonProperty("requesterName")]
        public string RequesterName
        {
            get => _requesterName;
            set
            {
                // The requester is a single string here, taken as sent, rather than an Attendee
                // with ids.
                _requesterName = value;
                OnPropertyChanged(nameof(RequesterName));
            }
        }

        [JsonProperty("isYours")]
        public bool IsYours
        {
            get => _isYours;
            set
            {
                // IsYours and Archived are taken as sent; nothing here computes them.
                _isYours = value;
                OnPropertyChanged(nameof(IsYours));
            }
        }

        [JsonProperty("archived")]
        public bool Archived
        {
            get => _archived;
            set
            {
                _archived = value;
                OnPropertyChanged(nameof(Archived));
            }
        }
    }
}
