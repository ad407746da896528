/*
 * Models a menu entry that can nest: SubmenuItems holds child MenuItem objects, so a whole menu
 * tree serializes as nested JSON arrays, one level per depth. Each entry adds a numeric id, a logo
 * string, a target string and an access flag to Base.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Bravatec.Core.Models.Api.RestauranTrak
{
    public class MenuItem : Base
    {
        #region Private Variables
        private long _id;
        private string _logo;
        private string _target;
        /// <summary>
        /// A null list and an empty list differ: null follows the serializer's null setting, while
        /// an empty list is written as [].
        /// </summary>
        private List<MenuItem> _submenuItems;
        private bool _hasAccess;
        #endregion

        [JsonProperty("id")]
        public long Id
        {
            get => _id;
            set
            {
                _id = value;
                OnPropertyChanged(nameof(Id));
            }
        }

        [JsonProperty("logo")]
        public string Logo
        {
            get => _logo;
            set
            {
                _logo = value;
                OnPropertyChanged(nameof(Logo));
            }
        }

        [JsonProperty("target")]
        public string Target
        {
            get => _target;
            set
            {
                _target = value;
                OnPropertyChanged(nameof(Target));
            }
        }

        [JsonProperty("submenuItems")]
        public List<MenuItem> SubmenuItems
        {
            get => _submenuItems;
            set
            {
                _submenuItems = value;
                OnPropertyChanged(nameof(SubmenuItems));
            }
        }

        /// <summary>
        /// Nothing here copies this flag to SubmenuItems, so each child entry keeps its own
        /// HasAccess value.
        /// </summary>
        [JsonProperty("hasAccess")]
        public bool HasAccess
        {
            get => _hasAccess;
            set
            {
                _hasAccess = value;
                OnPropertyChanged(nameof(HasAccess));
            }
        }
    }
}
