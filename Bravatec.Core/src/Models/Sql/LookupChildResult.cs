/*
 * Holds an id and description entry that also has a parent id and an inclusion key id, raising
 * PropertyChanged on each set.
 */
using Bravatec.Core.Attributes;
using Newtonsoft.Json;

namespace Bravatec.Core.Models.Sql
{
    public class LookupChildResult : NotifyChangedProperty
    {
        #region Private Properties

        private int _id;
        private string _description;
        private int _parentId;
        private int _inclusionKeyId;

        #endregion

        #region Properties

        /// <summary>
        /// Each property has both a JSON name and a TranslateDataTable name, which differ for two
        /// of them: ParentId is parentId and Parent_Id, InclusionKeyId is inclusionKeyId and
        /// Inclusion_Key.
        /// </summary>
        [JsonProperty("id", NullValueHandling = NullValueHandling.Include)]
        [TranslateDataTable("Id")]
        public int Id
        {
            get => _id;
            set
            {
                _id = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// NullValueHandling.Include overrides serializer settings that ignore nulls, so a null
        /// Description is still written as "description": null; the int properties are always
        /// written.
        /// </summary>
        [JsonProperty("description", NullValueHandling = NullValueHandling.Include)]
        [TranslateDataTable("Description")]
        public string Description
        {
            get => _description;
            set
            {
                _description = value;
                OnPropertyChanged();
            }
        }

        [JsonProperty("parentId", NullValueHandling = NullValueHandling.Include)]
        [TranslateDataTable("Parent_Id")]
        public int ParentId
        {
            get => _parentId;
            set
            {
                _parentId = value;
                OnPropertyChanged();
            }
        }

        [JsonProperty("inclusionKeyId", NullValueHandling = NullValueHandling.Include)]
        [TranslateDataTable("Inclusion_Key")]
        public int InclusionKeyId
        {
            get => _inclusionKeyId;
            set
            {
                _inclusionKeyId = value;
                OnPropertyChanged();
            }
        }

        #endregion
    }
}
