/*
 * Base for the model classes: OnPropertyChanged raises PropertyChanged with the caller's member
 * name, so a setter calling it with no argument reports its own property name.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Bravatec.Core.Models
{
    public class NotifyChangedProperty : INotifyPropertyChanged
    {

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region On Notify Change Functions

        public virtual void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
