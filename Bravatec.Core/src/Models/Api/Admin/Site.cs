namespace Bravatec.Core.Models.Api.Admin
{
    using Newtonsoft.Json;

    /// <summary>
    /// A Company with a parent id. It keeps every Company and Base field and adds "parentId", which
    /// reads as 0 when absent.
    /// </summary>
    public class Site: Company
    {
        private int _parentId;

        /// <summary>
        /// Parent Item Id
        /// </summary>
        [JsonProperty("parentId")]
        public int ParentId
        {
            get => _parentId;
            set
            {
                _parentId = value;
                OnPropertyChanged(nameof(ParentId));
            }
        }
    }
}
