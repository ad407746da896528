namespace Bravatec.Core.Models.Api.Admin
{
    using Newtonsoft.Json;

    /// <summary>
    /// A company model that adds address, contact, domain, external reference and an active flag to
    /// the Id and Name from Base. Its address is held flat in Address1 to Address3, Town, County
    /// and PostCode rather than as an Address object. It therefore writes top-level fields such as
    /// "address1" instead of a nested object. Every setter stores the value and calls
    /// OnPropertyChanged with its property name, with no equality check. Site extends this class
    /// with a parent id.
    /// </summary>
    public class Company: Base
    {
        /// <summary>
        /// These mirror the fields of Address, but the first three use the JSON names address1 to
        /// address3 instead of line1 to line3. For example, {"line1":"1 High St","town":"X"} read
        /// as a Company sets Town but leaves Address1 null.
        /// </summary>
        private string _address1;
        private string _address2;
        private string _address3;
        private string _town;
        private string _county;
        private string _postCode;
        private string _telephone;
        private string _fax;
        private string _email;
        private string _domain;
        private string _externalReference;
        /// <summary>
        /// Active is a non-nullable bool, so JSON without "active" reads as false.
        /// </summary>
        private bool _active;

        /// <summary>
        /// Address Line 1
        /// </summary>
        [JsonProperty("address1")]
        public string Address1
        {
            get => _address1;
            set
            {
                _address1 = value;
                OnPropertyChanged(nameof(Address1));
            }
        }

        /// <summary>
        /// Address Line 2
        /// </summary>
        [JsonProperty("address2")]
        public string Address2
        {
            get => _address2;
            set
            {
                _address2 = value;
                OnPropertyChanged(nameof(Address2));
            }
        }

        /// <summary>
        /// Address Line 3
        /// </summary>
        [JsonProperty("address3")]
        public string Address3
        {
            get => _address3;
            set
            {
                _address3 = value;
                OnPropertyChanged(nameof(Address3));
            }
        }

        /// <summary>
        /// Town
        /// </summary>
        [JsonProperty("town")]
        public string Town
        {
            get => _town;
            set
            {
                _town = value;
                OnPropertyChanged(nameof(Town));
            }
        }

        /// <summary>
        /// County
        /// </summary>
        [JsonProperty("county")]
        public string County
        {
            get => _county;
            set
            {
                _county = value;
                OnPropertyChanged(nameof(County));
            }
        }

        /// <summary>
        /// Postcode
        /// </summary>
        [JsonProperty("postCode")]
        public string PostCode
        {
            get => _postCode;
            set
            {
                _postCode = value;
                OnPropertyChanged(nameof(PostCode));
            }
        }

        /// <summary>
        /// Telephone
        /// </summary>
        [JsonProperty("telephone")]
        public string Telephone
        {
            get => _telephone;
            set
            {
                // Telephone, Fax and Email are free text, with no format check.
                _telephone = value;
                OnPropertyChanged(nameof(Telephone));
            }
        }

        /// <summary>
        /// Fax
        /// </summary>
        [JsonProperty("fax")]
        public string Fax
        {
            get => _fax;
            set
            {
                _fax = value;
                OnPropertyChanged(nameof(Fax));
            }
        }

        /// <summary>
        /// Email
        /// </summary>
        [JsonProperty("email")]
        public string Email
        {
            get => _email;
            set
            {
                _email = value;
                OnPropertyChanged(nameof(Email));
            }
        }

        /// <summary>
        /// Email Domain
        /// </summary>
        [JsonProperty("domain")]
        public string Domain
        {
            get => _domain;
            set
            {
                // Domain is stored separately from Email; nothing here derives one from the other.
                _domain = value;
                OnPropertyChanged(nameof(Domain));
            }
        }

        /// <summary>
        /// ExternalReference
        /// </summary>
        [JsonProperty("externalReference")]
        public string ExternalReference
        {
            get => _externalReference;
            set
            {
                // ExternalReference is stored and written exactly as given.
                _externalReference = value;
                OnPropertyChanged(nameof(ExternalReference));
            }
        }

        /// <summary>
        /// Active
        /// </summary>
        [JsonProperty("active")]
        public bool Active
        {
            get => _active;
            set
            {
                _active = value;
                OnPropertyChanged(nameof(Active));
            }
        }
    }
}
