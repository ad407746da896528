using System;

namespace Bravatec.Core.Models.Api
{
    /// <summary>
    /// The reply to a ping: the server's current UTC time.
    /// </summary>
    public class PingResponse : NotifyChangedProperty
    {
        private DateTime? _currentDateTime;

        public DateTime? CurrentDateTime { get => _currentDateTime; set { _currentDateTime = value; OnPropertyChanged(nameof(CurrentDateTime)); } }
    }
}
