/*
 * Extends Base with a description, a history list and a nested Rating. It also adds two
 * JSON-ignored properties that expose the rating values flat under the TranslateDataTable names
 * User_Rating and Overall_Rating.
 */
using System.Collections.Generic;
using Bravatec.Core.Attributes;
using Newtonsoft.Json;

namespace Bravatec.Core.Models.Api.Library
{
    public class Details : Base
    {
        #region Private Variables
        private string _description;
        private Rating _rating;
        private List<History> _history;
        #endregion

        [JsonProperty("description", NullValueHandling = NullValueHandling.Ignore)]
        public string Description { get => _description; set { _description = value; OnPropertyChanged(nameof(Description)); } }

        /// <summary>
        /// Setting this raises UserRating on this object, while the Rating.User setter raises User
        /// on the Rating object itself.
        /// </summary>
        [JsonIgnore]
        [TranslateDataTable("User_Rating")]
        public double? UserRating { get => Rating?.User; set { Rating.User = value; OnPropertyChanged(nameof(UserRating)); } }

        [JsonIgnore]
        [TranslateDataTable("Overall_Rating")]
        public double? OverallRating { get => Rating?.Overall; set { Rating.Overall = value; OnPropertyChanged(nameof(OverallRating)); } }

        /// <summary>
        /// The getter creates an empty Rating on first read, without a change notification, so it
        /// never returns null and the flat setters above can always write into it. As a result, a
        /// Details with no ratings set serializes as "rating": {}.
        /// </summary>
        [JsonProperty("rating", NullValueHandling = NullValueHandling.Ignore)]
        public Rating Rating { get => _rating ?? (_rating = new Rating()); set { _rating = value; OnPropertyChanged(nameof(Rating)); } }

        [JsonProperty("history", NullValueHandling = NullValueHandling.Ignore)]
        public List<History> History { get => _history; set { _history = value; OnPropertyChanged(nameof(History)); } }
    }
}
