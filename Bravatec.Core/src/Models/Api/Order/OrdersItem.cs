/*
 * An order line as read back: the OrdersItemBase fields plus its own detail id and the parent
 * OrdersId. Both are non-nullable ints, so an absent key leaves 0.
 */
using Newtonsoft.Json;

namespace Bravatec.Core.Models.Api.Order
{
    public class OrdersItem : OrdersItemBase
    {
        private int _ordersDetailId;
        [JsonProperty("ordersDetailId")]
        public int OrdersDetailId
        {
            get { return _ordersDetailId; }
            set { _ordersDetailId = value; OnPropertyChanged("OrdersDetailId"); }
        }

        private int _ordersId;
        [JsonProperty("ordersId")]
        public int OrdersId
        {
            get { return _ordersId; }
            set { _ordersId = value; OnPropertyChanged("OrdersId"); }
        }
    }
}
