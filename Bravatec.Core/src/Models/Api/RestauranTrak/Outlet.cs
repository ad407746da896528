/*
 * An outlet: the inherited Name plus its id, its location and segment lists, and a date range.
 * Both lists are null until they are assigned or deserialized.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Bravatec.Core.Models.Api.RestauranTrak
{
    public class Outlet : Base
    {
        private long _id;
        [JsonProperty("id")]
        public long Id
        {
            get { return _id; }
            set { _id = value; OnPropertyChanged("Id"); }
        }

        private List<Location> _locations;
        [JsonProperty("locations")]
        public List<Location> Locations
        {
            get { return _locations; }
            set { _locations = value; OnPropertyChanged("Locations"); }
        }

        private List<Segment> _segments;
        [JsonProperty("segments")]
        public List<Segment> Segments
        {
            get { return _segments; }
            set { _segments = value; OnPropertyChanged("Segments"); }
        }

        /// <summary>
        /// StartDate and EndDate are independent non-nullable dates. Nothing here checks that the
        /// start comes before the end, and unset values serialize as DateTime.MinValue.
        /// </summary>
        private DateTime _startDate;
        [JsonProperty("startDate")]
        public DateTime StartDate
        {
            get { return _startDate; }
            set { _startDate = value; OnPropertyChanged("StartDate"); }
        }

        private DateTime _endDate;
        [JsonProperty("endDate")]
        public DateTime EndDate
        {
            get { return _endDate; }
            set { _endDate = value; OnPropertyChanged("EndDate"); }
        }
    }
}
