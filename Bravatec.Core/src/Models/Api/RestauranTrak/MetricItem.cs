/*
 * Represents one value within a metric detail: a decimal amount, a flag marking it as currency,
 * and a decimal change figure.
 */
using Newtonsoft.Json;

namespace Bravatec.Core.Models.Api.RestauranTrak
{
    public class MetricItem : Base
    {
        #region Private Variables
        private decimal _value;
        private bool _isCurrency;
        private decimal _percentageChange;
        #endregion

        [JsonProperty("value")]
        public decimal Value { get => _value; set { _value = value; OnPropertyChanged(nameof(Value)); } }

        [JsonProperty("isCurrency")]
        public bool IsCurrency { get => _isCurrency; set { _isCurrency = value; OnPropertyChanged(nameof(IsCurrency)); } }

        /// <summary>
        /// Decimal keeps exact decimal digits through JSON rather than binary floating point. This
        /// class does not fix the scale of the change, for example 5 versus 0.05.
        /// </summary>
        [JsonProperty("percentageChange")]
        public decimal PercentageChange { get => _percentageChange; set { _percentageChange = value; OnPropertyChanged(nameof(PercentageChange)); } }
    }
}
