/*
 * Describes a library entry as listed. On top of Base it adds an item count, a status string, a
 * media id kept out of JSON, and an icon sent as a nested media item.
 */
using Bravatec.Core.Attributes;
using Newtonsoft.Json;

namespace Bravatec.Core.Models.Api.Library
{
    public class Item : Base
    {
        #region Private Variables
        private int? _itemCount;
        private string _status;
        private long? _mediaId;
        private Bravatec.Core.Models.Api.Media.Item _icon;
        #endregion

        [JsonProperty("itemCount", NullValueHandling = NullValueHandling.Ignore)]
        [TranslateDataTable("Item_Count")]
        public int? ItemCount { get => _itemCount; set { _itemCount = value; OnPropertyChanged(nameof(ItemCount)); } }

        [JsonProperty("status")]
        public string Status { get => _status; set { _status = value; OnPropertyChanged(nameof(Status)); } }

        /// <summary>
        /// JsonIgnore keeps this out of both reading and writing JSON, so a value set here never
        /// reaches a JSON payload. Nothing in this class ties it to Icon.Id.
        /// </summary>
        [JsonIgnore]
        [TranslateDataTable("Media_Item_Id")]
        public long? MediaId { get => _mediaId; set { _mediaId = value; OnPropertyChanged(nameof(MediaId)); } }

        /// <summary>
        /// Fully qualified because the plain name Item here means this Library class, not the media
        /// item model.
        /// </summary>
        [JsonProperty("icon", NullValueHandling = NullValueHandling.Ignore)]
        public Bravatec.Core.Models.Api.Media.Item Icon { get => _icon; set { _icon = value; OnPropertyChanged(nameof(Icon)); } }
    }
}
