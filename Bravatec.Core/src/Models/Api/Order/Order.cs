/*
 * An order as returned by the API: the shared Base fields plus the OrdersId key, which OrderCreate
 * lacks.
 */
using Newtonsoft.Json;

namespace Bravatec.Core.Models.Api.Order
{
    public class Order : Base
    {
        private int _ordersId;
        [JsonProperty("ordersId")]
        public int OrdersId
        {
            get { return _ordersId; }
            set { _ordersId = value; OnPropertyChanged("OrdersId"); }
        }
    }
}
