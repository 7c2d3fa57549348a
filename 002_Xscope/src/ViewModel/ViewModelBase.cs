/*
 * Minimal INotifyPropertyChanged base: derived view models call the overridable
 * RaisePropertyChanged, which raises the event only when a handler is attached.
 */
namespace Xscope.ViewModel
{
    public class ViewModelBase : System.ComponentModel.INotifyPropertyChanged
    {
        protected virtual void RaisePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    }
}
