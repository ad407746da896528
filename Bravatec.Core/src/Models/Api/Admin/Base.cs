/*
 * A shared Id and Name model. Company extends it and Site extends Company, so both write these
 * fields as "id" and "name".
 */
namespace Bravatec.Core.Models.Api.Admin
{
    using Newtonsoft.Json;

    public class Base: NotifyChangedProperty
    {
        private int _id;
        private string _name;

        /// <summary>
        /// Item Id
        /// </summary>
        [JsonProperty("id")]
        public int Id
        {
            // JSON without "id" leaves Id at 0.
            get => _id;
            set
            {
                _id = value;
                OnPropertyChanged(nameof(Id));
            }
        }

        /// <summary>
        /// Item Name
        /// </summary>
        [JsonProperty("name")]
        public string Name
        {
            get => _name;
            set
            {
                _name = value;
                OnPropertyChanged(nameof(Name));
            }
        }
    }
}
