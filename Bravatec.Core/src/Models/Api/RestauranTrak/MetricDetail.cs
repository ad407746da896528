/*
 * Groups the metric items recorded for one date together with free-text notes, and sits inside
 * Metric.Details.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Bravatec.Core.Models.Api.RestauranTrak
{
    public class MetricDetail : NotifyChangedProperty
    {
        #region Private Variables
        private DateTime _date;
        private List<MetricItem> _items;
        private string _notes;
        #endregion

        /// <summary>
        /// An unset Date is DateTime.MinValue, and Items stays null until a list is assigned, so
        /// code reading it has to check for null before enumerating.
        /// </summary>
        [JsonProperty("date")]
        public DateTime Date { get => _date; set { _date = value; OnPropertyChanged(nameof(Date)); } }

        [JsonProperty("items")]
        public List<MetricItem> Items { get => _items; set { _items = value; OnPropertyChanged(nameof(Items)); } }

        [JsonProperty("notes")]
        public string Notes { get => _notes; set { _notes = value; OnPropertyChanged(nameof(Notes)); } }
    }
}
