/*
 * Adds nothing to OrdersItemBase, so serialized lines carry no ordersDetailId or ordersId.
 */
using Newtonsoft.Json;

namespace Bravatec.Core.Models.Api.Order
{
    public class OrdersItemCreate : OrdersItemBase
    {
    }
}
