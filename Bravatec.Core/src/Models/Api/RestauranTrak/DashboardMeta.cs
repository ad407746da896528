/*
 * Carries three dashboard values under camel-case JSON keys: a latest date, an integer refresh
 * countdown and the date the user was created.
 */
using System;
using Newtonsoft.Json;

namespace Bravatec.Core.Models.Api.RestauranTrak
{
    public class DashboardMeta : NotifyChangedProperty
    {
        #region Private Variables
        private DateTime _latestDate;
        private int _timeUntilRefresh;
        private DateTime _dateUserCreated;
        #endregion

        [JsonProperty("latestDate")]
        public DateTime LatestDate { get => _latestDate; set { _latestDate = value; OnPropertyChanged(nameof(LatestDate)); } }

        /// <summary>
        /// No unit is stated for this value. As a non-nullable int it is written as 0 when never
        /// set, and the two dates as DateTime.MinValue.
        /// </summary>
        [JsonProperty("timeUntilRefresh")]
        public int TimeUntilRefresh { get => _timeUntilRefresh; set { _timeUntilRefresh = value; OnPropertyChanged(nameof(TimeUntilRefresh)); } }

        [JsonProperty("dateUserCreated")]
        public DateTime DateUserCreated { get => _dateUserCreated; set { _dateUserCreated = value; OnPropertyChanged(nameof(DateUserCreated)); } }
    }
}
