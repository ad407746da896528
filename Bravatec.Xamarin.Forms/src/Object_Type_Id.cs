/*
 * Pairs an object id with a type id, plus a __type string.
 */
namespace Bravatec.Xamarin.Forms
{
    public class Object_Type_Id
    {
        public string __type { get; set; }

        public int Object_Id { get; set; }
        public int Type_Id { get; set; }
    }
}
