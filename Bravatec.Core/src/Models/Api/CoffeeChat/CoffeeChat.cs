/*
 * The full view of one coffee chat: times, topic and colour, status, location, requester,
 * recipients, notes and two flags. It composes Attendee for the requester and each recipient, and
 * CoffeeChatNote for each note, so reading one CoffeeChat object fills all three types. Every
 * setter stores the value and calls OnPropertyChanged with its property name. EndTime is the only
 * Required.Always property, so JSON without "endTime" fails to deserialize. Other missing fields
 * keep their defaults: null lists, 0, false, DateTime.MinValue.
 */
namespace Bravatec.Core.Models.Api.CoffeeChat
{
    using System;
    using System.Collections.Generic;

    using Bravatec.Core.Enums.Api.CoffeeChat;

    using Newtonsoft.Json;

    [JsonObject("coffeeChat")]
    public class CoffeeChat : NotifyChangedProperty
    {
        private int _id;
        private DateTime _startTime;
        /// <summary>
        /// No check ties EndTime to StartTime, so an end before the start is accepted.
        /// </summary>
        private DateTime _endTime;
        private string _topic;
        private string _topicColour;
        private Status _status;
        private string _location;
        /// <summary>
        /// Lists are replaced as a whole. Adding to or removing from an existing list goes through
        /// no setter, so such changes call no OnPropertyChanged.
        /// </summary>
        private List<Attendee> _recipients;
        private Attendee _requester;
        private List<CoffeeChatNote> _notes;
        private bool _archived;
        private bool _isYours;

        /// <summary>
        /// CoffeeChat Id in Controller
        /// </summary>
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

        /// <summary>
        /// CoffeeChat StartTime
        /// </summary>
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

        /// <summary>
        ///  CoffeeChat EndTime
        /// </summary>
        [JsonProperty("endTime", Required = Required.Always)]
        public DateTime EndTime
        {
            get => _endTime;
            // Written on one line, but it stores the value and notifies the same way as the other
            // setters.
            set { _endTime = value; OnPropertyChanged(nameof(EndTime)); }
        }

        /// <summary>
        /// CoffeeChat Topic
        /// </summary>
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

        /// <summary>
        /// CoffeeChat Topic Colour
        /// </summary>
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

        /// <summary>
        /// CoffeeChat Status
        /// </summary>
        [JsonProperty("status")]
        public Status Status
        {
            // This property has no converter of its own, so Status is written as its number unless
            // the serializer settings add an enum converter.
            get => _status;
            set
            {
                _status = value;
                OnPropertyChanged(nameof(Status));
            }
        }

        /// <summary>
        /// Where the CoffeeChat should take place
        /// </summary>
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

        /// <summary>
        /// List of Recipients Names
        /// </summary>
        [JsonProperty("recipients")]
        public List<Attendee> Recipients
        {
            // When "recipients" is missing or null, Recipients stays null rather than becoming an
            // empty list.
            get => _recipients;
            set
            {
                _recipients = value;
                OnPropertyChanged(nameof(Recipients));
            }
        }

        /// <summary>
        /// Name of the person requesting the CoffeeChat
        /// </summary>
        [JsonProperty("requester")]
        public Attendee Requester
        {
            get => _requester;
            set
            {
                _requester = value;
                OnPropertyChanged(nameof(Requester));
            }
        }

        [JsonProperty("notes")]
        public List<CoffeeChatNote> Notes
        {
            get => _notes;
            set
            {
                // Each note is a CoffeeChatNote, whose Id and Note are required, so one incomplete
                // note makes the whole chat fail to read.
                _notes = value;
                OnPropertyChanged(nameof(Notes));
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

        [JsonProperty("isYours")]
        public bool IsYours
        {
            get => _isYours;
            set
            {
                // IsYours and Archived are taken as sent in the JSON; nothing here computes them.
                _isYours = value;
                OnPropertyChanged(nameof(IsYours));
            }
        }
    }
}
