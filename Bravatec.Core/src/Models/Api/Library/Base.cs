/*
 * Holds the fields shared by library entries and lets them travel both as JSON and as
 * change-notifying objects. Every setter stores the value and then calls OnPropertyChanged with
 * the property's own name, even when the new value equals the old one. JsonProperty fixes each
 * JSON key, so renaming a property leaves the JSON keys as they are. TranslateDataTable gives a
 * second name, such as Type_Lookup_Id, wherever that name differs from the property name. Details
 * and Item derive from this class and add their own fields.
 */
using System;
using System.Collections.Generic;
using Bravatec.Core.Attributes;
using Bravatec.Core.Enums.Sql;
using Bravatec.Core.Models.Sql;
using Newtonsoft.Json;

namespace Bravatec.Core.Models.Api.Library
{
    public class Base : NotifyChangedProperty
    {
        #region Private Variables
        /// <summary>
        /// Null while the entry has no id. The Ignore setting then drops the "id" key from written
        /// JSON instead of writing null.
        /// </summary>
        private long? _id;
        private string _name;
        private bool _favourite;
        private LookupType _type;
        private string _typeDescription;
        private bool _active;
        private DateTime? _uploadDate;
        private List<Tag> _tags;
        /// <summary>
        /// Fully qualified because inside this namespace the plain names Item and Media resolve to
        /// the Library classes, not to the media item model.
        /// </summary>
        private List<Bravatec.Core.Models.Api.Media.Item> _media;
        #endregion

        [JsonProperty("id", NullValueHandling = NullValueHandling.Ignore)]
        public long? Id { get => _id; set { _id = value; OnPropertyChanged(nameof(Id)); } }

        /// <summary>
        /// Name has no NullValueHandling, so a null name follows the serializer's own null setting.
        /// </summary>
        [JsonProperty("name")]
        public string Name { get => _name; set { _name = value; OnPropertyChanged(nameof(Name)); } }

        [JsonProperty("favourite")]
        public bool Favourite { get => _favourite; set { _favourite = value; OnPropertyChanged(nameof(Favourite)); } }

        [JsonProperty("type")]
        [TranslateDataTable("Type_Lookup_Id")]
        public LookupType Type { get => _type; set { _type = value; OnPropertyChanged(nameof(Type)); } }

        [JsonProperty("typeDescription", NullValueHandling = NullValueHandling.Ignore)]
        [TranslateDataTable("Type_Description")]
        public string TypeDescription { get => _typeDescription; set { _typeDescription = value; OnPropertyChanged(nameof(TypeDescription)); } }

        [JsonProperty("active")]
        public bool Active { get => _active; set { _active = value; OnPropertyChanged(nameof(Active)); } }

        [JsonProperty("uploadDate", NullValueHandling = NullValueHandling.Ignore)]
        [TranslateDataTable("Upload_Date")]
        public DateTime? UploadDate { get => _uploadDate; set { _uploadDate = value; OnPropertyChanged(nameof(UploadDate)); } }

        [JsonProperty("tags", NullValueHandling = NullValueHandling.Ignore)]
        public List<Tag> Tags { get => _tags; set { _tags = value; OnPropertyChanged(nameof(Tags)); } }

        [JsonProperty("media", NullValueHandling = NullValueHandling.Ignore)]
        public List<Bravatec.Core.Models.Api.Media.Item> Media { get => _media; set { _media = value; OnPropertyChanged(nameof(Media)); } }
    }
}
