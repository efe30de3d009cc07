using System;
using System.Collections.ObjectModel;
using System.Net;
using System.ServiceModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using PairTradeAnalyser.Library;
using PairTradeAnalyser.PTAService;
using PairTradeAnalyser.Views.VT;

namespace PairTradeAnalyser.Views
{
    /// <summary>
    /// Interaction logic for VirtualTrades.xaml: the user's virtual trades in a grid, and for the
    /// selected trade its daily log and the chart of its pair.
    /// </summary>
    public partial class VirtualTrades : UserControl
    {
        #region Variables
        Service1Client m_TransactionController = new Service1Client();
        #endregion

        #region Constructor
        /// <summary>
        /// Default Constructor
        /// </summary>
        public VirtualTrades()
        {
            InitializeComponent();
        }
        #endregion

        #region Events
        private void VirtualTradesScreen_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                ObservableCollection<VirtualData> colTrades = m_TransactionController.GetVirtualTradeDataByUserId(Properties.Settings.Default.userId, Utility.m_strSession);

                // On a null reply the grid keeps its previous DataContext.
                if (colTrades != null)
                {
                    dgvVirtualTrades.DataContext = colTrades;
                }
            }
            catch (WebException)
            {
                MessageBox.Show(Utility.NetworkErrorMessage(), "Virtual Trades", MessageBoxButton.OK);
            }
            catch (FaultException)
            {
                MessageBox.Show(Utility.TimedOutErrorMessage(), "Virtual Trades", MessageBoxButton.OK);
            }
            catch (TimeoutException)
            {
                MessageBox.Show(Utility.TimedOutErrorMessage(), "Virtual Trades", MessageBoxButton.OK);
            }
        }

        /// <summary>
        /// Shows the selected trade's daily log in a modal window; nothing happens until a trade is
        /// selected.
        /// </summary>
        private void btnLog_Click(object sender, RoutedEventArgs e)
        {
            VirtualData objTrade = dgvVirtualTrades.SelectedItem as VirtualData;
            if (objTrade == null)
                return;

            VTLogData objLog = new VTLogData();
            // The log's Loaded handler reads the trade, so it is handed over before the window
            // shows.
            objLog.SetVTData(objTrade);

            // VTLogData restores the main window's opacity when it closes.
            Application.Current.MainWindow.Opacity = 0.5;
            Window wndLog = new Window()
            {
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                ResizeMode = ResizeMode.NoResize,
                WindowStyle = WindowStyle.None,
                BorderBrush = new SolidColorBrush(Colors.Gray),
                BorderThickness = new Thickness(1),
                Content = objLog,
                Width = 900,
                Height = 500
            };
            wndLog.ShowDialog();
        }

        /// <summary>
        /// Shows the chart of the selected trade's pair below the grid, replacing an earlier one.
        /// </summary>
        private void btnChart_Click(object sender, RoutedEventArgs e)
        {
            VirtualData objTrade = dgvVirtualTrades.SelectedItem as VirtualData;
            if (objTrade == null || objTrade.PairItem == null)
                return;

            // Intraday writes the pair as "S1 - S2", so a dash inside a name stays whole.
            string[] arrSymbol = objTrade.PairItem.Split(new string[] { " - " }, StringSplitOptions.None);
            if (arrSymbol.Length != 2)
                return;

            Utility._SymbolOneVTChart = arrSymbol[0].Trim();
            Utility._SymbolTwoVTChart = arrSymbol[1].Trim();

            ccVTChart.Content = new VTChart();
        }
        #endregion
    }
}
