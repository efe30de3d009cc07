using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using PairTradeAnalyser.PTAService;
using PairTradeAnalyser.Library;

namespace PairTradeAnalyser.Views
{
    /// <summary>
    /// Interaction logic for TrendingPairs.xaml
    /// </summary>
    public partial class TrendingPairs : UserControl
    {
        /// <summary>
        /// One proxy per control, created with the control, so each screen instance opens its own
        /// service client.
        /// </summary>
        private Service1Client m_TransactionController = new Service1Client();

        public TrendingPairs()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The rows are fetched once, on load, with a blocking service call; nothing refreshes them
        /// while the screen stays open. A network error or timeout is reported and leaves the grid
        /// empty.
        /// </summary>
        private void TrendingPairsScreen_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                ObservableCollection<PairTradeAnalyser.PTAService.TrendingPairs> colData = m_TransactionController.GetTrendingPairs();
                // The grid binds to its own DataContext through ItemsSource="{Binding}", and its
                // columns are generated from the item type's properties.
                this.dgvTrendingPair.DataContext = colData;
            }
            catch (System.Net.WebException)
            {
                MessageBox.Show(Utility.NetworkErrorMessage(), "Trending Pairs", MessageBoxButton.OK);
            }
            catch (System.ServiceModel.FaultException)
            {
                MessageBox.Show(Utility.TimedOutErrorMessage(), "Trending Pairs", MessageBoxButton.OK);
            }
            catch (System.TimeoutException)
            {
                MessageBox.Show(Utility.TimedOutErrorMessage(), "Trending Pairs", MessageBoxButton.OK);
            }
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            Window parent = Window.GetWindow(this);

            if (parent != null)
            {
                parent.Close();
            }
        }
    }
}
