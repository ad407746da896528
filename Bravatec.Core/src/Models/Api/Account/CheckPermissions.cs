/*
 * Holds a token, a request URI and a request method to check. It is filled either from JSON or
 * from a DataTable row by DataTableExtentions.Translate. On that path, each TranslateDataTable
 * column name is matched instead of the property name. Every setter stores the value and then
 * calls OnPropertyChanged with the property name, without checking for an unchanged value.
 */
namespace Bravatec.Core.Models.Api.Account
{
    using System;

    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    using Bravatec.Core.Attributes;
    using Bravatec.Core.Enums.Api;

    public class CheckPermissions : NotifyChangedProperty
    {
        private Guid? _token;
        private string _requestUri;
        private CallType _requestMethod;

        /// <summary>
        /// Token to check
        /// </summary>
        [TranslateDataTable("Token_Guid")]
        [JsonProperty("token", NullValueHandling = NullValueHandling.Ignore)]
        public Guid? Token
        {
            // A null Token is left out of written JSON. A DBNull in the Token_Guid column becomes
            // null when Translate sets it.
            get => _token;
            set
            {
                _token = value;
                OnPropertyChanged(nameof(Token));
            }
        }

        /// <summary>
        /// Full path of the request uri
        /// </summary>
        [TranslateDataTable("Request_Uri")]
        [JsonProperty("uri", NullValueHandling = NullValueHandling.Ignore)]
        public string RequestUri
        {
            // Translate fills this from the Request_Uri column, as text.
            get => _requestUri;
            set
            {
                _requestUri = value;
                OnPropertyChanged(nameof(RequestUri));
            }
        }

        /// <summary>
        /// Request method use to access data
        /// </summary>
        [JsonProperty("method", NullValueHandling = NullValueHandling.Ignore)]
        [TranslateDataTable("Request_Method")]
        [JsonConverter(typeof(StringEnumConverter))]
        public CallType RequestMethod
        {
            // StringEnumConverter writes the method as its member name, not its number. When read
            // from a table, Translate parses the column text with Enum.Parse ignoring case, so
            // text that differs from a member name only in case still parses.
            get => _requestMethod;
            set
            {
                _requestMethod = value;
                OnPropertyChanged(nameof(RequestMethod));
            }
        }
    }
}
