/*
 * Shared order line fields, inherited by the line read from the API and by the line used for
 * creation. Unlike the order Base, every value-type property here is non-nullable. A key missing
 * from the JSON leaves 0 or DateTime.MinValue, and a JSON null for an int, decimal or DateTime
 * makes Newtonsoft throw during deserialization. Each setter stores the value and raises
 * OnPropertyChanged with its literal name.
 */
using Newtonsoft.Json;
using System;

namespace Bravatec.Core.Models.Api.Order
{
    public class OrdersItemBase : NotifyChangedProperty
    {
        private int _productsId;
        [JsonProperty("productsId")]
        public int ProductsId
        {
            get { return _productsId; }
            set { _productsId = value; OnPropertyChanged("ProductsId"); }
        }

        private string _itemKey;
        [JsonProperty("itemKey")]
        public string ItemKey
        {
            get { return _itemKey; }
            set { _itemKey = value; OnPropertyChanged("ItemKey"); }
        }

        /// <summary>
        /// Every DateTime field in this class is written even when never set, so with default
        /// settings a fresh instance serializes 0001-01-01T00:00:00 for each of them.
        /// </summary>
        private DateTime _itemKeyDate;
        [JsonProperty("itemKeyDate")]
        public DateTime ItemKeyDate
        {
            get { return _itemKeyDate; }
            set { _itemKeyDate = value; OnPropertyChanged("ItemKeyDate"); }
        }

        private DateTime _itemActivated;
        [JsonProperty("itemActivated")]
        public DateTime ItemActivated
        {
            get { return _itemActivated; }
            set { _itemActivated = value; OnPropertyChanged("ItemActivated"); }
        }

        /// <summary>
        /// The IP address is free text; nothing here checks its format.
        /// </summary>
        private string _itemActivatedIP;
        [JsonProperty("itemActivatedIP")]
        public string ItemActivatedIP
        {
            get { return _itemActivatedIP; }
            set { _itemActivatedIP = value; OnPropertyChanged("ItemActivatedIP"); }
        }

        private DateTime _itemActivatedDate;
        [JsonProperty("itemActivatedDate")]
        public DateTime ItemActivatedDate
        {
            get { return _itemActivatedDate; }
            set { _itemActivatedDate = value; OnPropertyChanged("ItemActivatedDate"); }
        }

        private int _licenseTypeId;
        [JsonProperty("licenseTypeId")]
        public int LicenseTypeId
        {
            get { return _licenseTypeId; }
            set { _licenseTypeId = value; OnPropertyChanged("LicenseTypeId"); }
        }

        /// <summary>
        /// LicensesRemaining and NoOfLicenses are independent fields; nothing here keeps the
        /// remaining count at or below the total.
        /// </summary>
        private int _licensesRemaining;
        [JsonProperty("licensesRemaining")]
        public int LicensesRemaining
        {
            get { return _licensesRemaining; }
            set { _licensesRemaining = value; OnPropertyChanged("LicensesRemaining"); }
        }

        private int _licensePriceBandId;
        [JsonProperty("licensePriceBandId")]
        public int LicensePriceBandId
        {
            get { return _licensePriceBandId; }
            set { _licensePriceBandId = value; OnPropertyChanged("LicensePriceBandId"); }
        }

        private string _productNotes;
        [JsonProperty("productNotes")]
        public string ProductNotes
        {
            get { return _productNotes; }
            set { _productNotes = value; OnPropertyChanged("ProductNotes"); }
        }

        private DateTime _expiryDate;
        [JsonProperty("expiryDate")]
        public DateTime ExpiryDate
        {
            get { return _expiryDate; }
            set { _expiryDate = value; OnPropertyChanged("ExpiryDate"); }
        }

        /// <summary>
        /// The three price fields are not tied together: setting PriceMinusVAT does not recompute
        /// PriceIncludingVAT or VATAmount. A consistent set satisfies, for example, 10.00 + 2.00 =
        /// 12.00, but callers must keep that true themselves.
        /// </summary>
        private decimal _priceMinusVAT;
        [JsonProperty("priceMinusVAT")]
        public decimal PriceMinusVAT
        {
            get { return _priceMinusVAT; }
            set { _priceMinusVAT = value; OnPropertyChanged("PriceMinusVAT"); }
        }

        private decimal _priceIncludingVAT;
        [JsonProperty("priceIncludingVAT")]
        public decimal PriceIncludingVAT
        {
            get { return _priceIncludingVAT; }
            set { _priceIncludingVAT = value; OnPropertyChanged("PriceIncludingVAT"); }
        }

        /// <summary>
        /// The key is spelled vATAmount, and serialization writes it that way.
        /// </summary>
        private decimal _vATAmount;
        [JsonProperty("vATAmount")]
        public decimal VATAmount
        {
            get { return _vATAmount; }
            set { _vATAmount = value; OnPropertyChanged("VATAmount"); }
        }

        /// <summary>
        /// CertificateProcessed is typed int rather than bool, and this class gives no meaning to
        /// its values.
        /// </summary>
        private int _certificateProcessed;
        [JsonProperty("certificateProcessed")]
        public int CertificateProcessed
        {
            get { return _certificateProcessed; }
            set { _certificateProcessed = value; OnPropertyChanged("CertificateProcessed"); }
        }

        private DateTime _processedDate;
        [JsonProperty("processedDate")]
        public DateTime ProcessedDate
        {
            get { return _processedDate; }
            set { _processedDate = value; OnPropertyChanged("ProcessedDate"); }
        }

        private int _noOfLicenses;
        [JsonProperty("noOfLicenses")]
        public int NoOfLicenses
        {
            get { return _noOfLicenses; }
            set { _noOfLicenses = value; OnPropertyChanged("NoOfLicenses"); }
        }

        /// <summary>
        /// PrintedOnlineById is a non-nullable int, so an absent value reads as 0 and not as null.
        /// </summary>
        private int _printedOnlineById;
        [JsonProperty("printedOnlineById")]
        public int PrintedOnlineById
        {
            get { return _printedOnlineById; }
            set { _printedOnlineById = value; OnPropertyChanged("PrintedOnlineById"); }
        }
    }
}
