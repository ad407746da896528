namespace Bravatec.Core.Models.Api.CoffeeChat
{
    using System;

    using Newtonsoft.Json;

    /// <summary>
    /// A reply that declines a coffee chat, with a reason and an optional counter-proposal of
    /// start, end and location. The proposed times are nullable, so a decline with no new time
    /// carries null rather than DateTime.MinValue. Every setter calls OnPropertyChanged after
    /// storing the value.
    /// </summary>
    public class CoffeeChatDecline : NotifyChangedProperty
    {
        private string _reason;
        private DateTime?_proposedStartTime;
        private DateTime?_proposedEndTime;
        private string _proposedLocation;

        [JsonProperty("reason")]
        public string Reason
        {
            get => _reason;
            set
            {
                _reason = value;
                OnPropertyChanged(nameof(Reason));
            }
        }

        [JsonProperty("proposedStartTime")]
        public DateTime? ProposedStartTime
        {
            // Nothing requires the two proposed times to be given together or in order; either one
            // may be null on its own.
            get => _proposedStartTime;
            set
            {
                _proposedStartTime = value;
                OnPropertyChanged(nameof(ProposedStartTime));
            }
        }

        [JsonProperty("proposedEndTime")]
        public DateTime? ProposedEndTime
        {
            get => _proposedEndTime;
            set
            {
                _proposedEndTime = value;
                OnPropertyChanged(nameof(ProposedEndTime));
            }
        }

        [JsonProperty("proposedLocation")]
        public string ProposedLocation
        {
            get => _proposedLocation;
            set
            {
                // The proposed location is free text and may be null when no new place is offered.
                _proposedLocation = value;
                OnPropertyChanged(nameof(ProposedLocation));
            }
        }
    }
}
