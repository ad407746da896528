namespace Bravatec.Core.Models.Api
{
    /// <summary>
    /// The reply to an authenticate request; the client itself sets Status -2 when the server
    /// can't be reached and -1 when the sign-in is refused.
    /// </summary>
    public class AuthenticationToken : NotifyChangedProperty
    {
        private int _status;
        private string _token;

        public int Status { get => _status; set { _status = value; OnPropertyChanged(nameof(Status)); } }
        public string Token { get => _token; set { _token = value; OnPropertyChanged(nameof(Token)); } }
    }
}
