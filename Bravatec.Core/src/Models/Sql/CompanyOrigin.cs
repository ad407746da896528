/*
 * Holds a company and its origin company, each as an id and a name, read from and written to JSON.
 * Every setter stores the value and raises PropertyChanged, even when the value is unchanged.
 */
using Newtonsoft.Json;

namespace Bravatec.Core.Models.Sql
{
    public class CompanyOrigin : NotifyChangedProperty
    {
        #region Private Properties

        private int _companyId;
        private string _companyName;
        private int _originCompanyId;
        private string _originCompanyName;

        #endregion

        #region Properties

        /// <summary>
        /// The JSON key companyId maps to the property MultiId; an id missing from the JSON stays
        /// 0.
        /// </summary>
        [JsonProperty("companyId")]
        public int MultiId
        {
            get => _companyId;
            set
            {
                _companyId = value;
                OnPropertyChanged();
            }
        }

        [JsonProperty("companyName")]
        public string CompanyName
        {
            get => _companyName;
            set
            {
                _companyName = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The JSON key originCompanyId maps to Origin_MultiId.
        /// </summary>
        [JsonProperty("originCompanyId")]
        public int Origin_MultiId
        {
            get => _originCompanyId;
            set
            {
                _originCompanyId = value;
                OnPropertyChanged();
            }
        }

        [JsonProperty("originCompanyName")]
        public string Origin_CompanyName
        {
            get => _originCompanyName;
            set
            {
                _originCompanyName = value;
                OnPropertyChanged();
            }
        }

        #endregion
    }
}
