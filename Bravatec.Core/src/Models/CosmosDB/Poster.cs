/*
 * Identifies a document's creator or editor as a DatabaseObject, adding a display name and an
 * avatar that are both marked JsonIgnore.
 */
using Bravatec.Core.Attributes;
using Bravatec.Core.Enums.Sql;
using Newtonsoft.Json;

namespace Bravatec.Core.Models.CosmosDB
{
    public class Poster : DatabaseObject
    {
        private string _avatar;
        [JsonIgnore, JsonProperty("avatar")]
        public string Avatar
        {
            get { return _avatar; }
            set
            {
                _avatar = value;
                OnPropertyChanged("Avatar");
            }
        }

        private string _displayName;
        [JsonIgnore]
        public string DisplayName
        {
            get { return _displayName; }
            set
            {
                _displayName = value;
                OnPropertyChanged("DisplayName");
                // Also reports Avatar as changed, so anything bound to Avatar is told when the
                // display name changes.
                OnPropertyChanged("Avatar");
            }
        }
    }
}
