/*
 * Shared order fields sent to and read from the API as JSON, inherited by both the order read back
 * from the server and the order used for creation. Every property is nullable or a reference type,
 * so a key that is absent or null in the JSON leaves the property null instead of failing
 * conversion. Serializing with default settings writes null for anything unset. Each setter stores
 * the value, then raises OnPropertyChanged with a literal name that has to follow any rename.
 */
using Newtonsoft.Json;
using System;

namespace Bravatec.Core.Models.Api.Order
{
    public class Base : NotifyChangedProperty
    {
        /// <summary>
        /// SingleUserId and MultiUserId are both optional here; this class enforces no rule about
        /// which one is set.
        /// </summary>
        private int? _singleUserId;
        [JsonProperty("singleUserId")]
        public int? SingleUserId
        {
            get { return _singleUserId; }
            set { _singleUserId = value; OnPropertyChanged("SingleUserId"); }
        }

        private int? _multiUserId;
        [JsonProperty("multiUserId")]
        public int? MultiUserId
        {
            get { return _multiUserId; }
            set { _multiUserId = value; OnPropertyChanged("MultiUserId"); }
        }

        /// <summary>
        /// OrderDate and the other DateTime? fields stay null when missing, instead of falling back
        /// to DateTime.MinValue as a non-nullable DateTime would.
        /// </summary>
        private DateTime? _orderDate;
        [JsonProperty("orderDate")]
        public DateTime? OrderDate
        {
            get { return _orderDate; }
            set { _orderDate = value; OnPropertyChanged("OrderDate"); }
        }

        private int? _sourceId;
        [JsonProperty("sourceId")]
        public int? SourceId
        {
            get { return _sourceId; }
            set { _sourceId = value; OnPropertyChanged("SourceId"); }
        }

        /// <summary>
        /// The totals are decimal?, so money values keep exact decimal digits through JSON; for
        /// example, 19.99 round-trips as 19.99 without binary floating-point rounding.
        /// </summary>
        private decimal? _totalOrderValue;
        [JsonProperty("totalOrderValue")]
        public decimal? TotalOrderValue
        {
            get { return _totalOrderValue; }
            set { _totalOrderValue = value; OnPropertyChanged("TotalOrderValue"); }
        }

        /// <summary>
        /// No code here links TotalOrderValueVAT to TotalOrderValue, so setting one does not update
        /// the other.
        /// </summary>
        private decimal? _totalOrderValueVAT;
        [JsonProperty("totalOrderValueVAT")]
        public decimal? TotalOrderValueVAT
        {
            get { return _totalOrderValueVAT; }
            set { _totalOrderValueVAT = value; OnPropertyChanged("TotalOrderValueVAT"); }
        }

        private int? _paymentId;
        [JsonProperty("paymentId")]
        public int? PaymentId
        {
            get { return _paymentId; }
            set { _paymentId = value; OnPropertyChanged("PaymentId"); }
        }

        private DateTime? _paymentDate;
        [JsonProperty("paymentDate")]
        public DateTime? PaymentDate
        {
            get { return _paymentDate; }
            set { _paymentDate = value; OnPropertyChanged("PaymentDate"); }
        }

        private string _promotionalCode;
        [JsonProperty("promotionalCode")]
        public string PromotionalCode
        {
            get { return _promotionalCode; }
            set { _promotionalCode = value; OnPropertyChanged("PromotionalCode"); }
        }

        /// <summary>
        /// Each generated flag is paired with a date field, but the setters keep no link between
        /// them: setting OrderKeysGenerated to true does not fill OrderKeysGeneratedDate.
        /// </summary>
        private bool? _orderKeysGenerated;
        [JsonProperty("orderKeysGenerated")]
        public bool? OrderKeysGenerated
        {
            get { return _orderKeysGenerated; }
            set { _orderKeysGenerated = value; OnPropertyChanged("OrderKeysGenerated"); }
        }

        private DateTime? _orderKeysGeneratedDate;
        [JsonProperty("orderKeysGeneratedDate")]
        public DateTime? OrderKeysGeneratedDate
        {
            get { return _orderKeysGeneratedDate; }
            set { _orderKeysGeneratedDate = value; OnPropertyChanged("OrderKeysGeneratedDate"); }
        }

        private bool? _emailGenerated;
        [JsonProperty("emailGenerated")]
        public bool? EmailGenerated
        {
            get { return _emailGenerated; }
            set { _emailGenerated = value; OnPropertyChanged("EmailGenerated"); }
        }

        private DateTime? _emailGeneratedDate;
        [JsonProperty("emailGeneratedDate")]
        public DateTime? EmailGeneratedDate
        {
            get { return _emailGeneratedDate; }
            set { _emailGeneratedDate = value; OnPropertyChanged("EmailGeneratedDate"); }
        }

        private string _orderIpAddress;
        [JsonProperty("orderIpAddress")]
        public string OrderIpAddress
        {
            get { return _orderIpAddress; }
            set { _orderIpAddress = value; OnPropertyChanged("OrderIpAddress"); }
        }

        private string _orderEmailAddress;
        [JsonProperty("orderEmailAddress")]
        public string OrderEmailAddress
        {
            get { return _orderEmailAddress; }
            set { _orderEmailAddress = value; OnPropertyChanged("OrderEmailAddress"); }
        }

        /// <summary>
        /// ResellerGuid is kept as a plain string, so no GUID format check happens on
        /// deserialization or assignment.
        /// </summary>
        private string _resellerGuid;
        [JsonProperty("resellerGuid")]
        public string ResellerGuid
        {
            get { return _resellerGuid; }
            set { _resellerGuid = value; OnPropertyChanged("ResellerGuid"); }
        }

        private string _comments;
        [JsonProperty("comments")]
        public string Comments
        {
            get { return _comments; }
            set { _comments = value; OnPropertyChanged("Comments"); }
        }

        private int? _createId;
        [JsonProperty("createId")]
        public int? CreateId
        {
            get { return _createId; }
            set { _createId = value; OnPropertyChanged("CreateId"); }
        }

        private DateTime? _createDate;
        [JsonProperty("createDate")]
        public DateTime? CreateDate
        {
            get { return _createDate; }
            set { _createDate = value; OnPropertyChanged("CreateDate"); }
        }

        /// <summary>
        /// The JSON key is spelled pONumber, and serialization writes that exact spelling; editing
        /// the attribute changes the name the API sees.
        /// </summary>
        private string _poNumber;
        [JsonProperty("pONumber")]
        public string PONumber
        {
            get { return _poNumber; }
            set { _poNumber = value; OnPropertyChanged("PONumber"); }
        }

        /// <summary>
        /// Renewal is numeric, and this class gives no meaning to its particular values.
        /// </summary>
        private int? _renewal;
        [JsonProperty("renewal")]
        public int? Renewal
        {
            get { return _renewal; }
            set { _renewal = value; OnPropertyChanged("Renewal"); }
        }
    }
}
