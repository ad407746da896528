using System;
using System.Text.RegularExpressions;

namespace Bravatec.Xamarin.Forms
{
    public static class StringExtentions
    {
        /// <summary>
        /// Decodes each literal \uXXXX in the text, so "\\u003cb\\u003e\\u00a35" becomes "&lt;b&gt;£5".
        /// Null stays null.
        /// </summary>
        public static string ConvertUnicode(this string text)
        {
            if (text == null)
                return null;

            return Regex.Replace(text, @"\\u([0-9a-fA-F]{4})", m => ((char)Convert.ToInt32(m.Groups[1].Value, 16)).ToString());
        }
    }
}
