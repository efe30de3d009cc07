using System.ComponentModel;

namespace PairTradeAnalyser.Common
{
    /// <summary>
    /// Base of the chart view models: raises PropertyChanged for the bindings of their views.
    /// </summary>
    public class BaseViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
