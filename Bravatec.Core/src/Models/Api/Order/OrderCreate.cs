/*
 * Carries exactly the Base fields with no id, so serializing it sends no ordersId key.
 */
using Newtonsoft.Json;

namespace Bravatec.Core.Models.Api.Order
{
    public class OrderCreate : Base
    {
    }
}
