/*
 * A pair of public string fields, Key and Value, and nothing else.
 */
namespace Bravatec.Xamarin.Forms
{
    public class KeyValueDatabaseObject
    {
        public string Key;

        public string Value;
    }
}
