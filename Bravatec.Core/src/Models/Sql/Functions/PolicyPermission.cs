/*
 * Carries one permission entry for a request: the caller's token and identifier, an expiry, the
 * parent and application ids, the request URI and method, an allowed flag and an optional code.
 * Properties are serialized under camelCase names. Several also carry a TranslateDataTable
 * attribute naming their underscore column.
 */
using System;
using Bravatec.Core.Attributes;
using Bravatec.Core.Enums.Api;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Bravatec.Core.Models.Sql.Functions
{
    public class PolicyPermission : NotifyChangedProperty
    {
        /// <summary>
        /// Nullable values are left out of the JSON while null, except RequestUri, which is written
        /// as null; ExpiryDate, RequestMethod and Allowed are value types and are always written.
        /// </summary>
        private long? _id;
        private Guid? _token;
        private string _identifier;
        private DateTime _expiryDate;
        private long? _parentId;
        private int? _applicationId;
        private string _requestUri;
        private CallType _requestMethod;
        private bool _allowed;
        private int? _code;

        [JsonProperty("id", NullValueHandling = NullValueHandling.Ignore)]
        public long? Id
        {
            get { return _id; }
            set
            {
                _id = value;
                OnPropertyChanged("Id");
            }
        }

        /// <summary>
        /// Because the Guid is nullable, an unset token is omitted instead of being written as the
        /// empty Guid.
        /// </summary>
        [JsonProperty("token", NullValueHandling = NullValueHandling.Ignore)]
        public Guid? Token
        {
            get { return _token; }
            set
            {
                _token = value;
                OnPropertyChanged("Token");
            }
        }

        [JsonProperty("identifier", NullValueHandling = NullValueHandling.Ignore)]
        public string Identifier
        {
            get { return _identifier; }
            set
            {
                _identifier = value;
                OnPropertyChanged("Identifier");
            }
        }

        /// <summary>
        /// Not nullable, so an instance that never sets it serializes DateTime.MinValue instead of
        /// omitting the date.
        /// </summary>
        [JsonProperty("expiryDate", NullValueHandling = NullValueHandling.Include)]
        [TranslateDataTable("Expiry_Date")]
        public DateTime ExpiryDate
        {
            get { return _expiryDate; }
            set
            {
                _expiryDate = value;
                OnPropertyChanged("ExpiryDate");
            }
        }

        /// <summary>
        /// The C# name keeps the column's underscore and is also the name passed to
        /// OnPropertyChanged, while JSON uses parentId.
        /// </summary>
        [JsonProperty("parentId", NullValueHandling = NullValueHandling.Ignore)]
        [TranslateDataTable("Parent_Id")]
        public long? Parent_Id
        {
            get { return _parentId; }
            set
            {
                _parentId = value;
                OnPropertyChanged("Parent_Id");
            }
        }

        [JsonProperty("applicationId", NullValueHandling = NullValueHandling.Ignore)]
        [TranslateDataTable("Application_Identifier")]
        public int? ApplicationId
        {
            get { return _applicationId; }
            set
            {
                _applicationId = value;
                OnPropertyChanged("ApplicationId");
            }
        }

        [JsonProperty("requestUri", NullValueHandling = NullValueHandling.Include)]
        [TranslateDataTable("Request_Uri")]
        public string RequestUri
        {
            get { return _requestUri; }
            set
            {
                _requestUri = value;
                OnPropertyChanged("RequestUri");
            }
        }

        /// <summary>
        /// StringEnumConverter writes the enum member's name instead of its number, and reads names
        /// back.
        /// </summary>
        [JsonProperty("requestMethod", NullValueHandling = NullValueHandling.Include)]
        [TranslateDataTable("Request_Method")]
        [JsonConverter(typeof(StringEnumConverter))]
        public CallType RequestMethod
        {
            get { return _requestMethod; }
            set
            {
                _requestMethod = value;
                OnPropertyChanged("RequestMethod");
            }
        }

        /// <summary>
        /// Defaults to false and is always written.
        /// </summary>
        [JsonProperty("allowed", NullValueHandling = NullValueHandling.Include)]
        public bool Allowed
        {
            get { return _allowed; }
            set
            {
                _allowed = value;
                OnPropertyChanged("Allowed");
            }
        }

        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)]
        public int? Code
        {
            get { return _code; }
            set
            {
                _code = value;
                OnPropertyChanged("Code");
            }
        }
    }
}
