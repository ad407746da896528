/*
 * Holds one boolean read from the "d" property of a JSON reply.
 */
using Newtonsoft.Json;

namespace Bravatec.Xamarin.Forms
{
    public class BooleanStatus
		{
			[JsonProperty("d")]
			public bool Value { get; set; }
		}
}
