/*
 * Registration details sent as one JSON object: names, contact and company data, an outlet
 * address, a password, two flags and a partner code. Every property is a string or a bool, and the
 * class applies no validation, so empty or malformed values pass through as assigned. Each setter
 * stores the value and raises OnPropertyChanged with its literal name.
 */
using Newtonsoft.Json;

namespace Bravatec.Core.Models.Api.RestauranTrak
{
    public class Registration : NotifyChangedProperty
    {
        private string _firstName;
        [JsonProperty("firstName")]
        public string FirstName
        {
            get { return _firstName; }
            set { _firstName = value; OnPropertyChanged("FirstName"); }
        }
        
        private string _lastName;
        [JsonProperty("lastName")]
        public string LastName
        {
            get { return _lastName; }
            set { _lastName = value; OnPropertyChanged("LastName"); }
        }

        /// <summary>
        /// EmailAddress is a plain string; no format check happens here.
        /// </summary>
        private string _emailAddress;
        [JsonProperty("emailAddress")]
        public string EmailAddress
        {
            get { return _emailAddress; }
            set { _emailAddress = value; OnPropertyChanged("EmailAddress"); }
        }

        private string _companyName;
        [JsonProperty("companyName")]
        public string CompanyName
        {
            get { return _companyName; }
            set { _companyName = value; OnPropertyChanged("CompanyName"); }
        }

        /// <summary>
        /// OwnerManager and ReadTerms are non-nullable bools, so a key missing from the JSON leaves
        /// false, and an unset instance serializes false for each.
        /// </summary>
        private bool _ownerManager;
        [JsonProperty("ownerManager")]
        public bool OwnerManager
        {
            get { return _ownerManager; }
            set { _ownerManager = value; OnPropertyChanged("OwnerManager"); }
        }

        /// <summary>
        /// Password is an ordinary serialized property, so its value is written into the JSON body
        /// in the form it was assigned. Assigning it raises the same change notification as the
        /// other fields.
        /// </summary>
        private string _password;
        [JsonProperty("password")]
        public string Password
        {
            get { return _password; }
            set { _password = value; OnPropertyChanged("Password"); }
        }

        /// <summary>
        /// ReadTerms is only a stored flag; nothing in this class stops serialization when it is
        /// false.
        /// </summary>
        private bool _readTerms;
        [JsonProperty("readTerms")]
        public bool ReadTerms
        {
            get { return _readTerms; }
            set { _readTerms = value; OnPropertyChanged("ReadTerms"); }
        }

        private string _outletName;
        [JsonProperty("outletName")]
        public string OutletName
        {
            get { return _outletName; }
            set { _outletName = value; OnPropertyChanged("OutletName"); }
        }

        /// <summary>
        /// The address is split into two lines plus city, state and zip code, all free text. The
        /// State property here is a string and is separate from the State class in this namespace.
        /// </summary>
        private string _addressLine1;
        [JsonProperty("addressLine1")]
        public string AddressLine1
        {
            get { return _addressLine1; }
            set { _addressLine1 = value; OnPropertyChanged("AddressLine1"); }
        }

        private string _addressLine2;
        [JsonProperty("addressLine2")]
        public string AddressLine2
        {
            get { return _addressLine2; }
            set { _addressLine2 = value; OnPropertyChanged("AddressLine2"); }
        }

        private string _city;
        [JsonProperty("city")]
        public string City
        {
            get { return _city; }
            set { _city = value; OnPropertyChanged("City"); }
        }

        private string _state;
        [JsonProperty("state")]
        public string State
        {
            get { return _state; }
            set { _state = value; OnPropertyChanged("State"); }
        }

        /// <summary>
        /// ZipCode and PhoneNumber are strings, so leading zeros and formatting characters are
        /// kept; for example, 02134 stays 02134 and does not become 2134.
        /// </summary>
        private string _zipCode;
        [JsonProperty("zipCode")]
        public string ZipCode
        {
            get { return _zipCode; }
            set { _zipCode = value; OnPropertyChanged("ZipCode"); }
        }

        private string _phoneNumber;
        [JsonProperty("phoneNumber")]
        public string PhoneNumber
        {
            get { return _phoneNumber; }
            set { _phoneNumber = value; OnPropertyChanged("PhoneNumber"); }
        }

        /// <summary>
        /// PartnerCode is null unless it is assigned or present in the JSON.
        /// </summary>
        private string _partnerCode;
        [JsonProperty("partnerCode")]
        public string PartnerCode
        {
            get { return _partnerCode; }
            set { _partnerCode = value; OnPropertyChanged("PartnerCode"); }
        }
    }
}
