/*
 * Models a history entry: the id and TableType of an object, a HistoryType with its text
 * description, free-form details, and the creator's id, name and creation date. Each setter stores
 * its field and calls OnPropertyChanged with the property name. Every property except Id carries a
 * TranslateDataTable name, and several of those differ from the C# name.
 */
using Bravatec.Core.Attributes;
using Bravatec.Core.Models;
using Bravatec.Core.Enums.Sql;

using Newtonsoft.Json;
using System;

namespace Bravatec.Core.Models.Sql.Tables
{
    [Serializable]
    public class Generic_History : NotifyChangedProperty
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
        /// ObjectId and ObjectType are set independently. Nothing here checks that they match.
        /// </summary>
        [JsonProperty("objectId", NullValueHandling = NullValueHandling.Include)]
        [TranslateDataTable("Object_Id")]
        public long ObjectId
        {
            get { return _objectId; }
            set 
            { 
                _objectId = value;
                OnPropertyChanged("ObjectId");
            }
        }

        /// <summary>
        /// The TranslateDataTable name refers to a table id, while the C# type is the TableType
        /// enum. The setter accepts any value of that enum type, including numbers that match no
        /// defined member.
        /// </summary>
        [JsonProperty("objectType", NullValueHandling = NullValueHandling.Include)]
        [TranslateDataTable("Object_Generic_Configuration_Table_Id")]
        public TableType ObjectType
        {
            get { return _objectType; }
            set 
            { 
                _objectType = value;
                OnPropertyChanged("ObjectType");
            }
        }

        /// <summary>
        /// HistoryType is likewise tagged with an _Id name. TypeDescription below holds the
        /// matching text.
        /// </summary>
        [JsonProperty("type", NullValueHandling = NullValueHandling.Include)]
        [TranslateDataTable("Generic_History_Type_Id")]
        public HistoryType Type
        {
            get { return _type; }
            set 
            { 
                _type = value;
                OnPropertyChanged("Type");
            }
        }

        /// <summary>
        /// Ignore omits typeDescription when it is null, whereas Creator below uses Include and
        /// writes a null.
        /// </summary>
        [JsonProperty("typeDescription", NullValueHandling = NullValueHandling.Ignore)]
        [TranslateDataTable("Generic_History_Type")]
        public string TypeDescription
        {
            get { return _typeDescription; }
            set 
            { 
                _typeDescription = value;
                OnPropertyChanged("TypeDescription");
            }
        }

        [JsonProperty("details", NullValueHandling = NullValueHandling.Ignore)]
        [TranslateDataTable("Details")]
        public string Details
        {
            get { return _details; }
            set 
            { 
                _details = value;
                OnPropertyChanged("Details");
            }
        }

        /// <summary>
        /// Non-nullable with Include, so an unset date serializes as DateTime.MinValue.
        /// </summary>
        [JsonProperty("createDate", NullValueHandling = NullValueHandling.Include)]
        [TranslateDataTable("Create_Date")]
        public DateTime CreateDate
        {
            get { return _createDate; }
            set 
            { 
                _createDate = value;
                OnPropertyChanged("CreateDate");
            }
        }

        /// <summary>
        /// CreateId is a non-nullable long and is written as 0 when unset.
        /// </summary>
        [JsonProperty("createId", NullValueHandling = NullValueHandling.Include)]
        [TranslateDataTable("Create_Id")]
        public long CreateId
        {
            get { return _createId; }
            set 
            { 
                _createId = value;
                OnPropertyChanged("CreateId");
            }
        }

        [JsonProperty("creator", NullValueHandling = NullValueHandling.Include)]
        [TranslateDataTable("Creator")]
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

        private long _id;
        private long _objectId;
        private TableType _objectType;
        private HistoryType _type;
        private string _typeDescription;
        private string _details;
        private DateTime _createDate;
        private long _createId;
        private string _creator;
        #endregion
    }
}
