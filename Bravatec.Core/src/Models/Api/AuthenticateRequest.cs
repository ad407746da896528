/*
 * Carries the fields of an authenticate request as bindable properties; each setter stores its
 * value in the matching private field and then reports the change by name through
 * OnPropertyChanged.
 */
using System;

namespace Bravatec.Core.Models.Api
{
    /// <summary>
    /// The body of an authenticate request; the property names are the wire names.
    /// </summary>
    public class AuthenticateRequest : NotifyChangedProperty
    {
        private string _username;
        private string _password;
        /// <summary>
        /// Nullable, so a request may carry no expired token at all.
        /// </summary>
        private Guid? _expiredTokenGuid;
        private DateTime _authDate;
        private string _signature;
        private int _expirySeconds;

        /// <summary>
        /// No setter compares the old and new values, so assigning an unchanged value still raises
        /// a change notification.
        /// </summary>
        public string Username { get => _username; set { _username = value; OnPropertyChanged(nameof(Username)); } }
        public string Password { get => _password; set { _password = value; OnPropertyChanged(nameof(Password)); } }
        public Guid? Expired_Token_Guid { get => _expiredTokenGuid; set { _expiredTokenGuid = value; OnPropertyChanged(nameof(Expired_Token_Guid)); } }
        public DateTime Auth_Date { get => _authDate; set { _authDate = value; OnPropertyChanged(nameof(Auth_Date)); } }
        public string Signature { get => _signature; set { _signature = value; OnPropertyChanged(nameof(Signature)); } }
        public int Expiry_Seconds { get => _expirySeconds; set { _expirySeconds = value; OnPropertyChanged(nameof(Expiry_Seconds)); } }
    }
}
