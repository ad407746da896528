/*
 * A plain id and description pair read from and written to JSON; each setter raises
 * PropertyChanged, and an id missing from the JSON stays 0.
 */
using Newtonsoft.Json;

namespace Bravatec.Core.Models.Sql
{
    public class LookupResult : NotifyChangedProperty
    {
        #region Private Properties

        private int _id;
        private string _description;

        #endregion

        #region Properties

        [JsonProperty("id")]
        public int Id
        {
            get => _id;
            set
            {
                _id = value;
                OnPropertyChanged();
            }
        }

        [JsonProperty("description")]
        public string Description
        {
            get => _description;
            set
            {
                _description = value;
                OnPropertyChanged();
            }
        }

        #endregion
    }
}
