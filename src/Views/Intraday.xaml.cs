/*
 * Code-behind for a view of one pair of futures symbols. It keeps the active pair and moves a top
 * border between three chart-selector buttons. It also shows buy and sell labels from the view
 * model's last recommendation, and it places virtual trades. A virtual trade runs in this order:
 * CalculateData walks back through daily service data and keeps the latest earlier day that has
 * bars for both symbols; the click handler then reads last traded prices and looks up both
 * futures; CalculateCashNeutrality sizes the lots from that day's closes; the user confirms in a
 * dialog; and the trade goes to the service. SetPair has to be called before the control loads,
 * because Loaded copies the pair into static Utility fields that CalculateData reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using PairTradeAnalyser.Library;
using PairTradeAnalyser.Models;
using System.ServiceModel;
using System.Collections.ObjectModel;
using System.Net;
using PairTradeAnalyser.PTAService;

namespace PairTradeAnalyser.Views
{
     /// <summary>
    /// Interaction logic for Intraday.xaml
    /// </summary>
    public partial class Intraday : UserControl
    {
        #region "Variables"

        /// <summary>
        /// Set, already trimmed, by SetPair. These are used for the labels, the pair text, the
        /// futures lookup and the keys into m_dictSymbolsForVT.
        /// </summary>
        public string m_strActiveSymbolOne = string.Empty;
        public string m_strActiveSymbolTwo = string.Empty;
        public string m_strBuySellOne = string.Empty;
        public string m_strBuySellTwo = string.Empty;
        public string m_strCorrelationText = string.Empty;

        /// <summary>
        /// Last traded prices read in btnVT_Click. Each is set to 0 when the service's price entry
        /// is null.
        /// </summary>
        public double m_dLTPOne = 0;
        public double m_dLTPTwo = 0;

        public double m_dHAVOne = 0;
        public double m_dHAVTwo = 0;

        public double m_dCorrelation = 0;

        public double m_dDiffinHAV = 0;

        public double m_dPriceRatioMin = 0;
        public double m_dPriceRatioMax = 0;
        public double m_dPriceRatioMean = 0;
        public double m_dPriceRatioCurrent = 0;
        public double m_dPriceRatioZScore = 0;
        public double m_dPriceRatioSTD = 0;
        public double m_dPriceRatioUpperBandThree = 0;
        public double m_dPriceRatioUpperBandTwo = 0;
        public double m_dPriceRatioUpperBandOne = 0;
        public double m_dPriceRatioLowerBandThree = 0;
        public double m_dPriceRatioLowerBandTwo = 0;
        public double m_dPriceRatioLowerBandOne = 0;

        public double m_dSpreadMin = 0;
        public double m_dSpreadMax = 0;
        public double m_dSpreadMean = 0;
        public double m_dSpreadCurrent = 0;
        public double m_dSpreadZScore = 0;
        public double m_dSpreadSTD = 0;
        public double m_dSpreadUpperBandThree = 0;
        public double m_dSpreadUpperBandTwo = 0;
        public double m_dSpreadUpperBandOne = 0;
        public double m_dSpreadLowerBandThree = 0;
        public double m_dSpreadLowerBandTwo = 0;
        public double m_dSpreadLowerBandOne = 0;

        List<ChartData> m_lstZScore = null;

        public double m_dSignalSpreadRevision = 0;
        public double m_dSignalMeanRevision = 0;
        public double m_dSignalTriRatios = 0;

        DateTime dtStartDate;
        DateTime dtLastDate;

        int m_nContractsTradedOneValue;
        int m_nContractsTradedTwoValue;

        int n;
        int m;

        /// <summary>
        /// Cleared at the start of every day in CalculateData and filled only when both symbols
        /// have bars. Afterwards it holds only the oldest day checked, or nothing.
        /// </summary>
        Dictionary<string, ObservableCollection<Symbol>> m_dictSymbols = new Dictionary<string, ObservableCollection<Symbol>>();
        Dictionary<string, ObservableCollection<Symbol>> m_dictSymbolsForSD = new Dictionary<string, ObservableCollection<Symbol>>();
        /// <summary>
        /// Holds only the series of the latest day before today that has data for both symbols,
        /// keyed by symbol, and is rebuilt by CalculateData.
        /// </summary>
        Dictionary<string, ObservableCollection<Symbol>> m_dictSymbolsForVT = new Dictionary<string, ObservableCollection<Symbol>>();
        List<KeyValuePair<DateTime, double>> m_valueList = new List<KeyValuePair<DateTime, double>>();

        List<KeyValuePair<string, double>> m_lstTempData = new List<KeyValuePair<string, double>>();
        /// <summary>
        /// Every service call in this control goes through this one client, and each call passes
        /// the session from Utility.m_strSession.
        /// </summary>
        PairTradeAnalyser.PTAService.Service1Client m_TransactionController = new PairTradeAnalyser.PTAService.Service1Client();

        List<ChartData> m_lstToolTipData = new List<ChartData>();
        List<ChartData> m_lstToolTipSpread = new List<ChartData>();

        Color m_clrA;

        List<ChartData> m_lstSpreads = new List<ChartData>();
        List<ChartData> m_lstPriceRatio = new List<ChartData>();

        List<CFutures> m_lstSymbols = new List<PTAService.CFutures>();
        List<BackTestData> m_lstBTD = new List<BackTestData>();
        List<ChartData> m_lstRatioValues = new List<ChartData>();
        List<ChartData> m_lstSpreadValues = new List<ChartData>();

        List<ChartData> m_lstSpreadZScore = new List<ChartData>();
        List<ChartData> m_lstPriceRatioZScore = new List<ChartData>();

        int m_nDataToAnalise;

        /// <summary>
        /// Replaced in btnVT_Click by entries from the service's futures list.
        /// CalculateCashNeutrality reads their LotSize, so that lookup must come first.
        /// </summary>
        private PTAService.CFutures m_objCFutureOne = new CFutures();
        private PTAService.CFutures m_objCFutureTwo = new CFutures();
        /// <summary>
        /// Each entry is (notional ratio of leg one to leg two as a percentage, lots of symbol one,
        /// lots of symbol two). The list is cleared and refilled on every sizing run.
        /// </summary>
        List<Tuple<double, int, int>> m_lstLotMixes = new List<Tuple<double, int, int>>();

        /// <summary>
        /// Working values for the lot mix being tried in CalculateCashNeutrality's loop.
        /// </summary>
        int m_nLotQty1;
        int m_nLotQty2;

        bool m_bNoData = false;

        #endregion

        #region "Set Reference Colour bands"

        /// <summary>
        /// Brush for the top border that marks the selected chart button.
        /// </summary>
        SolidColorBrush m_ButtonTop = new SolidColorBrush(System.Windows.Media.Colors.OrangeRed);
        SolidColorBrush m_clr = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 27, 161, 226));

        string m_strBuy = string.Empty;
        string m_strSell = string.Empty;

        List<PriceBar> m_Spread_PriceSeries = new List<PriceBar>();
        List<PriceBar> m_U3_PriceSeries = new List<PriceBar>();
        List<PriceBar> m_U2_PriceSeries = new List<PriceBar>();
        List<PriceBar> m_U1_PriceSeries = new List<PriceBar>();
        List<PriceBar> m_L1_PriceSeries = new List<PriceBar>();
        List<PriceBar> m_L2_PriceSeries = new List<PriceBar>();
        List<PriceBar> m_L3_PriceSeries = new List<PriceBar>();
        List<PriceBar> m_SpreadMean_PriceSeries = new List<PriceBar>();

        List<PriceBar> m_PriceRatio_PriceSeries = new List<PriceBar>();
        List<PriceBar> m_PriceRatioMean_PriceSeries = new List<PriceBar>();
        ObservableCollection<CFutures> m_colFavourites = new ObservableCollection<CFutures>(); 

        #endregion

        #region "Constructor"

        public Intraday()
        {
            InitializeComponent();
        }

        #endregion

        #region "User Controls Events"

        #region "Loaded"

        /// <summary>
        /// Scrolls the view up one line, publishes the pair and reads the DataToAnalise setting. It
        /// then runs the view model's normalised-chart command once, if that command can execute.
        /// </summary>
        private void IntradayScreen_Loaded(object sender, RoutedEventArgs e)
        {
            myScroll.LineUp();
            // CalculateData gets its symbols from the Utility fields written here, not from this
            // control's fields. A pair set later with SetPair does not reach them until the
            // control loads again.
            InitializePair();

            m_nDataToAnalise = PairTradeAnalyser.Properties.Settings.Default.DataToAnalise;

            //OnNormalisedCharClickedCommand initialisation
            if (viewModel.NormalisedChartClickedCommand.CanExecute(null))
            {
                viewModel.NormalisedChartClickedCommand.Execute(null);
            }
        }

        #endregion

        #region "Supporting Functions"

        /// <summary>
        /// The Utility fields are static, so any other code that reads them sees this control's
        /// pair.
        /// </summary>
        private void InitializePair()
        {
            PairTradeAnalyser.Library.Utility._SymbolOneID = m_strActiveSymbolOne;
            PairTradeAnalyser.Library.Utility._SymbolTwoID = m_strActiveSymbolTwo;
        }
        /// <summary>
        /// Trims both symbols, so "ABC " and "ABC" are stored the same way. A null argument throws
        /// on Trim.
        /// </summary>
        public void SetPair(string SymbolOne, string SymbolTwo)
        {
            m_strActiveSymbolOne = SymbolOne.Trim();
            m_strActiveSymbolTwo = SymbolTwo.Trim();
        }

        #endregion

        #region "Chart Events"

        /// <summary>
        /// Recommendation 1 means buy symbol one and sell symbol two, and 2 means the reverse. Any
        /// other value leaves both labels hidden.
        /// </summary>
        private void cboChartItem_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Both labels are hidden here and shown again only when there is a recommendation.
            lblBuy.Visibility = System.Windows.Visibility.Hidden;
            lblSell.Visibility = System.Windows.Visibility.Hidden;

            // recommended pair trade buy and sell labels
            if (viewModel.m_nLastRecommendation == 1)
            {
                lblBuy.Content = "Buy : " + m_strActiveSymbolOne;
                lblSell.Content = "Sell : " + m_strActiveSymbolTwo;
                lblBuy.Visibility = System.Windows.Visibility.Visible;
                lblSell.Visibility = System.Windows.Visibility.Visible;

            }
            else if (viewModel.m_nLastRecommendation == 2)
            {
                lblSell.Content = "Sell : " + m_strActiveSymbolOne;
                lblBuy.Content = "Buy : " + m_strActiveSymbolTwo;
                lblBuy.Visibility = System.Windows.Visibility.Visible;
                lblSell.Visibility = System.Windows.Visibility.Visible;
            }
        }

        /// <summary>
        /// The three chart buttons follow one pattern: the clicked button gets a 2-pixel orange-red
        /// top border and the other two get zero thickness. Only the clicked button's brush is set,
        /// because zero thickness already hides the others.
        /// </summary>
        private void btnSpreadLevels_Click(object sender, RoutedEventArgs e)
        {
            btnSpreadLevels.BorderBrush = this.m_ButtonTop;            
            btnSpreadLevels.BorderThickness = new Thickness(0, 2, 0, 0);
            btnRatioLevels.BorderThickness = new Thickness(0, 0, 0, 0);                        
            btnNormalisedPrices.BorderThickness = new Thickness(0, 0, 0, 0);
        }
        private void btnRatioLevels_Click(object sender, RoutedEventArgs e)
        {
            btnRatioLevels.BorderBrush = this.m_ButtonTop;
            btnRatioLevels.BorderThickness = new Thickness(0, 2, 0, 0);
            btnSpreadLevels.BorderThickness = new Thickness(0, 0, 0, 0);
            btnNormalisedPrices.BorderThickness = new Thickness(0, 0, 0, 0);
        }
        private void btnNormalisedPrices_Click(object sender, RoutedEventArgs e)
        {
            btnNormalisedPrices.BorderBrush = this.m_ButtonTop;
            btnNormalisedPrices.BorderThickness = new Thickness(0, 2, 0, 0);
            btnSpreadLevels.BorderThickness = new Thickness(0, 0, 0, 0);
            btnRatioLevels.BorderThickness = new Thickness(0, 0, 0, 0);
        }

        #endregion

        #region "Virtual Trade"

        /// <summary>
        /// Builds a virtual trade for the active pair from the service prices and the cash-neutral
        /// lot sizes. It lets the user edit the trade in a modal dialog and then sends it to the
        /// service. Network, fault and timeout errors show a message. Other exceptions leave the
        /// handler.
        /// </summary>
        private void btnVT_Click(object sender, RoutedEventArgs e)
        {
            // With no pair set, the handler returns without any message.
            if (String.IsNullOrEmpty(m_strActiveSymbolOne) || String.IsNullOrWhiteSpace(m_strActiveSymbolTwo))
                return;
            try
            {
                // Fills m_dictSymbolsForVT, which CalculateCashNeutrality reads below.
                CalculateData();
                PTAService.VirtualData vd = new PTAService.VirtualData();
                // True only for recommendation 1 (buy symbol one, sell symbol two). A value of 2,
                // or no recommendation, gives false.
                vd.Recommendation = viewModel.m_nLastRecommendation == 1;
                vd.PairItem = m_strActiveSymbolOne + " - " + m_strActiveSymbolTwo;
                vd.UserId = Convert.ToString(Properties.Settings.Default.userId);
                vd.TradeDate = DateTime.Now;

                // The pair text is joined with " - ". If a symbol holds its own hyphen, there is
                // more than one dash, and splitting on " - " keeps it whole: "A-B - C" gives "A-B"
                // and "C". With one dash, "X - Y" splits on '-' into "X " and " Y", which are
                // trimmed below.
                int dashCountForVT = vd.PairItem.Count(f => f == '-');
                // This array is replaced by the result of Split. Only elements 0 and 1 are read.
                string[] symbolsForVT = new string[4];
                if (dashCountForVT > 1)
                {
                    symbolsForVT = vd.PairItem.Split(new string[] { " - " }, StringSplitOptions.None);
                }
                else
                {
                    symbolsForVT = vd.PairItem.Split(new char[] { '-' });
                }
                string symbolOne = symbolsForVT[0].Trim();
                string symbolTwo = symbolsForVT[1].Trim();

                // The service returns an array, and element 1 is taken as the latest price. When
                // it is non-null, the service is asked a second time to read the value.
                if (m_TransactionController.GetLatestLTPForSymbol(symbolOne, PairTradeAnalyser.Library.Utility.m_strSession)[1] != null)
                {
                    m_dLTPOne = Convert.ToDouble(m_TransactionController.GetLatestLTPForSymbol(symbolOne, PairTradeAnalyser.Library.Utility.m_strSession)[1]);
                }
                else
                {
                    m_dLTPOne = 0;
                }

                if (m_TransactionController.GetLatestLTPForSymbol(symbolTwo, PairTradeAnalyser.Library.Utility.m_strSession)[1] != null)
                {
                    m_dLTPTwo = Convert.ToDouble(m_TransactionController.GetLatestLTPForSymbol(symbolTwo, PairTradeAnalyser.Library.Utility.m_strSession)[1]);
                }
                else
                {
                    m_dLTPTwo = 0;
                }

                vd.TradePriceOne = m_dLTPOne;
                vd.TradePriceTwo = m_dLTPTwo;

                // A null or empty list, or a list missing either symbol, ends the trade silently
                // after the prices were already fetched.
                ObservableCollection<CFutures> lstFutures = m_TransactionController.GetFuturesList(PairTradeAnalyser.Library.Utility.m_strSession);
                // With no futures list, or one without either symbol, the trade is abandoned
                // without any message to the user.
                if (lstFutures == null || lstFutures.Count < 1)
                    return;
                // Exact match against the trimmed symbols, so symbols that differ in case or
                // spacing are not found.
                m_objCFutureOne = lstFutures.FirstOrDefault(f => f.Symbol == m_strActiveSymbolOne.Trim());
                m_objCFutureTwo = lstFutures.FirstOrDefault(f => f.Symbol == m_strActiveSymbolTwo.Trim());
                if (m_objCFutureOne == null || m_objCFutureTwo == null)
                    return;

                this.dtLastDate = DateTime.Now;
                this.dtStartDate = DateTime.Now.AddYears(-2);

                // Must run after CalculateData has filled the last day's series and after both
                // futures are looked up, because it reads their lot sizes.
                CalculateCashNeutrality();


                // The quantities come from CalculateCashNeutrality. If it returned early for lack
                // of data, they keep whatever the last sizing left, which is 0 before any sizing
                // has run.
                vd.LotSizeOne = m_objCFutureOne.LotSize;
                vd.LTPOne = m_dLTPOne;
                vd.LTPTwo = m_dLTPTwo;
                vd.LotSizeTwo = m_objCFutureTwo.LotSize;
                vd.QuantityOne = m_nContractsTradedOneValue;
                vd.QuantityTwo = m_nContractsTradedTwoValue;

                // The user confirms or edits the prices, the direction and the quantities; a
                // cancelled dialog places nothing.
                double dTradePriceOne = vd.TradePriceOne;
                double dTradePriceTwo = vd.TradePriceTwo;
                bool bRecommendation = vd.Recommendation;
                int nQuantityOne = vd.QuantityOne;
                int nQuantityTwo = vd.QuantityTwo;
                VirtualTradeDialog objVTDialog = new VirtualTradeDialog();
                objVTDialog.InitializeParameters(symbolOne, symbolTwo, dTradePriceOne, dTradePriceTwo, bRecommendation, nQuantityOne, nQuantityTwo);
                // A borderless, non-resizable window centred on screen, sized to the dialog
                // content.
                Window wndVTDialog = new Window()
                {
                    WindowStartupLocation = WindowStartupLocation.CenterScreen,
                    ResizeMode = ResizeMode.NoResize,
                    WindowStyle = WindowStyle.None,
                    BorderBrush = new SolidColorBrush(Colors.Gray),
                    BorderThickness = new Thickness(1),
                    Content = objVTDialog,
                    SizeToContent = SizeToContent.WidthAndHeight
                };
                // ShowDialog returns a nullable bool. Anything other than true, such as a
                // cancelled or closed window, places no trade.
                if (wndVTDialog.ShowDialog() != true)
                    return;
                objVTDialog.GetUserData(ref dTradePriceOne, ref dTradePriceTwo, ref bRecommendation, ref nQuantityOne, ref nQuantityTwo);
                vd.TradePriceOne = dTradePriceOne;
                vd.TradePriceTwo = dTradePriceTwo;
                vd.Recommendation = bRecommendation;
                vd.QuantityOne = nQuantityOne;
                vd.QuantityTwo = nQuantityTwo;
                // Worked from the user-confirmed prices. For example, prices 200 and 100 give a
                // ratio of 2 and a spread of 100. A second price of 0 gives an infinite ratio
                // rather than an exception, because the values are doubles.
                vd.EntryRatio = vd.TradePriceOne / vd.TradePriceTwo;
                vd.EntrySpread = vd.TradePriceOne - vd.TradePriceTwo;
                // 15 percent of the combined notional of both legs. For example, 200×50×1 +
                // 100×100×2 = 30000, which gives 4500.
                vd.Investment = ((vd.TradePriceOne * vd.LotSizeOne * vd.QuantityOne) + (vd.TradePriceTwo * vd.LotSizeTwo * vd.QuantityTwo)) * 15 / 100;
                // Marks the trade as open. The exit date starts at the entry time.
                vd.Status = true;
                vd.ExitDate = DateTime.Now;

                // Success shows a message. A false return from the service ends the handler
                // without one.
                if (m_TransactionController.AddToVirtualTrade(vd, true, PairTradeAnalyser.Library.Utility.m_strSession))
                {
                    MessageBox.Show("Added Successfully", "Intraday", MessageBoxButton.OK);
                }
            }
            catch (WebException Wex)
            {
                MessageBox.Show(PairTradeAnalyser.Library.Utility.NetworkErrorMessage(), "Intraday", MessageBoxButton.OK);
            }
            catch (FaultException FEx)
            {
                MessageBox.Show(PairTradeAnalyser.Library.Utility.TimedOutErrorMessage(), "Intraday", MessageBoxButton.OK);
            }
            catch (TimeoutException TEx)
            {
                MessageBox.Show(PairTradeAnalyser.Library.Utility.TimedOutErrorMessage(), "Intraday", MessageBoxButton.OK);
            }
        }

        #endregion

        #endregion

        #region "Functions"

        /// <summary>
        /// Reads the look-back period from settings, using 30 when it is 0, and checks that many
        /// days plus today. Each day it makes two service calls with the same from and to date. For
        /// example, a period of 30 checks 31 days with 62 calls. Days where either symbol has no
        /// bars are skipped.
        /// </summary>
        private void CalculateData()
        {
            int i = PairTradeAnalyser.Properties.Settings.Default.StdDevPeriodForID;
            // Both dictionaries start empty, so m_dictSymbolsForVT can only hold data from this
            // run.
            m_dictSymbols.Clear();
            m_dictSymbolsForVT.Clear();
            if (i == 0)
                i = 30;

            // These starting values are overwritten on the first pass of the loop.
            DateTime dtFromDate = DateTime.Now;
            DateTime dtToDate = DateTime.Now;

            List<string> lstSymbolSeries = new List<string>();
            lstSymbolSeries.Add(PairTradeAnalyser.Library.Utility._SymbolOneID);
            lstSymbolSeries.Add(PairTradeAnalyser.Library.Utility._SymbolTwoID);

            // The bound is inclusive, and both branches give today minus j days, so j = 0 is today
            // itself.
            for (int j = 0; j <= i; j++)
            {
                m_dictSymbols.Clear();
                if (j == 0)
                {
                    dtToDate = DateTime.Now.AddDays(j);
                    dtFromDate = DateTime.Now.AddDays(j);
                }
                else
                {
                    dtToDate = DateTime.Now.AddDays(-j);
                    dtFromDate = DateTime.Now.AddDays(-j);
                }

                ObservableCollection<Symbol> symbolOne = m_TransactionController.GetSymbolTodayData(lstSymbolSeries[0], dtToDate, dtFromDate, PairTradeAnalyser.Library.Utility.m_strSession);
                ObservableCollection<Symbol> symbolTwo = m_TransactionController.GetSymbolTodayData(lstSymbolSeries[1], dtToDate, dtFromDate, PairTradeAnalyser.Library.Utility.m_strSession);

                if (symbolOne != null && symbolOne.Count >= 1 && symbolTwo != null && symbolTwo.Count >= 1)
                {
                    m_dictSymbols.Add(lstSymbolSeries[0], symbolOne);
                    m_dictSymbols.Add(lstSymbolSeries[1], symbolTwo);

                    // Only the series of the latest day before today with data for both symbols
                    // (yesterday, or the last trading day before a non-trading one) are kept for
                    // the cash-neutrality sizing. The loop walks back from today, so that is the
                    // first such day it meets.
                    if (j > 0 && m_dictSymbolsForVT.Count == 0)
                    {
                        m_dictSymbolsForVT.Add(lstSymbolSeries[0], symbolOne);
                        m_dictSymbolsForVT.Add(lstSymbolSeries[1], symbolTwo);
                    }
                }
            }
        }

        /// <summary>
        /// Sizes the two legs so that their money values are as close to equal as seven fixed lot
        /// mixes allow. It uses the latest close of each symbol on the stored earlier day and the
        /// futures' lot sizes. The chosen lot counts go into m_nContractsTradedOneValue and
        /// m_nContractsTradedTwoValue. Without data it returns early and leaves those counts as
        /// they were.
        /// </summary>
        private void CalculateCashNeutrality()
        {
            m_lstLotMixes.Clear();
            if (m_dictSymbolsForVT.Count() < 1)
                return;
            //symbol series
            ObservableCollection<Symbol> lsSymbolOne = m_dictSymbolsForVT.SingleOrDefault(st => st.Key == m_strActiveSymbolOne.Trim()).Value;
            ObservableCollection<Symbol> lsSymbolTwo = m_dictSymbolsForVT.SingleOrDefault(st => st.Key == m_strActiveSymbolTwo.Trim()).Value;
            if (lsSymbolOne == null || lsSymbolOne.Count() < 1 || lsSymbolTwo == null || lsSymbolTwo.Count() < 1)
                return;


            //filter the data from symbolwise model
            // Newest bar first, by date and then by time of day (SymbolDate holds only the date).
            IEnumerable<double> ieSymbolOne = lsSymbolOne.OrderByDescending(o => o.SymbolDate).ThenByDescending(o => o.THour).ThenByDescending(o => o.TMinute).Select(o => o.Close);
            IEnumerable<double> ieSymbolTwo = lsSymbolTwo.OrderByDescending(o => o.SymbolDate).ThenByDescending(o => o.THour).ThenByDescending(o => o.TMinute).Select(o => o.Close);

            if (ieSymbolOne == null || ieSymbolOne.Count() < 1 || ieSymbolTwo == null || ieSymbolTwo.Count() < 1)
                return;

            //get the closing values from the above result
            double dClosingValueOne = ieSymbolOne.First();
            double dClosingValueTwo = ieSymbolTwo.First();

            double dSymbolOneQty = 0, dSymbolTwoQty = 0;

            dSymbolOneQty = m_objCFutureOne.LotSize;
            dSymbolTwoQty = m_objCFutureTwo.LotSize;

            // Money value of one lot of each leg at the close.
            double dClosingOne = dClosingValueOne * dSymbolOneQty;
            double dClosingTwo = dClosingValueTwo * dSymbolTwoQty;

            double dProductOne = 0, dProductTwo = 0;

            // Tries the mixes (1,1), (1,2), (1,3), (2,1), (2,3), (3,1) and (3,2). (2,2) and (3,3)
            // are not tried because they give the same ratio as (1,1).
            for (int i = 1; i < 8; i++)
            {


                if (i == 1)
                {
                    m_nLotQty1 = 1;
                    m_nLotQty2 = 1;

                    dProductOne = dClosingOne * m_nLotQty1;
                    dProductTwo = dClosingTwo * m_nLotQty2;
                }
                else if (i == 2)
                {
                    m_nLotQty1 = 1;
                    m_nLotQty2 = 2;
                    dProductOne = dClosingOne * m_nLotQty1;
                    dProductTwo = dClosingTwo * m_nLotQty2;
                }
                else if (i == 3)
                {
                    m_nLotQty1 = 1;
                    m_nLotQty2 = 3;
                    dProductOne = dClosingOne * m_nLotQty1;
                    dProductTwo = dClosingTwo * m_nLotQty2;
                }
                else if (i == 4)
                {
                    m_nLotQty1 = 2;
                    m_nLotQty2 = 1;
                    dProductOne = dClosingOne * m_nLotQty1;
                    dProductTwo = dClosingTwo * m_nLotQty2;
                }
                else if (i == 5)
                {
                    m_nLotQty1 = 2;
                    m_nLotQty2 = 3;
                    dProductOne = dClosingOne * m_nLotQty1;
                    dProductTwo = dClosingTwo * m_nLotQty2;
                }
                else if (i == 6)
                {
                    m_nLotQty1 = 3;
                    m_nLotQty2 = 1;
                    dProductOne = dClosingOne * m_nLotQty1;
                    dProductTwo = dClosingTwo * m_nLotQty2;
                }
                else if (i == 7)
                {
                    m_nLotQty1 = 3;
                    m_nLotQty2 = 2;
                    dProductOne = dClosingOne * m_nLotQty1;
                    dProductTwo = dClosingTwo * m_nLotQty2;
                }
                // The ratio of the two legs as a percentage, rounded to two decimals through a
                // string. For example, one lot at 50000 against two lots at 26000 (52000) gives
                // 96.15.
                double dValue = Convert.ToDouble(((dProductOne / dProductTwo) * 100).ToString("#.00"));
                m_lstLotMixes.Add(new Tuple<double, int, int>(dValue, m_nLotQty1, m_nLotQty2));
            }
            // Picks the mix whose percentage is nearest 100. For example, closes 100 and 250 with
            // lot sizes 500 and 100 give 50000 and 25000 per lot. Mix (1,2) gives exactly 100.00
            // and is chosen. OrderBy keeps the original order on ties, so the earlier mix in the
            // list wins.
            var objBestMix = m_lstLotMixes.OrderBy(x => Math.Abs(x.Item1 - 100)).First();
            m_nContractsTradedOneValue = objBestMix.Item2;
            m_nContractsTradedTwoValue = objBestMix.Item3;
        }

        #endregion
    }
}
