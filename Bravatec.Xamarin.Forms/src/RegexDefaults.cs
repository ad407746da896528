/*
 * Shared pattern strings for email validation and for HTML tags. The lazy .*? makes each tag match
 * stop at its first closing bracket.
 */
namespace Bravatec.Xamarin.Forms
{
    public static class RegexDefaults 
    {
			public static readonly string EMAIL = @"^(?(\"")(\"".+?(?<!\\)\""@)|(([0-9a-z]((\.(?!\.))|[-!#\$%&'\*\+/=\?\^`\{\}\|~\w])*)(?<=[0-9a-z])@))(?(\[)(\[(\d{1,3}\.){3}\d{1,3}\])|(([0-9a-z][-\w]*[0-9a-z]*\.)+[a-z0-9][\-a-z0-9]{0,22}[a-z0-9]))$";
			public static readonly string HTMLTags = @"<.*?>";
    }
}
