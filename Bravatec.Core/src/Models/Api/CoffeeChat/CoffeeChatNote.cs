/*
 * One note on a coffee chat: its text, who created and who last amended it, and when. Id and Note
 * are Required.Always, so JSON missing either one, or holding null for either, fails to
 * deserialize. The creator and amender fields are optional. The C# names keep underscores
 * (Creator_Firstname), while the JSON names are camel case without them ("creatorFirstname").
 * Every setter stores the value and then calls OnPropertyChanged with its property name.
 */
namespace Bravatec.Core.Models.Api.CoffeeChat
{
    using System;

    using Newtonsoft.Json;

    [JsonObject("note")]
    public class CoffeeChatNote : NotifyChangedProperty
    {

        private int _id;
        private string _note;
        private string _creator_Firstname;
        private string _creator_Surname;
        private int _create_Id;
        private DateTime _createDate;
        private string _amender_Firstname;
        private string _amender_Surname;
        private int _amend_Id;
        /// <summary>
        /// The amend fields are non-nullable. A note whose JSON omits them reads with amend id 0
        /// and Amend_Date DateTime.MinValue, which cannot be told apart from real values of 0 and
        /// MinValue.
        /// </summary>
        private DateTime _amendDate;

        [JsonProperty("id", Required = Required.Always)]
        public int Id
        {
            get => _id;
            set
            {
                _id = value;
                OnPropertyChanged(nameof(Id));
            }
        }

        [JsonProperty("note", Required = Required.Always)]
        public string Note
        {
            get => _note;
            set
            {
                // Required.Always accepts an empty string here, so "note": "" passes.
                _note = value;
                OnPropertyChanged(nameof(Note));
            }
        }

        [JsonProperty("creatorFirstname")]
        public string Creator_Firstname
        {
            get => _creator_Firstname;
            set
            {
                _creator_Firstname = value;
                OnPropertyChanged(nameof(Creator_Firstname));
            }
        }

        [JsonProperty("creatorSurname")]
        public string Creator_Surname
        {
            get => _creator_Surname;
            set
            {
                _creator_Surname = value;
                OnPropertyChanged(nameof(Creator_Surname));
            }
        }

        [JsonProperty("createId")]
        public int Create_Id
        {
            get => _create_Id;
            set
            {
                _create_Id = value;
                OnPropertyChanged(nameof(Create_Id));
            }
        }

        [JsonProperty("createDate")]
        public DateTime Create_Date
        {
            get => _createDate;
            set
            {
                // The property is Create_Date but its field is _createDate and its JSON name is
                // "createDate". Renaming either side does not change the JSON.
                _createDate = value;
                OnPropertyChanged(nameof(Create_Date));
            }
        }

        [JsonProperty("amenderFirstname")]
        public string Amender_Firstname
        {
            get => _amender_Firstname;
            set
            {
                _amender_Firstname = value;
                OnPropertyChanged(nameof(Amender_Firstname));
            }
        }

        [JsonProperty("amenderSurname")]
        public string Amender_Surname
        {
            get => _amender_Surname;
            set
            {
                _amender_Surname = value;
                OnPropertyChanged(nameof(Amender_Surname));
            }
        }

        [JsonProperty("amendId")]
        public int Amend_Id
        {
            get => _amend_Id;
            set
            {
                _amend_Id = value;
                OnPropertyChanged(nameof(Amend_Id));
            }
        }

        [JsonProperty("amendDate")]
        public DateTime Amend_Date
        {
            get => _amendDate;
            set
            {
                _amendDate = value;
                OnPropertyChanged(nameof(Amend_Date));
            }
        }
    }
}
