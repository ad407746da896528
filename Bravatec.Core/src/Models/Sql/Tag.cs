/*
 * Models a tag with an id, an optional parent id, a name and a colour string, serialized to JSON.
 * Each setter reports its property name to OnPropertyChanged. ParentId and Name carry the
 * TranslateDataTable names Parent_Id and Tag.
 */
using Newtonsoft.Json;
using Bravatec.Core.Attributes;

using System;

namespace Bravatec.Core.Models.Sql
{
    [Serializable]
    public class Tag : NotifyChangedProperty
    {
        #region Properties

        [JsonProperty("id", NullValueHandling = NullValueHandling.Include)]
        public long Id
        {
            get { return _id; }
            set
            {
                _id = value;
                OnPropertyChanged("Id");
            }
        }

        /// <summary>
        /// Ignore leaves parentId out of the JSON for a tag whose ParentId is null.
        /// </summary>
        [JsonProperty("parentId", NullValueHandling = NullValueHandling.Ignore)]
        [TranslateDataTable("Parent_Id")]
        public long? ParentId
        {
            get { return _parentId; }
            set
            {
                _parentId = value;
                OnPropertyChanged("ParentId");
            }
        }

        /// <summary>
        /// The JSON key is name, while the TranslateDataTable name is Tag.
        /// </summary>
        [JsonProperty("name", NullValueHandling = NullValueHandling.Include)]
        [TranslateDataTable("Tag")]
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                OnPropertyChanged("Name");
            }
        }

        /// <summary>
        /// The JSON key is spelled color, while the C# property is Colour.
        /// </summary>
        [JsonProperty("color", NullValueHandling = NullValueHandling.Include)]
        public string Colour
        {
            get { return _colour; }
            set
            {
                _colour = value;
                OnPropertyChanged("Colour");
            }
        }
        #endregion

        #region PrivateProperties
        private long _id;
        private long? _parentId;
        private string _name;
        private string _colour;
        #endregion
    }
}
