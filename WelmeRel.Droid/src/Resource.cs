/*
 * Holds the integer resource ids of the app's drawables and strings; the Android stub's
 * Resources.GetString maps such an id back to its field name to find the string.
 */
namespace WelmeRel.Droid
{
    public partial class Resource
    {
        public partial class Drawable
        {
            public const int icon = 0x7f020001;
            public const int notify = 0x7f020002;
        }

        public partial class String
        {
            public const int ApplicationName = 0x7f0c0001;
            public const int AppSecret = 0x7f0c0002;
            public const int ApplicationKey = 0x7f0c0003;
            public const int ApplicationSecret = 0x7f0c0004;
            public const int NotificationHubPath = 0x7f0c0005;
            public const int NotificationHubConnectionString = 0x7f0c0006;
        }
    }
}
