/*
 * Models a node in a tree of library levels: each level can hold a nested Parent level and a list
 * of library items. Parent goes into JSON as a nested object, while ParentId is only named for
 * TranslateDataTable and kept out of JSON. The setters do not keep the two in step, so setting one
 * leaves the other as it was.
 */
using System.Collections.Generic;
using Bravatec.Core.Attributes;
using Newtonsoft.Json;

namespace Bravatec.Core.Models.Api.Library
{
    public class Level : NotifyChangedProperty
    {
        #region Private Variables
        /// <summary>
        /// These explicit null initialisers match the defaults the fields would have anyway.
        /// </summary>
        private Level _parent = null;
        private long? _parentId = null;
        private long? _id = null;
        private string _name = null;
        private List<Item> _items = null;
        private bool _favourite;
        #endregion

        [JsonProperty("parent", NullValueHandling = NullValueHandling.Ignore)]
        public Level Parent { get => _parent; set { _parent = value; OnPropertyChanged(nameof(Parent)); } }

        [JsonIgnore]
        [TranslateDataTable("Parent_Id")]
        public long? ParentId { get => _parentId; set { _parentId = value; OnPropertyChanged(nameof(ParentId)); } }

        [JsonProperty("id", NullValueHandling = NullValueHandling.Ignore)]
        [TranslateDataTable("Id")]
        public long? Id { get => _id; set { _id = value; OnPropertyChanged(nameof(Id)); } }

        [JsonProperty("name", NullValueHandling = NullValueHandling.Ignore)]
        [TranslateDataTable("Name")]
        public string Name { get => _name; set { _name = value; OnPropertyChanged(nameof(Name)); } }

        /// <summary>
        /// Include writes "items": null when no list is set. The other nullable properties here are
        /// left out when null.
        /// </summary>
        [JsonProperty("items", NullValueHandling = NullValueHandling.Include)]
        public List<Item> Items { get => _items; set { _items = value; OnPropertyChanged(nameof(Items)); } }

        [JsonProperty("favourite")]
        public bool Favourite { get => _favourite; set { _favourite = value; OnPropertyChanged(nameof(Favourite)); } }
    }
}
