using System.ComponentModel;

namespace PrilaDex.JPK.ViewLayer.ViewModels
{
    /// <summary>
    /// Derived setters pass nameof(...) here so WPF bindings refresh.
    /// </summary>
    public class ViewModelBase:INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
