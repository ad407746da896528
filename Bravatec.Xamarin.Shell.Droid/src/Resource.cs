namespace Bravatec.Xamarin.Shell.Droid
{
    /// <summary>
    /// The resource ids this library reads; the app's strings.xml holds a string of each name.
    /// </summary>
    public partial class Resource
    {
        public partial class String
        {
            public const int AppSecret = 0x7f0b0001;
        }
    }
}
