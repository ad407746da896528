/*
 * Models a branding record with a decimal id, a name, a base URL, URLs for the in-course header,
 * footer and logo and for three login-screen images, and a list of Generic_Configuration entries
 * as extra properties. Each setter stores its field and reports the C# property name to
 * OnPropertyChanged. Several JSON keys differ from the C# names, so renaming a C# property leaves
 * the wire format intact, while editing a JsonProperty string changes it.
 */
using Bravatec.Core.Models;

using Newtonsoft.Json;

using System;
using System.Collections.Generic;

namespace Bravatec.Core.Models.Sql.Tables
{
    [Serializable]
    public class Branding : NotifyChangedProperty
    {
        #region Properties

        /// <summary>
        /// Held as a decimal rather than an integer type, so a JSON id number is read into and
        /// written from a decimal.
        /// </summary>
        [JsonProperty("id", NullValueHandling = NullValueHandling.Include)]
        public decimal BrandingId
        {
            get { return _brandingId; }
            set
            {
                _brandingId = value;
                OnPropertyChanged("BrandingId");
            }
        }

        /// <summary>
        /// Include writes a null name as "name": null instead of dropping the key. Every string
        /// property below does the same; only Properties differs.
        /// </summary>
        [JsonProperty("name", NullValueHandling = NullValueHandling.Include)]
        public string BrandingName
        {
            get { return _brandingName; }
            set
            {
                _brandingName = value;
                OnPropertyChanged("BrandingName");
            }
        }

        [JsonProperty("url", NullValueHandling = NullValueHandling.Include)]
        public string Url
        {
            get { return _url; }
            set
            {
                _url = value;
                OnPropertyChanged("Url");
            }
        }

        [JsonProperty("headerUrl", NullValueHandling = NullValueHandling.Include)]
        public string InCourseHeaderUrl
        {
            get { return _inCourseHeaderUrl; }
            set
            {
                _inCourseHeaderUrl = value;
                OnPropertyChanged("InCourseHeaderUrl");
            }
        }

        [JsonProperty("footerUrl", NullValueHandling = NullValueHandling.Include)]
        public string InCourseFooterUrl
        {
            get { return _inCourseFooterUrl; }
            set
            {
                _inCourseFooterUrl = value;
                OnPropertyChanged("InCourseFooterUrl");
            }
        }

        [JsonProperty("logoUrl", NullValueHandling = NullValueHandling.Include)]
        public string InCourseLogoUrl
        {
            get { return _inCourseLogoUrl; }
            set
            {
                _inCourseLogoUrl = value;
                OnPropertyChanged("InCourseLogoUrl");
            }
        }

        /// <summary>
        /// The JSON key loginImageUrl maps to the C# property LoginBG.
        /// </summary>
        [JsonProperty("loginImageUrl", NullValueHandling = NullValueHandling.Include)]
        public string LoginBG
        {
            get { return _loginBG; }
            set
            {
                _loginBG = value;
                OnPropertyChanged("LoginBG");
            }
        }

        /// <summary>
        /// The JSON key loginLogoUrl maps to LoginImg, not to LoginLogo.
        /// </summary>
        [JsonProperty("loginLogoUrl", NullValueHandling = NullValueHandling.Include)]
        public string LoginImg
        {
            get { return _loginImg; }
            set
            {
                _loginImg = value;
                OnPropertyChanged("LoginImg");
            }
        }

        /// <summary>
        /// The JSON key providerLogoUrl maps to LoginLogo. The three login image names do not line
        /// up between JSON and C#, so check both sides when editing any of them.
        /// </summary>
        [JsonProperty("providerLogoUrl", NullValueHandling = NullValueHandling.Include)]
        public string LoginLogo
        {
            get { return _loginLogo; }
            set
            {
                _loginLogo = value;
                OnPropertyChanged("LoginLogo");
            }
        }

        /// <summary>
        /// Ignore leaves the properties key out when the list is null, so readers of the JSON must
        /// handle its absence. An empty list is still written as [].
        /// </summary>
        [JsonProperty("properties", NullValueHandling = NullValueHandling.Ignore)]
        public List<Generic_Configuration> Properties
        {
            get { return _properties; }
            set
            {
                _properties = value;
                OnPropertyChanged("Properties");
            }
        }
        #endregion

        #region Private Properties

        private decimal _brandingId;
        private string _brandingName;
        private string _url;
        private string _inCourseHeaderUrl;
        private string _inCourseFooterUrl;
        private string _inCourseLogoUrl;
        private string _loginBG;
        private string _loginImg;
        private string _loginLogo;
        /// <summary>
        /// Null until a list is assigned, so the properties key is left out of the JSON until then.
        /// </summary>
        private List<Generic_Configuration> _properties;
        #endregion
    }
}
