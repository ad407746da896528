/*
 * Static helpers for the app's views: rewriting and escaping media addresses, resolving redirects,
 * parsing compact date strings, formatting colours, day and month names and ordinal suffixes,
 * opening links, and picking a value per platform. The methods are independent, and none keeps
 * state between calls. GetFinalRedirect is the only asynchronous one and makes a network request
 * on each call.
 */
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xamarin.Forms;
using System.Net.Http;

namespace Bravatec.Xamarin.Forms
{
    public class HelperMethods
    {
        /// <summary>
        /// For addresses under the resource storage prefix that carry a query, only the last path
        /// segment is escaped: a segment "my file.mp4" before "?" becomes "my%20file.mp4" and the
        /// query is left as is. Other addresses not under the media service prefix have two legacy
        /// site prefixes rewritten and are escaped whole when they have no query. Null comes back
        /// as null.
        /// </summary>
        public static string GetUrl(string Url)
        {
            if (Url != null && Url.StartsWith("https://resourcestorage.example/"))
            {
                if (Url.Contains("?"))
                {
                    // Searching backwards from the '?' finds the slash before the file name, so
                    // i_Start to i_End spans just that segment.
                    int i_Start = Url.LastIndexOf("/", Url.IndexOf("?")) + 1;
                    int i_End = Url.IndexOf("?");
                    string escape_url = Url.Substring(i_Start, i_End - i_Start);
                    Url = Url.Substring(0, i_Start) + System.Uri.EscapeUriString(escape_url) + Url.Substring(i_End, Url.Length - i_End);
                }
            }
            else
            {
                if (Url != null && !Url.StartsWith("https://mediaservicestorage.example/"))
                {
                    Url = Url.Replace("http://www.learningsite.example/ProductMedia/", "https://resourcestorage.example/media/");
                    Url = Url.Replace("http://www.learningsite.example/CustomCourseCreator/media/", "https://resourcestorage.example/custommedia/");

                    if (Url != null && !Url.Contains("?"))
                    {
                        Url = System.Uri.EscapeUriString(Url);
                    }
                }
            }
            return Url;
        }

        /// <summary>
        /// Follows redirects and returns the absolute address that finally answered. A non-success
        /// status or an unreachable address gives an empty string.
        /// </summary>
        public static async Task<string> GetFinalRedirect(string url)
        {
            string truePath = "";

            // HttpClient follows redirects by default, so the request URI on the response is the
            // last address reached, which need not be url.
            using (var client = new HttpClient())
            {
                client.Timeout = new TimeSpan(0, 1, 0); // Timeout after 1 minute

                try
                {
                    var resp = await client.GetAsync(url);
                    if (resp.IsSuccessStatusCode)
                    {
                        truePath = resp.RequestMessage.RequestUri.AbsoluteUri;
                        resp.Dispose();
                    }
                    else
                    {
                        return "";
                    }
                }
                catch (Exception)
                {
                    // We couldn't reach the URL.
                    return "";
                }
            }

            return truePath;
        }



        /// <summary>
        /// Eight characters are read as a four-digit year, then a two-digit month and day. Lengths
        /// of 17 or more add hour, minute and second at offsets 9, 12 and 15, so one separator
        /// character sits before each. Blank input and lengths 9 to 16 give null; non-digits make
        /// int.Parse throw, and impossible values make the DateTime constructor throw.
        /// </summary>
        public static DateTime? GetHpccDateTime(string Input)
        {
            if (!String.IsNullOrWhiteSpace(Input))
            {
                if (Input.Trim().Length == 8)
                {
                    return new DateTime(int.Parse(Input.Substring(0, 4)), int.Parse(Input.Substring(4, 2)), int.Parse(Input.Substring(6, 2)));
                }
                else if (Input.Trim().Length >= 17)
                {
                    return new DateTime(int.Parse(Input.Substring(0, 4)), int.Parse(Input.Substring(4, 2)), int.Parse(Input.Substring(6, 2)), int.Parse(Input.Substring(9, 2)), int.Parse(Input.Substring(12, 2)), int.Parse(Input.Substring(15, 2)));
                }
            }

            return null;
        }


        public static string GetCssRgbString(Color Colour)
        {
            // Each channel runs from 0 to 1 and is scaled to 0–255 and rounded half to even, so
            // 0.5 gives 127.5 and then 128; alpha is dropped.
            return "rgb(" + int.Parse(Math.Round(Colour.R * 255).ToString()) + "," + int.Parse(Math.Round(Colour.G * 255).ToString()) + "," + int.Parse(Math.Round(Colour.B * 255).ToString()) + ")";
        }

        /// <summary>
        /// Every failure is swallowed, so a bad link does nothing and no error reaches the caller.
        /// </summary>
        public static void OpenLinkInNewPage(string Url)
        {
            try
            {
                // The Uri is built here, so a null or malformed link throws inside this try block;
                // only OpenUri is marshalled to the UI thread.
                var uri = new Uri(Url);
                Device.BeginInvokeOnMainThread(() =>
                {
                    Device.OpenUri(uri);
                });
            }
            catch (Exception eX)
            {
               
            }
        }

        /// <summary>
        /// Returns how many days are in the given month.
        /// </summary>
        /// <returns>Int</returns>
        public static int GetDaysInMonth(int Month, int Year)
        {
            // Any month value other than 2, 4, 6, 9 or 11, including out-of-range ones, gives 31;
            // February checks Year with DateTime.IsLeapYear.
            if (Month == 4 || Month == 6 || Month == 9 || Month == 11)
                return 30;
            else if (Month == 2)
            {
                return DateTime.IsLeapYear(Year) ? 29 : 28;
            }
            else
                return 31;
        }

        /// <summary>
        /// Returns the start full DateTime of the week for the week return type.
        /// </summary>
        public static DateTime GetStartDate(int i_header)
        {
            DayOfWeek day = DayOfWeek.Monday;

            // The time of day from DateTime.Now is kept. With i_header 0 on a Wednesday the loop
            // steps back two days to Monday; on a Monday the date is returned unchanged. The
            // offset is applied first, so i_header 7 gives the following week's Monday.
            DateTime date = DateTime.Now.AddDays(i_header);

            // loop back to the correct day.
            for (; date.DayOfWeek != day; date = date.AddDays(-1))
            {
            }

            return date;
        }

        /// <summary>
        /// Returns the text shortened.
        /// </summary>
        public static string ShortenDayMonthText(string Text)
        {
            // Matching is exact and case-sensitive, and any text without a case is returned
            // unchanged.
            switch (Text)
            {
                case "Monday":
                    return "Mon";
                case "Tuesday":
                    return "Tues";
                case "Wednesday":
                    return "Weds";
                case "Thursday":
                    return "Thurs";
                case "Friday":
                    return "Fri";
                case "Saturday":
                    return "Sat";
                case "Sunday":
                    return "Sun";
                case "January":
                    return "Jan";
                case "February":
                    return "Feb";
                case "March":
                    return "Mar";
                case "April":
                    return "Apr";
                case "August":
                    return "Aug";
                case "September":
                    return "Sept";
                case "October":
                    return "Oct";
                case "November":
                    return "Nov";
                case "December":
                    return "Dec";
                default:
                    return Text;
            }
        }


        /// <summary>
        /// Strips out any HTML tags.
        /// </summary>
        public static string StripHTMLXamlFromString(string s_FullString)
        {
            // Every match of the RegexDefaults.HTMLTags pattern is removed; null input makes
            // Regex.Replace throw.
            return Regex.Replace(s_FullString, RegexDefaults.HTMLTags, string.Empty);
        }


        /// <summary>
        /// Returns st nd or th based on the number.
        /// </summary>
        public static string ReturnAbbreviation(string Number)
        {
            // The teens are checked before the last digit, so "112" gives "th" while "22" gives
            // "nd"; input containing "=" gives an empty suffix.
            if (Number.Contains("="))
            {
                return "";
            }
            else if (Number.EndsWith("11") || Number.EndsWith("12") || Number.EndsWith("13"))
            {
                return "th";
            }
            else if (Number.EndsWith("1"))
            {
                return "st";
            }
            else if (Number.EndsWith("2"))
            {
                return "nd";
            }
            else if (Number.EndsWith("3"))
            {
                return "rd";
            }
            else
            {
                return "th";
            }
        }
    
        /// <summary>
        /// a platform specific filter
        /// </summary>
        public static T OnPlatform<T>(T onIOS, T onAndroid, T onWindows)
        {
            // WPF and UWP share the Windows value; any other platform gets default(T), which is
            // null for reference types.
            switch (Device.RuntimePlatform)
            {

                case Device.iOS:
                    return onIOS;
                case Device.Android:
                    return onAndroid;
                case Device.WPF:
                case Device.UWP:
                    return onWindows;

                default:
                    return default(T);

            }
        }
    
    }
}
