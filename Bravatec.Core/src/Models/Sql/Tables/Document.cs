/*
 * Models document metadata: ids for the document, the multi-user and the item, a type string, a
 * file name, an upload date, a creator id and a creator name, and integer flags for default and
 * active. It is serialized with camelCase JSON keys that match the C# names. Each setter stores
 * its field and then calls OnPropertyChanged with the property's name.
 */
using Bravatec.Core.Models.Sql;

using Newtonsoft.Json;

using System;

namespace Bravatec.Core.Models.Sql.Tables
{
    [Serializable]
    public class Document : NotifyChangedProperty
    {
        #region Properties

        [JsonProperty("documentId")]
        public int DocumentId
        {
            get { return _documentId; }
            set 
            { 
                _documentId = value;
                OnPropertyChanged("DocumentId");
            }
        }

        [JsonProperty("multiUserId")]
        public int MultiUserId
        {
            get { return _multiUserId; }
            set 
            { 
                _multiUserId = value;
                OnPropertyChanged("MultiUserId");
            }
        }

        [JsonProperty("documentType")]
        public string DocumentType
        {
            get { return _documentType; }
            set 
            { 
                _documentType = value;
                OnPropertyChanged("DocumentType");
            }
        }

        [JsonProperty("fileName")]
        public string FileName
        {
            get { return _fileName; }
            set 
            { 
                _fileName = value;
                OnPropertyChanged("FileName");
            }
        }

        /// <summary>
        /// An int rather than a bool, so the JSON carries a number here. No range is enforced on
        /// it.
        /// </summary>
        [JsonProperty("defaultDocument")]
        public int DefaultDocument
        {
            get { return _defaultDocument; }
            set 
            { 
                _defaultDocument = value;
                OnPropertyChanged("DefaultDocument");
            }
        }

        /// <summary>
        /// Non-nullable: an unset value stays DateTime.MinValue and is serialized as that date
        /// rather than omitted.
        /// </summary>
        [JsonProperty("uploadDate")]
        public DateTime UploadDate
        {
            get { return _uploadDate; }
            set 
            { 
                _uploadDate = value;
                OnPropertyChanged("UploadDate");
            }
        }

        [JsonProperty("createId")]
        public int CreateId
        {
            get { return _createId; }
            set 
            { 
                _createId = value;
                OnPropertyChanged("CreateId");
            }
        }

        [JsonProperty("itemId")]
        public int ItemId
        {
            get { return _itemId; }
            set 
            {
                _itemId = value;
                OnPropertyChanged("ItemId");
            }
        }

        /// <summary>
        /// Another int flag rather than a bool, handled the same way as DefaultDocument.
        /// </summary>
        [JsonProperty("active")]
        public int Active
        {
            get { return _active; }
            set 
            { 
                _active = value;
                OnPropertyChanged("Active");
            }
        }

        /// <summary>
        /// The creator's name string is set independently of the numeric CreateId above.
        /// </summary>
        [JsonProperty("creator")]
        public string Creator
        {
            get { return _creator; }
            set 
            { 
                _creator = value;
                OnPropertyChanged("Creator");
            }
        }
        #endregion

        #region Private Properties

        private int _documentId;
        private int _multiUserId;
        private string _documentType;
        private string _fileName;
        private int _defaultDocument;
        private DateTime _uploadDate;
        private int _createId;
        private int _itemId;
        private int _active;
        private string _creator;
        #endregion
    }
}
