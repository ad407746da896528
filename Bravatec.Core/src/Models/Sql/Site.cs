/*
 * Holds a site's id, company name, address, town, postcode and optional level, read from and
 * written to JSON, raising PropertyChanged on each set.
 */
using Newtonsoft.Json;

namespace Bravatec.Core.Models.Sql
{
    public class Site : NotifyChangedProperty
    {
        #region Private Properties

        private int _siteId;
        private string _companyName;
        private string _address1;
        private string _town;
        private string _postcode;
        private int? _level;

        #endregion

        #region Properties

        /// <summary>
        /// Site_Id has no null handling and is always written; a missing siteId leaves 0.
        /// </summary>
        [JsonProperty("siteId")]
        public int Site_Id
        {
            get => _siteId;
            set
            {
                _siteId = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// These properties ignore null on write, so unset fields are omitted: a Site with Site_Id
        /// set to 4 and only Town set writes just siteId and town.
        /// </summary>
        [JsonProperty("companyName", NullValueHandling = NullValueHandling.Ignore)]
        public string Company_Name
        {
            get => _companyName;
            set
            {
                _companyName = value;
                OnPropertyChanged();
            }
        }

        [JsonProperty("address1", NullValueHandling = NullValueHandling.Ignore)]
        public string Address1
        {
            get => _address1;
            set
            {
                _address1 = value;
                OnPropertyChanged();
            }
        }

        [JsonProperty("town", NullValueHandling = NullValueHandling.Ignore)]
        public string Town
        {
            get => _town;
            set
            {
                _town = value;
                OnPropertyChanged();
            }
        }

        [JsonProperty("postcode", NullValueHandling = NullValueHandling.Ignore)]
        public string Postcode
        {
            get => _postcode;
            set
            {
                _postcode = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Level is nullable, so a missing level stays null rather than 0, and a null Level is
        /// omitted like the strings.
        /// </summary>
        [JsonProperty("level", NullValueHandling = NullValueHandling.Ignore)]
        public int? Level
        {
            get => _level;
            set
            {
                _level = value;
                OnPropertyChanged();
            }
        }

        #endregion
    }
}
