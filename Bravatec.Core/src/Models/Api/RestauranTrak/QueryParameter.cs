/*
 * Query parameters sent as JSON: building ids, location and segment strings, a metric type, a
 * single date and a start and end range. Every setter raises OnPropertyChanged with its literal
 * name.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Bravatec.Core.Models.Api.RestauranTrak
{
    public class QueryParameter : NotifyChangedProperty
    {
        /// <summary>
        /// BuildingIds is null until assigned, and with default serializer settings an unset list
        /// is written as null rather than left out.
        /// </summary>
        private List<string> _buildingIds;
        [JsonProperty("buildingIds")]
        public List<string> BuildingIds
        {
            get { return _buildingIds; }
            set { _buildingIds = value; OnPropertyChanged("BuildingIds"); }
        }

        private string _location;
        [JsonProperty("location")]
        public string Location
        {
            get { return _location; }
            set { _location = value; OnPropertyChanged("Location"); }
        }

        private string _segment;
        [JsonProperty("segment")]
        public string Segment
        {
            get { return _segment; }
            set { _segment = value; OnPropertyChanged("Segment"); }
        }

        /// <summary>
        /// Date, StartDate and EndDate are non-nullable, so each is written even when unset and
        /// then goes out as 0001-01-01T00:00:00.
        /// </summary>
        private DateTime _date;
        [JsonProperty("date")]
        public DateTime Date
        {
            get { return _date; }
            set { _date = value; OnPropertyChanged("Date"); }
        }

        private string _metricType;
        [JsonProperty("metricType")]
        public string MetricType
        {
            get { return _metricType; }
            set { _metricType = value; OnPropertyChanged("MetricType"); }
        }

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
