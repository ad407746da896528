/*
 * Adds to Base a list of dated MetricDetail entries, each of which holds its own MetricItem
 * values.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Bravatec.Core.Models.Api.RestauranTrak
{
    public class Metric : Base
    {
        #region Private Variables
        private List<MetricDetail> _details;
        #endregion

        [JsonProperty("details")]
        public List<MetricDetail> Details { get => _details; set { _details = value; OnPropertyChanged(nameof(Details)); } }
    }
}
