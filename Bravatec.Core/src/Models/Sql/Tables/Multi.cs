/*
 * Models a record with an integer id, a company name, three address lines, a town, a county and a
 * postcode. Each setter writes its field and then calls OnPropertyChanged with the property name,
 * with no check for an unchanged value. Every string member uses NullValueHandling.Ignore. Unset
 * parts are therefore left out of the JSON entirely, and a JSON null leaves the current value in
 * place when reading.
 */
using Newtonsoft.Json;

namespace Bravatec.Core.Models.Sql.Tables
{
    public class Multi : NotifyChangedProperty
    {
        private int _multiId;
        /// <summary>
        /// This JsonProperty sets only the key name. Because MultiId is a non-nullable int, it is
        /// always written and reads as 0 until set.
        /// </summary>
        [JsonProperty("multiId")]
        public int MultiId
        {
            get { return _multiId; }
            set
            {
                _multiId = value;
                OnPropertyChanged("MultiId");
            }
        }

        private string _companyName;
        [JsonProperty("companyName", NullValueHandling = NullValueHandling.Ignore)]
        public string CompanyName
        {
            get { return _companyName; }
            set
            {
                _companyName = value;
                OnPropertyChanged("CompanyName");
            }
        }

        private string _address1;
        /// <summary>
        /// Address1, Address2 and Address3 are independent fields with no joining logic here. An
        /// address with fewer lines simply leaves the later ones null, and they are then absent
        /// from the output.
        /// </summary>
        [JsonProperty("address1", NullValueHandling = NullValueHandling.Ignore)]
        public string Address1
        {
            get { return _address1; }
            set
            {
                _address1 = value;
                OnPropertyChanged("Address1");
            }
        }

        private string _address2;
        [JsonProperty("address2", NullValueHandling = NullValueHandling.Ignore)]
        public string Address2
        {
            get { return _address2; }
            set
            {
                _address2 = value;
                OnPropertyChanged("Address2");
            }
        }

        private string _address3;
        [JsonProperty("address3", NullValueHandling = NullValueHandling.Ignore)]
        public string Address3
        {
            get { return _address3; }
            set
            {
                _address3 = value;
                OnPropertyChanged("Address3");
            }
        }

        private string _town;
        [JsonProperty("town", NullValueHandling = NullValueHandling.Ignore)]
        public string Town
        {
            get { return _town; }
            set
            {
                _town = value;
                OnPropertyChanged("Town");
            }
        }

        private string _county;
        [JsonProperty("county", NullValueHandling = NullValueHandling.Ignore)]
        public string County
        {
            get { return _county; }
            set
            {
                _county = value;
                OnPropertyChanged("County");
            }
        }

        private string _postcode;
        [JsonProperty("postcode", NullValueHandling = NullValueHandling.Ignore)]
        public string Postcode
        {
            get { return _postcode; }
            set
            {
                _postcode = value;
                OnPropertyChanged("Postcode");
            }
        }
    }
}
