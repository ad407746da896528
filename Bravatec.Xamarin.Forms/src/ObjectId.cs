/*
 * Wraps a single object id as a settable property.
 */
namespace Bravatec.Xamarin.Forms
{
    public class ObjectId
		{
			public int Object_Id { get; set; }
		}
}
