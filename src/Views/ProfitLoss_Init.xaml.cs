/*
 * A user control that gathers a trade date and a buy/sell direction for a pair of symbols, and
 * shows each symbol's last traded price. The caller must call InitializeData before the control
 * loads, because the Loaded handler copies those fields into the labels only once. Picking a date
 * asks the service client for each symbol's close on that day. Submit closes the host window with
 * DialogResult true only when a date is selected, and the caller then reads the results through
 * GetUserData.
 */
using PairTradeAnalyser.Library;
using PairTradeAnalyser.PTAService;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace PairTradeAnalyser.Views
{
    /// <summary>
    /// Interaction logic for ProfitLoss_Init.xaml
    /// </summary>
    public partial class ProfitLoss_Init : UserControl
    {
        private string _SymbolOne = string.Empty;
        private string _SymbolTwo = string.Empty;

        private double _LTPOne = 0;
        private double _LTPTwo = 0;

        private Nullable<DateTime> _dtTradeDate = null;

        /// <summary>
        /// True shows symbol one as BUY and symbol two as SELL, and false reverses them; a click on
        /// either label toggles it.
        /// </summary>
        private bool _Recommendation = true;

        Service1Client m_TransactionController = new Service1Client();

        public ProfitLoss_Init()
        {
            InitializeComponent();
        }

        public void InitializeData(string SymbolOne, string SymbolTwo, double LTPOne, double LTPTwo, DateTime dtTradeDate, bool Recommendation)
        {
            _SymbolOne = SymbolOne;
            _SymbolTwo = SymbolTwo;

            _LTPOne = LTPOne;
            _LTPTwo = LTPTwo;

            _dtTradeDate = dtTradeDate;

            _Recommendation = Recommendation;
        }

        /// <summary>
        /// TradeDate keeps the caller's value when no date is stored; both prices are 0 if the date
        /// was cleared or the service returned no rows.
        /// </summary>
        public void GetUserData(ref Nullable<DateTime> TradeDate, ref bool Recommendation, ref double LTPOne, ref double LTPTwo)
        {
            if (_dtTradeDate != null)
                TradeDate = _dtTradeDate.Value;

            Recommendation = _Recommendation;
            LTPOne = _LTPOne;
            LTPTwo = _LTPTwo;
        }
    
        private void lblRecTwo_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _Recommendation = !_Recommendation;

            SetSignals();
        }

        private void lblRecOne_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _Recommendation = !_Recommendation;
            SetSignals();
        }

        /// <summary>
        /// Rebuilds both labels from the flag alone, so toggling twice restores the original
        /// BUY/SELL and green/red pairing.
        /// </summary>
        private void SetSignals()
        {
            if (_Recommendation == false)
            {
                lblRecOne.Content = "SELL";
                lblRecTwo.Content = "BUY";

                lblRecOne.Background = new SolidColorBrush(Colors.Red);
                lblRecTwo.Background = new SolidColorBrush(Colors.Green);
            }
            else
            {
                lblRecOne.Content = "BUY";
                lblRecTwo.Content = "SELL";

                lblRecOne.Background = new SolidColorBrush(Colors.Green);
                lblRecTwo.Background = new SolidColorBrush(Colors.Red);
            }

        }

        private void ProfitLossInitScreen_Loaded(object sender, RoutedEventArgs e)
        {
            lblSymbolOne.Content = _SymbolOne;
            lblSymbolTwo.Content = _SymbolTwo;

            lblLTPOne.Content = _LTPOne;
            lblLTPTwo.Content = _LTPTwo;

            // DateTime.MinValue counts as no date here, so the picker stays empty and the stored
            // prices are shown unchanged.
            if (_dtTradeDate != null && _dtTradeDate.Value != DateTime.MinValue)
            {
                dtpTradeDate.SelectedDate = _dtTradeDate.Value;
            }

            SetSignals();
        }

        private void dtpTradeDate_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            // Clearing the picker zeroes both prices, so GetUserData cannot hand back prices from
            // an earlier date; the stored trade date itself is kept.
            if (dtpTradeDate.SelectedDate.HasValue == false)
            {
                _LTPOne = 0;
                _LTPTwo = 0;

                lblLTPOne.Content = _LTPOne.ToString();
                lblLTPTwo.Content = _LTPTwo.ToString();
                    
                return;
            }

            _dtTradeDate = dtpTradeDate.SelectedDate.Value;

            ObservableCollection<Symbol> collSymbols = null;

            // The same date is passed as both start and end, and the first row's Close is taken; a
            // null or empty result gives 0.
            collSymbols = m_TransactionController.GetSymbolData(_SymbolOne, _dtTradeDate.Value, _dtTradeDate.Value, Utility.m_strSession);

            if (collSymbols != null && collSymbols.Count > 0)
            {
                _LTPOne = collSymbols[0].Close;
            }
            else
            {
                _LTPOne = 0;
            }

            // This is a second, separate service call, so one symbol can get a price while the
            // other falls back to 0.
            collSymbols = m_TransactionController.GetSymbolData(_SymbolTwo, _dtTradeDate.Value, _dtTradeDate.Value, Utility.m_strSession);

            if (collSymbols != null && collSymbols.Count > 0)
            {
                _LTPTwo = collSymbols[0].Close;
            }
            else
            {
                _LTPTwo = 0;
            }

            lblLTPOne.Content = _LTPOne.ToString();
            lblLTPTwo.Content = _LTPTwo.ToString();
        }

        private void btSubmit_Click(object sender, RoutedEventArgs e)
        {

            Window parentWindow = Window.GetWindow(this);

            if (parentWindow != null)
            {
                // Without a selected date the window reports false, the same result as Cancel.
                if (dtpTradeDate.SelectedDate.HasValue == false)
                    parentWindow.DialogResult = false;
                else
                    parentWindow.DialogResult = true;

                parentWindow.Close();
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Window parentWindow = Window.GetWindow(this);

            if (parentWindow != null)
            {
                parentWindow.DialogResult = false;
                parentWindow.Close();
            }
        }
    }
}
