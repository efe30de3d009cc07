using System.Windows;
using System.Windows.Controls;
using PairTradeAnalyser.PTAService;
using PairTradeAnalyser.Library;
using System.Windows.Threading;
using PairTradeAnalyser.Models;
using System.ServiceModel;

namespace PairTradeAnalyser.Views
{
    /// <summary>
    /// Interaction logic for StrongSymbols.xaml
    /// </summary>
    public partial class StrongSymbols : UserControl
    {
        Service1Client m_TransactionController = new Service1Client();
        public StrongSymbols()
        {
            InitializeComponent();
        }
        private void StrongSymbolsScreen_Loaded(object sender, RoutedEventArgs e)
        {
            // A synchronous service call on the UI thread; the grid stays empty and the screen
            // blocks until it returns. A network error or timeout is reported and leaves the grid
            // empty.
            try
            {
                var pairData = m_TransactionController.GetStrongSymbols();

                dgvPairData.DataContext = pairData;
            }
            catch (System.Net.WebException)
            {
                MessageBox.Show(Utility.NetworkErrorMessage(), "Strong Symbols", MessageBoxButton.OK);
            }
            catch (System.ServiceModel.FaultException)
            {
                MessageBox.Show(Utility.TimedOutErrorMessage(), "Strong Symbols", MessageBoxButton.OK);
            }
            catch (System.TimeoutException)
            {
                MessageBox.Show(Utility.TimedOutErrorMessage(), "Strong Symbols", MessageBoxButton.OK);
            }
        }
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            Window wnd = Window.GetWindow(this); 

            // GetWindow returns null when the control is not hosted in a window, so there is
            // nothing to close then.
            if (wnd != null) 
                wnd.Close();
        }
    }
}
