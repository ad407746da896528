/*
 * Describes one stored media file: its id, name, file name, a list of configuration-key types, a
 * URL, raw bytes, a size and a Meta object. Library entries embed it through Base.Media and
 * Library Item.Icon, and every setter raises a change notification under the property's own name.
 */
using System.Collections.Generic;
using Bravatec.Core.Enums.Sql;
using Newtonsoft.Json;

namespace Bravatec.Core.Models.Api.Media
{
    public class Item : NotifyChangedProperty
    {
        #region Private Variables
        private long? _id;
        private string _name;
        private List<ConfigurationKey> _types;
        private string _fileName;
        private string _url;
        private byte[] _data;
        private long? _size;
        private Meta _meta;
        #endregion

        [JsonProperty("id", NullValueHandling = NullValueHandling.Ignore)]
        public long? Id { get => _id; set { _id = value; OnPropertyChanged(nameof(Id)); } }

        /// <summary>
        /// Name and FileName use Include, so a null is written as an explicit null. Every other
        /// nullable property here is left out when null.
        /// </summary>
        [JsonProperty("name", NullValueHandling = NullValueHandling.Include)]
        public string Name { get => _name; set { _name = value; OnPropertyChanged(nameof(Name)); } }

        [JsonProperty("types", NullValueHandling = NullValueHandling.Ignore)]
        public List<ConfigurationKey> Types { get => _types; set { _types = value; OnPropertyChanged(nameof(Types)); } }

        [JsonProperty("fileName", NullValueHandling = NullValueHandling.Include)]
        public string FileName { get => _fileName; set { _fileName = value; OnPropertyChanged(nameof(FileName)); } }

        [JsonProperty("url", NullValueHandling = NullValueHandling.Ignore)]
        public string Url { get => _url; set { _url = value; OnPropertyChanged(nameof(Url)); } }

        /// <summary>
        /// Json.NET writes a byte array as a Base64 string, so a 3-byte array becomes a 4-character
        /// string. Leaving Data null omits the bytes from the payload entirely.
        /// </summary>
        [JsonProperty("data", NullValueHandling = NullValueHandling.Ignore)]
        public byte[] Data { get => _data; set { _data = value; OnPropertyChanged(nameof(Data)); } }

        [JsonProperty("size", NullValueHandling = NullValueHandling.Ignore)]
        public long? Size { get => _size; set { _size = value; OnPropertyChanged(nameof(Size)); } }

        [JsonProperty("meta", NullValueHandling = NullValueHandling.Ignore)]
        public Meta Meta { get => _meta; set { _meta = value; OnPropertyChanged(nameof(Meta)); } }
    }
}
