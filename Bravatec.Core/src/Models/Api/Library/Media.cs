/*
 * Links a media id to a parent record under a configuration key with an upload date, and each
 * property is paired with a TranslateDataTable name. It is a separate type from the media item
 * model in the Media namespace.
 */
using System;
using Bravatec.Core.Attributes;
using Newtonsoft.Json;

namespace Bravatec.Core.Models.Api.Library
{
    public class Media : NotifyChangedProperty
    {
        #region Private Variables
        private long? _id;
        private long? _parentId;
        private int _keyId;
        private DateTime _uploadDate;
        #endregion

        /// <summary>
        /// Include writes "id": null when no id is set. The TranslateDataTable name is the same one
        /// Item.MediaId uses.
        /// </summary>
        [JsonProperty("id", NullValueHandling = NullValueHandling.Include)]
        [TranslateDataTable("Media_Item_Id")]
        public long? Id { get => _id; set { _id = value; OnPropertyChanged(nameof(Id)); } }

        [JsonProperty("parentId", NullValueHandling = NullValueHandling.Ignore)]
        [TranslateDataTable("Parent_Id")]
        public long? ParentId { get => _parentId; set { _parentId = value; OnPropertyChanged(nameof(ParentId)); } }

        /// <summary>
        /// KeyId is an int, so it is always written, as 0 when never set.
        /// </summary>
        [JsonProperty("keyId", NullValueHandling = NullValueHandling.Include)]
        [TranslateDataTable("Generic_Configuration_Key_Id")]
        public int KeyId { get => _keyId; set { _keyId = value; OnPropertyChanged(nameof(KeyId)); } }

        [JsonProperty("uploadDate", NullValueHandling = NullValueHandling.Include)]
        [TranslateDataTable("Upload_Date")]
        public DateTime UploadDate { get => _uploadDate; set { _uploadDate = value; OnPropertyChanged(nameof(UploadDate)); } }
    }
}
