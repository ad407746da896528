/*
 * The data sent to create a coffee chat: times, location, a topic, recipients by id, and an
 * opening note. The topic is given either as TopicId or as free text in TopicOther. EndTime and
 * RecipientIds are Required.Always, so JSON without either one fails. Every setter stores the
 * value and then calls OnPropertyChanged.
 */
namespace Bravatec.Core.Models.Api.CoffeeChat
{
    using System;
    using System.Collections.Generic;

    using Newtonsoft.Json;

    [JsonObject("coffeeChatRequest")]
    public class CoffeeChatRequest : NotifyChangedProperty
    {
        private int _id;
        private DateTime _startTime;
        private DateTime _endTime;
        private string _location;
        private string _topicOther;
        /// <summary>
        /// TopicId and TopicOther are both kept. Nothing here requires one of them to be set, so an
        /// omitted "topicId" reads as 0.
        /// </summary>
        private long _topicId;
        private List<int> _recipientIds;
        private string _note;

        [JsonProperty("id")]
        public int Id
        {
            // A new request that omits "id" reads with Id 0.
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
            set
            {
                _endTime = value;
                OnPropertyChanged(nameof(EndTime));
            }
        }

        [JsonProperty("location")]
        public string Location
        {
            get => _location;
            set
            {
                _location = value;
                OnPropertyChanged(nameof(Location));
            }
        }

        [JsonProperty("topicOther")]
        public string TopicOther
        {
            get => _topicOther;
            set
            {
                _topicOther = value;
                OnPropertyChanged(nameof(TopicOther));
            }
        }

        [JsonProperty("topicId")]
        public long TopicId
        {
            get => _topicId;
            set
            {
                _topicId = value;
                OnPropertyChanged(nameof(TopicId));
            }
        }

        [JsonProperty("recipientIds", Required = Required.Always)]
        public List<int> RecipientIds
        {
            get => _recipientIds;
            set
            {
                // Required.Always rejects a missing or null "recipientIds" but accepts [], so an
                // empty recipient list passes deserialization.
                _recipientIds = value;
                OnPropertyChanged(nameof(RecipientIds));
            }
        }

        [JsonProperty("note")]
        public string Note
        {
            get => _note;
            set
            {
                // The note is plain text; unlike CoffeeChatNote it carries no author or dates.
                _note = value;
                OnPropertyChanged(nameof(Note));
            }
        }
    }
}
