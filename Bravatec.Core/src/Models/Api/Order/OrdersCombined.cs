/*
 * Bundles one order with its line items into a single JSON body with the keys order and
 * ordersItems. Both use the create types, so neither carries ordersId or ordersDetailId. Each
 * property is null until it is assigned.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Bravatec.Core.Models.Api.Order
{
    public class OrdersCombined : NotifyChangedProperty
    {
        private OrderCreate _order;
        [JsonProperty("order")]
        public OrderCreate Order
        {
            get { return _order; }
            set { _order = value; OnPropertyChanged("Order"); }
        }

        private List<OrdersItemCreate> _ordersItems;
        [JsonProperty("ordersItems")]
        public List<OrdersItemCreate> OrdersItems
        {
            get { return _ordersItems; }
            set { _ordersItems = value; OnPropertyChanged("OrdersItems"); }
        }
    }
}
