/*
 * Models a verification code issued for an object identified by an object id and a table id. It
 * holds delivery method and type ids, the code itself, a creation date, an optional verified date
 * and expiry details. Each setter stores its field and then calls OnPropertyChanged with the
 * property name, without comparing old and new values. Each JsonProperty here sets only the key
 * name, so null handling follows the caller's serializer settings, which include nulls by default.
 */
using System;
using Newtonsoft.Json;

namespace Bravatec.Core.Models.Sql.Tables
{
    public class Generic_Verification : NotifyChangedProperty
    {
        private int _id;
        [JsonProperty("id")]
        public int Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
                OnPropertyChanged("Id");
            }
        }

        private int _objectId;
        [JsonProperty("objectId")]
        public int Object_Id
        {
            get
            {
                return _objectId;
            }
            set
            {
                _objectId = value;
                OnPropertyChanged("Object_Id");
            }
        }

        private int _tableId;
        /// <summary>
        /// The key tableId feeds Object_Generic_Configuration_Table_Id, whose backing field is
        /// named _tableId, so the JSON name and the C# name differ here.
        /// </summary>
        [JsonProperty("tableId")]
        public int Object_Generic_Configuration_Table_Id
        {
            get
            {
                return _tableId;
            }
            set
            {
                _tableId = value;
                OnPropertyChanged("Object_Generic_Configuration_Table_Id");
            }
        }

        private int _deliveryMethodId;
        [JsonProperty("deliveryMethodId")]
        public int Verification_Delivery_Method_Id
        {
            get
            {
                return _deliveryMethodId;
            }
            set
            {
                _deliveryMethodId = value;
                OnPropertyChanged("Verification_Delivery_Method_Id");
            }
        }

        private int _typeId;
        [JsonProperty("typeId")]
        public int Verification_Type_Id
        {
            get
            {
                return _typeId;
            }
            set
            {
                _typeId = value;
                OnPropertyChanged("Verification_Type_Id");
            }
        }

        private string _code;
        /// <summary>
        /// Code is stored and exposed exactly as given, with no formatting or length check in the
        /// setter.
        /// </summary>
        [JsonProperty("code")]
        public string Code
        {
            get
            {
                return _code;
            }
            set
            {
                _code = value;
                OnPropertyChanged("Code");
            }
        }

        private DateTime _createDate;
        [JsonProperty("createDate")]
        public DateTime Create_Date
        {
            get
            {
                return _createDate;
            }
            set
            {
                _createDate = value;
                OnPropertyChanged("Create_Date");
            }
        }

        private DateTime? _verifiedDate;
        /// <summary>
        /// Verified_Date and Expiry_Date are nullable while Create_Date is not, so only these two
        /// can be absent. Under default serializer settings they are written as null.
        /// </summary>
        [JsonProperty("verifiedDate")]
        public DateTime? Verified_Date
        {
            get
            {
                return _verifiedDate;
            }
            set
            {
                _verifiedDate = value;
                OnPropertyChanged("Verified_Date");
            }
        }

        private int _expirySeconds;
        /// <summary>
        /// Expiry_Seconds and Expiry_Date are stored independently. The class computes neither one
        /// from the other or from Create_Date, so a caller that needs both must set both.
        /// </summary>
        [JsonProperty("expirySeconds")]
        public int Expiry_Seconds
        {
            get
            {
                return _expirySeconds;
            }
            set
            {
                _expirySeconds = value;
                OnPropertyChanged("Expiry_Seconds");
            }
        }

        private DateTime? _expiryDate;
        [JsonProperty("expiryDate")]
        public DateTime? Expiry_Date
        {
            get
            {
                return _expiryDate;
            }
            set
            {
                _expiryDate = value;
                OnPropertyChanged("Expiry_Date");
            }
        }
    }
}
