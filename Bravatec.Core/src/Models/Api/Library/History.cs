/*
 * Records one history entry for a library object: the owning object's id, the entry's own id, a
 * description and a creation date. Three of these also carry a TranslateDataTable name.
 */
using System;
using Bravatec.Core.Attributes;
using Newtonsoft.Json;

namespace Bravatec.Core.Models.Api.Library
{
    public class History : NotifyChangedProperty
    {
        #region Private Variables
        private long? _objectId;
        private int _id;
        private string _description;
        private DateTime _createDate;
        #endregion

        [JsonProperty("objectId", NullValueHandling = NullValueHandling.Ignore)]
        [TranslateDataTable("Object_Id")]
        public long? ObjectId { get => _objectId; set { _objectId = value; OnPropertyChanged(nameof(ObjectId)); } }

        /// <summary>
        /// The JSON key is "id" while the property is HistoryId. An int is never null, so Include
        /// has no effect when writing.
        /// </summary>
        [JsonProperty("id", NullValueHandling = NullValueHandling.Include)]
        [TranslateDataTable("History_Id")]
        public int HistoryId { get => _id; set { _id = value; OnPropertyChanged(nameof(HistoryId)); } }

        [JsonProperty("description", NullValueHandling = NullValueHandling.Include)]
        public string Description { get => _description; set { _description = value; OnPropertyChanged(nameof(Description)); } }

        /// <summary>
        /// DateTime is never null, so Ignore never omits it when writing. An entry whose date was
        /// never set is written with DateTime.MinValue.
        /// </summary>
        [JsonProperty("createDate", NullValueHandling = NullValueHandling.Ignore)]
        [TranslateDataTable("Create_Date")]
        public DateTime CreateDate { get => _createDate; set { _createDate = value; OnPropertyChanged(nameof(CreateDate)); } }
    }
}
