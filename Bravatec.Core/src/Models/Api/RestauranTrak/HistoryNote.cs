/*
 * Holds a dated free-text note tied to an outlet by a numeric id. All three properties use
 * camel-case JSON keys and raise change notifications when set.
 */
using System;
using Newtonsoft.Json;

namespace Bravatec.Core.Models.Api.RestauranTrak
{
    public class HistoryNote : NotifyChangedProperty
    {
        #region Private Variables
        private long _outletId;
        private DateTime _date;
        private string _note;
        #endregion

        /// <summary>
        /// OutletId and Date are value types, so a note built without them is written with outlet
        /// id 0 and DateTime.MinValue.
        /// </summary>
        [JsonProperty("outletId")]
        public long OutletId { get => _outletId; set { _outletId = value; OnPropertyChanged(nameof(OutletId)); } }

        [JsonProperty("date")]
        public DateTime Date { get => _date; set { _date = value; OnPropertyChanged(nameof(Date)); } }

        [JsonProperty("note")]
        public string Note { get => _note; set { _note = value; OnPropertyChanged(nameof(Note)); } }
    }
}
