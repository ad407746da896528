using System;

namespace Bravatec.Xamarin.Forms
{
    /// <summary>
    /// Single sign on token
    /// </summary>
    public class SSOToken
    {
        /// <summary>
        /// Kept as a string, so no GUID format is checked here.
        /// </summary>
        public string Session_Guid { get; set; }
    }
}
