/*
 * Base class for change notification: RaisPropertyChanged raises PropertyChanged with the given
 * property name, and does nothing while no handler is attached.
 */
using Xscope.Com;

namespace Xscope.Com
{
    using System.ComponentModel;

    public class NotifyObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void RaisPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
