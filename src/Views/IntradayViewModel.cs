/*
 * Builds the intraday pair charts for the two symbols held in Utility. It can show both prices
 * over the last seven days as two lines, or the price ratio or price spread with its rolling mean
 * and bands at one, two and three standard deviations. A draw clears the panes, then
 * CalculatePairData fetches prices under a progress dialog and calls CalculatePairDataForSD, which
 * aligns the two series, computes volatility, window coefficient, rolling mean and deviation, and
 * fills m_lstToolTipData. GetDataForPrice_Spread splits those rows into eight bar lists,
 * SetBuySellForLastSignal compares the latest ratio or spread with the second bands to set the buy
 * and sell texts, and GetOrderedList copies each list into a PriceSeries for one eight-line pane.
 * _IsSpreadChart must be set before a draw, since the calculation and the drawing both branch on
 * it, and every step shares the field lists that are cleared at the start of each load.
 */
using Abt.Controls.SciChart;
using Abt.Controls.SciChart.Visuals;
using PairTradeAnalyser.Common;
using PairTradeAnalyser.Library;
using PairTradeAnalyser.Models;
using PairTradeAnalyser.PTAService;
using PairTradeAnalyser.Support;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Net;
using System.ServiceModel;
using System.Windows;
using System.Windows.Input;

namespace PairTradeAnalyser.Views
{
    /// <summary>
    /// View model for the intraday view: exposes commands and bindable properties, raises change
    /// notices through OnPropertyChanged from BaseViewModel, and replaces the contents of
    /// ChartPaneViewModels on each draw.
    /// </summary>
    public class IntradayViewModel : BaseViewModel
    {
        /// <summary>
        /// One service client serves every price fetch here: the normalised chart, each pass of
        /// CalculatePairData and CalculatePairDataForSD all call GetSymbolTodayData on it with the
        /// session in Utility.m_strSession.
        /// </summary>
        Service1Client m_TransactionController = new Service1Client();
        private IndexRange _xAxisVisibleRange;
        private readonly ICommand _closePaneCommand;
        private bool _isPanEnabled;
        private bool _isZoomEnabled;
        private string _verticalChartGroupId;
        /// <summary>
        /// Replaced by a new DefaultViewportManager on each draw and handed to the new pane;
        /// ZoomExtends works on whichever manager was set last.
        /// </summary>
        private IViewportManager _viewportManager;
        /// <summary>
        /// Chooses spread (true) or price ratio (false) in CalculatePairData,
        /// CalculatePairDataForSD and DrawCharts alike; SpreadLevelsClicked and
        /// PriceRatioLevelsClicked set it before drawing, while DrawChartsCommand draws with
        /// whatever value the last of these left.
        /// </summary>
        private bool _IsSpreadChart = false;
        /// <summary>
        /// The suggestion of the last level chart, read by Intraday for a virtual trade: 1 = buy
        /// symbol one and sell symbol two, 2 = the reverse, 0 = none.
        /// </summary>
        internal int m_nLastRecommendation;

        /// <summary>
        /// Wires each command to its handler; pan and zoom both start off and stay off until a draw
        /// completes with SetZoomMode or a mode command runs.
        /// </summary>
        public IntradayViewModel()
        {
            this.ZoomModeCommand = new ActionCommand(SetZoomMode);
            this.PanModeCommand = new ActionCommand(SetPanMode);
            this.ZoomExtentsCommand = new ActionCommand(ZoomExtends);
            this.DrawChartsCommand = new ActionCommand(DrawCharts);
            this.NormalisedChartClickedCommand = new ActionCommand(DrawNormalisedChart);
            this.SpreadLevelsClickedCommand = new ActionCommand(SpreadLevelsClicked);
            this.PriceRatioLevelsClickedCommand = new ActionCommand(PriceRatioLevelsClicked);
        }

        #region Properties Definition
        /// <summary>
        /// Holds text such as "Buy : " followed by a symbol ID, set by SetBuySellForLastSignal and
        /// emptied by ClearCharts; only the property setter raises a change notice, a write to the
        /// public field does not.
        /// </summary>
        public string _BuySymbol = string.Empty;
        public string BuySymbol
        {
            get { return _BuySymbol; }
            set { 
                _BuySymbol = value; 
                OnPropertyChanged("BuySymbol");
            }
        }
        /// <summary>
        /// Counterpart of BuySymbol for the sell side, set and emptied by the same methods.
        /// </summary>
        public string _SellSymbol = string.Empty;
        public string SellSymbol
        {
            get { return _SellSymbol; }
            set
            {
                _SellSymbol = value;
                OnPropertyChanged("SellSymbol");
            }
        }
        /// <summary>
        /// Returns a new list of the same three entries on every read.
        /// </summary>
        public IEnumerable<string> ChartCombo
        {
            get
            {
                return GetChartComboElements();
            }
        }
        public List<string> GetChartComboElements()
        {
            return new List<string>() { "--Select--", "Price Ratios with Levels", "Price Spreads with Levels" };
        }
        string _ChartComboSelected;
        public string ChartComboSelected
        {
            get { return _ChartComboSelected;}
            set { _ChartComboSelected = value;}
        }

        public ICommand ZoomModeCommand { get; private set; }

        public ICommand PanModeCommand { get; private set; }

        public ICommand ZoomExtentsCommand { get; private set; }
        public ICommand DrawChartsCommand { get; private set; }
        public ICommand NormalisedChartClickedCommand { get; private set; }
        public ICommand SpreadLevelsClickedCommand { set; get; }
        public ICommand PriceRatioLevelsClickedCommand { set; get; }

        #endregion

        #region View Model Properties
        /// <summary>
        /// Each draw writes the backing field directly, so a new group ID set there raises no
        /// change notice; this setter notifies only when the value actually changes.
        /// </summary>
        public string VerticalChartGroupId
        {
            get { return _verticalChartGroupId; }
            set
            {
                if (_verticalChartGroupId == value) return;
                _verticalChartGroupId = value;
                this.OnPropertyChanged("VerticalChartGroupId");
            }
        }

        /// <summary>
        /// Uses object.Equals, so a range equal to the current one by IndexRange's own Equals, or
        /// null replacing null, raises no notice.
        /// </summary>
        public IndexRange XVisibleRange
        {
            get { return _xAxisVisibleRange; }
            set
            {
                if (Equals(_xAxisVisibleRange, value)) return;
                _xAxisVisibleRange = value;
                this.OnPropertyChanged("XVisibleRange");
            }
        }

        /// <summary>
        /// Each draw adds one pane to this instance and ClearCharts empties the same instance, so
        /// bindings to the collection stay attached; the setter swaps the instance and notifies
        /// only when a different one is given.
        /// </summary>
        private ObservableCollection<BaseChartPaneViewModel_ID> _chartPaneViewModels = new ObservableCollection<BaseChartPaneViewModel_ID>();
        public ObservableCollection<BaseChartPaneViewModel_ID> ChartPaneViewModels
        {
            get
            {
                return _chartPaneViewModels;
            }
            set
            {
                if (_chartPaneViewModels == value) return;
                _chartPaneViewModels = value;
                this.OnPropertyChanged("ChartPaneViewModels");
            }
        }


        /// <summary>
        /// Notifies on every set, even when the value is unchanged.
        /// </summary>
        public bool IsPanEnabled
        {
            get { return _isPanEnabled; }
            set
            {
                _isPanEnabled = value;
                this.OnPropertyChanged("IsPanEnabled");
            }
        }

        public bool IsZoomEnabled
        {
            get { return _isZoomEnabled; }
            set
            {
                _isZoomEnabled = value;
                this.OnPropertyChanged("IsZoomEnabled");
            }
        }

        /// <summary>
        /// Pan and zoom are always set together here and in SetZoomMode, so the two flags stay
        /// opposite once either mode is chosen.
        /// </summary>
        private void SetPanMode()
        {
            this.IsPanEnabled = true;
            this.IsZoomEnabled = false;
        }

        private void SetZoomMode()
        {
            this.IsPanEnabled = false;
            this.IsZoomEnabled = true;
        }

        #endregion
        
        #region Non View
        /// <summary>
        /// One row per time found in both symbols' volatility lists; built oldest first, then
        /// reversed so index 0 is the newest, and each row later gets the rolling mean and
        /// deviation of its ratio and spread.
        /// </summary>
        List<BackTestData> m_lstBTD = new List<BackTestData>();       
        /// <summary>
        /// Bars for the lines of a level chart, with only DateTime and Close set. The six band
        /// lists serve both the ratio and the spread chart; GetDataForPrice_Spread appends to them,
        /// so they hold a single draw only because ClearChartLevelData runs before each load.
        /// </summary>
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

        /// <summary>
        /// Raw prices keyed by symbol ID: m_dictSymbols for each fetch pass in CalculatePairData,
        /// m_dictSymbolsForSD for CalculatePairDataForSD, and m_dictSymbolsForVT filled only when
        /// the fetch start date is yesterday.
        /// </summary>
        Dictionary<string, ObservableCollection<Symbol>> m_dictSymbols = new Dictionary<string, ObservableCollection<Symbol>>();
        Dictionary<string, ObservableCollection<Symbol>> m_dictSymbolsForSD = new Dictionary<string, ObservableCollection<Symbol>>();
        Dictionary<string, ObservableCollection<Symbol>> m_dictSymbolsForVT = new Dictionary<string, ObservableCollection<Symbol>>();

        /// <summary>
        /// Rows of closes, mean and bands per time, written by CalculatePairDataForSD and read by
        /// GetDataForPrice_Spread; m_lstToolTipSpread is cleared together with them.
        /// </summary>
        List<ChartData> m_lstToolTipData = new List<ChartData>();
        List<ChartData> m_lstToolTipSpread = new List<ChartData>();

        #endregion

        /// <summary>
        /// Clears panes and buy/sell texts, switches to spread mode and redraws; the flag must
        /// change before DrawCharts because the load itself computes spread or ratio bands
        /// according to it.
        /// </summary>
        public void SpreadLevelsClicked()
        {
            ClearCharts();
            _IsSpreadChart = true;
            DrawCharts();
        }

        /// <summary>
        /// Same sequence as SpreadLevelsClicked, but selects price ratio mode before drawing.
        /// </summary>
        public void PriceRatioLevelsClicked()
        {
            ClearCharts();
            _IsSpreadChart = false;
            DrawCharts();
        }

        /// <summary>
        /// Removes the first item once per original count, emptying the collection with one remove
        /// notice per pane; the count is read beforehand because it shrinks as items go.
        /// </summary>
        public void ClearCharts()
        {
            int nCount = _chartPaneViewModels.Count;
            for(int i = 0;i < nCount;i++)
            {
                _chartPaneViewModels.RemoveAt(0);
            }
            BuySymbol = "";
            SellSymbol = "";
        }
        /// <summary>
        /// Returns null for null or empty input, otherwise a new series with one bar per symbol in
        /// ascending SymbolDate order, copying open, high, low, close and volume. Callers pass
        /// lists whose SymbolDate already includes hour and minute, so bars within a day sort by
        /// time too.
        /// </summary>
        private PriceSeries GeneratePriceSeries(ObservableCollection<Symbol> lstSymbols)
        {
            if (lstSymbols == null || lstSymbols.Count < 1)
                return null;         

            var ps = new PriceSeries();

            var ordered = from s in lstSymbols orderby s.SymbolDate select s;
            foreach(Symbol sy in ordered)
            {                
                var security = new PriceBar
                {
                    DateTime = sy.SymbolDate,
                    Open = sy.Open,
                    High = sy.High,
                    Low = sy.Low,
                    Close = sy.Close,
                    Volume = sy.Volume 
                };
                
                ps.Add(security);
            }
            return ps;
        }

        /// <summary>
        /// Draws both symbols over the last seven days as two lines in one pane; if either fetch
        /// gives null or no rows it returns after clearing, leaving no pane.
        /// </summary>
        private void DrawNormalisedChart()
        {
            ClearCharts();

            // A new group ID and viewport manager for this draw; the pane added below receives
            // this manager.
            _verticalChartGroupId = Guid.NewGuid().ToString();
            _viewportManager = new DefaultViewportManager();

            var deleteCommand = new ActionCommand<IChildPane>((pane) => { ChartPaneViewModels.Remove((BaseChartPaneViewModel_ID)pane); });

            DateTime dtStartDate = DateTime.Now.AddDays(-7);
            DateTime dtToday = DateTime.Now;

            // Both fetches cover seven days back to the current moment for the symbol IDs held in
            // Utility.
            ObservableCollection<Symbol> lstSymbolOne = m_TransactionController.GetSymbolTodayData(Utility._SymbolOneID, dtStartDate, dtToday, Utility.m_strSession);

            ObservableCollection<Symbol> lstSymbolTwo = m_TransactionController.GetSymbolTodayData(Utility._SymbolTwoID, dtStartDate, dtToday, Utility.m_strSession);

            if (lstSymbolOne == null || lstSymbolOne.Count < 1 || lstSymbolTwo == null || lstSymbolTwo.Count < 1)
                return;

            ObservableCollection<Symbol> lstOneFirst = new ObservableCollection<Symbol>();
            ObservableCollection<Symbol> lstTwoFirst = new ObservableCollection<Symbol>();

            // When counts differ, the shorter list is cut to rows whose date appears in the longer
            // one, taken date by date in the longer list's order, and the longer list is kept
            // whole. Example: symbol one with 300 rows over 3 days and symbol two with 400 rows
            // over 4 days keeps all 400 of symbol two and the rows of symbol one on those 4 days.
            if (lstSymbolOne.Count() < lstSymbolTwo.Count())
            {
                foreach (DateTime dt in lstSymbolTwo.Select(t => t.SymbolDate).Distinct())
                {
                    var v = lstSymbolOne.Where(t => t.SymbolDate == dt);
                    if (v != null)
                    {
                        Utility.AddRange(lstOneFirst, v);
                    }
                }
                Utility.AddRange(lstTwoFirst, lstSymbolTwo);
            }
            else if (lstSymbolTwo.Count() < lstSymbolOne.Count())
            {
                foreach (DateTime dt in lstSymbolOne.Select(t => t.SymbolDate).Distinct())
                {
                    var v = lstSymbolTwo.Where(t => t.SymbolDate == dt);
                    if (v != null)
                    {
                        Utility.AddRange(lstTwoFirst, v);
                    }
                }

                Utility.AddRange(lstOneFirst, lstSymbolOne);
            }
            else
            {
                Utility.AddRange(lstOneFirst, lstSymbolOne);
                Utility.AddRange(lstTwoFirst, lstSymbolTwo);
            }

            // Adds each bar's hour and minute to its date so every point has a full time stamp;
            // this changes the Symbol objects themselves, so it must run once per fetched list.
            foreach (Symbol sy in lstOneFirst) { sy.SymbolDate = sy.SymbolDate.AddHours(sy.THour).AddMinutes(sy.TMinute); }
            foreach (Symbol sy in lstTwoFirst) { sy.SymbolDate = sy.SymbolDate.AddHours(sy.THour).AddMinutes(sy.TMinute); }

            var ps1 = GeneratePriceSeries(lstOneFirst);
            var ps2 = GeneratePriceSeries(lstTwoFirst);

            // The only pane of this chart, marked as the first pane and sharing the new viewport
            // manager that ZoomExtends uses.
            _chartPaneViewModels.Add(new PricePaneViewModel_TwoLines_ID(this, ps1, ps2, Utility._SymbolOneID, Utility._SymbolTwoID)
            {
                Title = "",
                IsFirstChartPane = true,
                ViewportManager = _viewportManager
            });
        }


        /// <summary>
        /// Order matters: CalculatePairData fills m_lstToolTipData, GetDataForPrice_Spread splits
        /// it into the bar lists, SetBuySellForLastSignal reads those lists, and only then are they
        /// copied into series. If any of the eight lists is empty, as after a cancelled or failed
        /// load, no pane is added.
        /// </summary>
        private void DrawCharts()
        {            
            _verticalChartGroupId = Guid.NewGuid().ToString();
            _viewportManager = new DefaultViewportManager();

            var deleteCommand = new ActionCommand<IChildPane>((pane) => { ChartPaneViewModels.Remove((BaseChartPaneViewModel_ID)pane); });
        
            var ps1 = new PriceSeries();
            var ps2 = new PriceSeries();
            var ps3 = new PriceSeries();
            var ps4 = new PriceSeries();
            var ps5 = new PriceSeries();
            var ps6 = new PriceSeries();
            var ps7 = new PriceSeries();
            var ps8 = new PriceSeries();
            try
            {
                CalculatePairData();

                if (_IsSpreadChart == true)
                {
                    // false picks the spread fields of the tooltip rows; the branch below passes
                    // true to pick the price ratio fields of the same rows.
                    GetDataForPrice_Spread(false);
                    SetBuySellForLastSignal(false);

                    ps1 = GetOrderedList(ref m_Spread_PriceSeries);                           //Calculated Spread
                    ps2 = GetOrderedList(ref m_SpreadMean_PriceSeries);                       //SpreadMean
                    ps3 = GetOrderedList(ref m_U3_PriceSeries);                               //UpperBand 3
                    ps4 = GetOrderedList(ref m_U2_PriceSeries);                               //UpperBand 2
                    ps5 = GetOrderedList(ref m_U1_PriceSeries);                               //UpperBand 1
                    ps6 = GetOrderedList(ref m_L1_PriceSeries);                               //Lower Band 1
                    ps7 = GetOrderedList(ref m_L2_PriceSeries);                               //Lower Band 2
                    ps8 = GetOrderedList(ref m_L3_PriceSeries);                               //Lower Band 3

                    // Any empty line list ends the draw without a pane and without switching to
                    // zoom mode.
                    if (ps1 == null || ps1.Count() < 1 || ps2 == null || ps2.Count() < 1 || ps3 == null || ps3.Count() < 1 ||
                        ps4 == null || ps4.Count() < 1 || ps5 == null || ps5.Count() < 1 || ps6 == null || ps6.Count() < 1 ||
                        ps7 == null || ps7.Count() < 1 || ps8 == null || ps8.Count() < 1)
                        return;

                    // Legend names follow the same order as ps1 to ps8 are passed.
                    string strLegends = "Spread, Mean, Spread UB-3, Spread UB-2, Spread UB-1, Spread LB-1, Spread LB-2, Spread LB-3";
                    _chartPaneViewModels.Add(new PricePaneViewModel_EightLines_ID(this, ps1, ps2, ps3, ps4, ps5, ps6, ps7, ps8, strLegends)
                    {
                        Title = "",
                        IsFirstChartPane = true,
                        ViewportManager = _viewportManager
                    });
                }
                else
                {
                    GetDataForPrice_Spread(true);
                    SetBuySellForLastSignal(true);

                    ps1 = GetOrderedList(ref m_PriceRatio_PriceSeries);                       //Price PriceRatio
                    ps2 = GetOrderedList(ref m_PriceRatioMean_PriceSeries);                   //PriceRatioMean
                    ps3 = GetOrderedList(ref m_U3_PriceSeries);                               //UpperBand 3
                    ps4 = GetOrderedList(ref m_U2_PriceSeries);                               //UpperBand 2
                    ps5 = GetOrderedList(ref m_U1_PriceSeries);                               //UpperBand 1
                    ps6 = GetOrderedList(ref m_L1_PriceSeries);                               //Lower Band 1
                    ps7 = GetOrderedList(ref m_L2_PriceSeries);                               //Lower Band 2
                    ps8 = GetOrderedList(ref m_L3_PriceSeries);                               //Lower Band 3

                    if (ps1 == null || ps1.Count() < 1 || ps2 == null || ps2.Count() < 1 || ps3 == null || ps3.Count() < 1 ||
                        ps4 == null || ps4.Count() < 1 || ps5 == null || ps5.Count() < 1 || ps6 == null || ps6.Count() < 1 ||
                        ps7 == null || ps7.Count() < 1 || ps8 == null || ps8.Count() < 1)
                        return;

                    string strLegends = "Ratio, Mean,Ratio UB-3, Ratio UB-2, Ratio UB-1, Ratio LB-1, Ratio LB-2, Ratio LB-3";
                    _chartPaneViewModels.Add(new PricePaneViewModel_EightLines_ID(this, ps1, ps2, ps3, ps4, ps5, ps6, ps7, ps8, strLegends)
                    {
                        Title = "",
                        IsFirstChartPane = true,
                        ViewportManager = _viewportManager
                    });
                }
                // Reached only after a pane has been added; turns zoom on and pan off.
                SetZoomMode();
            }
            catch (WebException)
            {
                // A WebException, FaultException or TimeoutException raised while loading ends the
                // draw with a message instead of a pane; the last two show the same text.
                MessageBox.Show(Utility.NetworkErrorMessage(), "Intraday", MessageBoxButton.OK);
            }
            catch (FaultException)
            {
                MessageBox.Show(Utility.TimedOutErrorMessage(), "Intraday", MessageBoxButton.OK);
            }
            catch (TimeoutException)
            {
                MessageBox.Show(Utility.TimedOutErrorMessage(), "Intraday", MessageBoxButton.OK);
            }
        }

        /// <summary>
        /// Reads only the last element of each list: the loop walks every index but keeps the final
        /// values. It assumes U2 and L2 have at least as many bars as the ratio or spread list,
        /// which holds when GetDataForPrice_Spread filled them together. At or below L2 gives 1, at
        /// or above U2 gives 2, and 2 wins when both hold. Example: mean 1.00 and deviation 0.05
        /// give U2 1.10 and L2 0.90; a last ratio of 0.88 gives 1, so Buy shows symbol one and Sell
        /// symbol two.
        /// </summary>
        private void SetBuySellForLastSignal(bool bIsPriceRatio)
        {
            double dblU2 = 0;
            double dblSpread = 0; //Price Ratio or Spread
            double dblL2 = 0;

            // Reset first so an empty list returns with 0; when the result is 0 the buy and sell
            // texts are left as they were.
            m_nLastRecommendation = 0;
            int nCount = 0;
            if(bIsPriceRatio == true)
            {
                nCount = m_PriceRatio_PriceSeries.Count;
                if (nCount < 1)
                    return;

                for (int i = 0; i < nCount; i++)
                {
                    dblU2 = m_U2_PriceSeries.ElementAt(i).Close;
                    dblSpread = m_PriceRatio_PriceSeries.ElementAt(i).Close;
                    dblL2 = m_L2_PriceSeries.ElementAt(i).Close;
                }
            }
            else
            {
                nCount = m_Spread_PriceSeries.Count;
                if (nCount < 1)
                    return;

                for (int i = 0; i < nCount; i++)
                {
                    dblU2 = m_U2_PriceSeries.ElementAt(i).Close;
                    dblSpread = m_Spread_PriceSeries.ElementAt(i).Close;
                    dblL2 = m_L2_PriceSeries.ElementAt(i).Close;
                }
            }

            if (dblSpread <= dblL2)
                 m_nLastRecommendation = 1;

            if (dblSpread >= dblU2)
                m_nLastRecommendation = 2;

            if(m_nLastRecommendation == 1)
            {
                BuySymbol = "Buy : " + Utility._SymbolOneID;
                SellSymbol = "Sell : " + Utility._SymbolTwoID;
            }
            else if(m_nLastRecommendation == 2)
            {
                SellSymbol = "Sell : " + Utility._SymbolOneID;
                BuySymbol = "Buy : " + Utility._SymbolTwoID;
            }                
        }

        /// <summary>
        /// Appends to the bar lists rather than replacing them, so callers clear them first. Rows
        /// are taken in ascending SpreadDate order and rows whose U3 is exactly 0 are skipped. The
        /// argument picks whether the main line is PriceRatio with PriceRatioMean or Spread with
        /// SpreadMean; the six band lists are filled the same way either way.
        /// </summary>
        private void GetDataForPrice_Spread(bool IsPriceRatio)
        {            
            // With no rows, for example after a cancelled load, every list is left as it is.
            if (m_lstToolTipData == null || m_lstToolTipData.Count < 1) return;
            int nCount = 0;
           
            if (IsPriceRatio == false)
            {
                var pos = from st in m_lstToolTipData orderby st.SpreadDate select st;
                nCount = pos.Count();
                for (int i = 0; i < nCount; i++)
                {
                    if (pos.ElementAt(i).U3 != 0)
                    {
                        ChartData pss = pos.ElementAt(i);
                        m_Spread_PriceSeries.Add(new PriceBar { DateTime = pss.SpreadDate, Close = pss.Spread });//Calculated Spread
                        m_U3_PriceSeries.Add(new PriceBar { DateTime = pss.SpreadDate, Close = pss.U3 });
                        m_U2_PriceSeries.Add(new PriceBar { DateTime = pss.SpreadDate, Close = pss.U2 });
                        m_U1_PriceSeries.Add(new PriceBar { DateTime = pss.SpreadDate, Close = pss.U1 });
                        m_L1_PriceSeries.Add(new PriceBar { DateTime = pss.SpreadDate, Close = pss.L1 });
                        m_L2_PriceSeries.Add(new PriceBar { DateTime = pss.SpreadDate, Close = pss.L2 });
                        m_L3_PriceSeries.Add(new PriceBar { DateTime = pss.SpreadDate, Close = pss.L3 });
                        m_SpreadMean_PriceSeries.Add(new PriceBar { DateTime = pss.SpreadDate, Close = pss.Mean });
                    }
                }
            }
            else
            {
                var pos = from st in m_lstToolTipData orderby st.SpreadDate select st;
                nCount = pos.Count();
                for (int i = 0; i < nCount; i++)
                {
                    if (pos.ElementAt(i).U3 != 0)
                    {
                        ChartData pss = pos.ElementAt(i);
                
                        m_PriceRatio_PriceSeries.Add(new PriceBar { DateTime = pss.SpreadDate, Close = pss.PriceRatio });
                        m_U3_PriceSeries.Add(new PriceBar { DateTime = pss.SpreadDate, Close = pss.U3 });
                        m_U2_PriceSeries.Add(new PriceBar { DateTime = pss.SpreadDate, Close = pss.U2 });
                        m_U1_PriceSeries.Add(new PriceBar { DateTime = pss.SpreadDate, Close = pss.U1 });
                        m_L1_PriceSeries.Add(new PriceBar { DateTime = pss.SpreadDate, Close = pss.L1 });
                        m_L2_PriceSeries.Add(new PriceBar { DateTime = pss.SpreadDate, Close = pss.L2 });
                        m_L3_PriceSeries.Add(new PriceBar { DateTime = pss.SpreadDate, Close = pss.L3 });
                        m_PriceRatioMean_PriceSeries.Add(new PriceBar { DateTime = pss.SpreadDate, Close = pss.Mean });
                    }
                }
            }

            
        }

        /// <summary>
        /// Returns null when the list is null or empty; otherwise a new series holding the list's
        /// bars in the list's own order. The ref argument is not reassigned here.
        /// </summary>
        private PriceSeries GetOrderedList(ref List<PriceBar> lstData)
        {
            PriceSeries ps = new PriceSeries();
            if (lstData == null || lstData.Count < 1)
                return null;
            var st = from s in lstData orderby s.DateTime select s;
            if(st == null || st.Count() < 1)
                return null;
           
            ps.AddRange(lstData);
            return ps;
        }

        /// <summary>
        /// Clears earlier results, then, under a progress dialog with a cancel option, fetches both
        /// symbols from seven days back to now, pairs their bars by exact time stamp into ratio or
        /// spread rows, and calls CalculatePairDataForSD, which does its own fetch and produces the
        /// rows the chart draws. A cancel, or a return inside the callback, skips that call and
        /// leaves the level data empty.
        /// </summary>
        private void CalculatePairData() //Spread = Price of Symbol1 - Price of Symbol2 ;  Ratio = Price of Symbol1/Price of Symbol2
        {
            m_lstSpreadValues.Clear();
            m_lstRatioValues.Clear();
            m_dictSymbols.Clear();
            m_dictSymbolsForVT.Clear();
            // The level data of an earlier draw goes first, so a load that is cancelled or fails
            // before CalculatePairDataForSD leaves DrawCharts nothing old to append again.
            ClearChartLevelData();
            int nStdDevPeriodForID = Properties.Settings.Default.StdDevPeriodForID;          
            DateTime dtStartDate = DateTime.Now.AddDays(-7);
            DateTime dtToday = DateTime.Now;
            List<string> lstSelectedSymbols = new List<string>();
            lstSelectedSymbols.Add(Utility._SymbolOneID);
            lstSelectedSymbols.Add(Utility._SymbolTwoID);
            bool bIsCancelled = false;
            ProgressDialog.Execute(null, "Loading Data", (bw, we) =>
            {
                if (ProgressDialog.ReportWithCancellationCheck(bw, we, "Fetching Latest Prices"))
                {
                    bIsCancelled = true;
                    return;
                }
                // Makes eight passes; Dictionary.Add throws ArgumentException on a key that is
                // already present, so m_dictSymbols is cleared at the top of each pass.
                for (int i = 0; i <= 7; i++)
                {
                    m_dictSymbols.Clear();
                    ObservableCollection<Symbol> lstSymbolOne = m_TransactionController.GetSymbolTodayData(lstSelectedSymbols[0], dtStartDate, dtToday, Utility.m_strSession);
                    ObservableCollection<Symbol> lstSymbolTwo = m_TransactionController.GetSymbolTodayData(lstSelectedSymbols[1], dtStartDate, dtToday, Utility.m_strSession);
                   
                    // When either symbol has no rows, this pass is skipped and the loop continues.
                    if (lstSymbolOne != null && lstSymbolOne.Count >= 1 && lstSymbolTwo != null && lstSymbolTwo.Count >= 1)
                    {                        
                        m_dictSymbols.Add(lstSelectedSymbols[0], lstSymbolOne);
                        m_dictSymbols.Add(lstSelectedSymbols[1], lstSymbolTwo);

                        //For Volatility tab
                        if (dtStartDate.Date == (DateTime.Now.AddDays(-1)).Date)
                        {
                            // Filled only on a pass whose fetch start date falls on yesterday's
                            // date.
                            m_dictSymbolsForVT.Add(lstSelectedSymbols[0], lstSymbolOne);
                            m_dictSymbolsForVT.Add(lstSelectedSymbols[1], lstSymbolTwo);
                        }

                        // SingleOrDefault yields a default pair with a null Value when the key is
                        // missing; here the keys are the IDs just added.
                        var SymbolOne = m_dictSymbols.SingleOrDefault(so => so.Key == Utility._SymbolOneID);
                        var ordered1 = from o in SymbolOne.Value orderby o.SymbolDate descending select o;
                        if (ordered1 == null || ordered1.Count() < 1)
                            return;
                        // Time of day is added to each date before pairing, because the pairing
                        // below compares full time stamps; ordered1 is a deferred query and sees
                        // the new values when enumerated.
                        foreach (Symbol sy in SymbolOne.Value) { sy.SymbolDate = sy.SymbolDate.AddHours(sy.THour).AddMinutes(sy.TMinute); }
                        
                        var SymbolTwo = m_dictSymbols.SingleOrDefault(st => st.Key == Utility._SymbolTwoID);
                        // A missing second symbol clears the per-pass lists and leaves the
                        // callback, so no level data is computed.
                        if (SymbolTwo.Value == null)
                        {
                            m_lstSpreads.Clear();
                            m_lstPriceRatio.Clear();
                            return;
                        }

                        SymbolTwo = m_dictSymbols.SingleOrDefault( st => st.Key == Utility._SymbolTwoID);
                        var ordered2 = from o in SymbolTwo.Value orderby o.SymbolDate descending select o;
                        
                        if (ordered2 == null || ordered2.Count() < 1) return;

                        foreach (Symbol sy in SymbolTwo.Value) { sy.SymbolDate = sy.SymbolDate.AddHours(sy.THour).AddMinutes(sy.TMinute);}

                        double dblLastPriceRatio = 0;

                        // Ratio mode builds m_lstPriceRatio and spread mode builds m_lstSpreads,
                        // each newest first, and each is joined to its running total list after
                        // the pass.
                        if (_IsSpreadChart == false)
                        {
                            m_lstPriceRatio.Clear();
                            foreach (Symbol sy1 in ordered1)
                            {
                                DateTime dt = sy1.SymbolDate;
                                double dblClose = sy1.Close;
                                // Pairs on the exact time stamp; a bar of symbol one with no
                                // matching bar of symbol two is dropped.
                                var t1 = ordered2.FirstOrDefault(t => t.SymbolDate == dt);
                                if (t1 != null)
                                {
                                    ChartData cd = new ChartData();
                                    cd.SpreadDate = t1.SymbolDate;
                                    cd.PriceRatio = dblClose / t1.Close;

                                    double dblPriceRatio = dblClose / t1.Close;
                                    // A ratio of infinity (second close 0) or NaN (both closes 0)
                                    // is replaced by the last valid ratio of this pass, or by 0 if
                                    // there is none yet. Example: ratios 1.25 then 50/0 give 1.25
                                    // for both rows.
                                    if ((double.IsInfinity(dblPriceRatio) || double.IsNaN(dblPriceRatio)))
                                        cd.PriceRatio = dblLastPriceRatio;
                                    else
                                    {
                                        cd.PriceRatio = dblClose / t1.Close;
                                        dblLastPriceRatio = cd.PriceRatio;
                                    }
                                    m_lstPriceRatio.Add(cd);
                                }
                            }

                            // Concat with ToList builds a new list, so m_lstRatioValues grows by
                            // the rows of every pass.
                            m_lstRatioValues = m_lstRatioValues.Concat(m_lstPriceRatio).ToList();
                        }
                        else if (_IsSpreadChart == true)
                        {
                            m_lstSpreads.Clear();
                            
                            foreach (Symbol sy1 in ordered1)
                            {
                                // Bars of symbol one with a zero close are left out of the spread.
                                if (sy1.Close == 0) continue;
                                DateTime dt = sy1.SymbolDate;
                                double dblClose = sy1.Close;
                                var t1 = ordered2.FirstOrDefault(t => t.SymbolDate == dt);
                                if (t1 != null)
                                {
                                    ChartData cd = new ChartData();
                                    cd.SpreadDate = t1.SymbolDate;
                                    cd.THour = sy1.THour;
                                    cd.TMinute = sy1.TMinute;
                                    // Spread is close one minus close two; for example 105.5 -
                                    // 98.0 gives 7.5. Hour and minute are copied onto the row as
                                    // well.
                                    cd.SpreadValue = dblClose - t1.Close;
                                    m_lstSpreads.Add(cd);
                                }
                            }
                            m_lstSpreadValues = m_lstSpreadValues.Concat(m_lstSpreads).ToList();
                        }
                    }
                }

                CalculatePairDataForSD();// It will do the actual calculation.

            }, ProgressDialogSettings.WithSubLabelAndCancel);
        }

        /// <summary>
        /// Empties the ten bar lists, both row lists and the fetch dictionary for the deviation
        /// pass; it runs before each load and inside CalculatePairDataForSD so nothing from an
        /// earlier draw is appended again.
        /// </summary>
        private void ClearChartLevelData()
        {
            m_Spread_PriceSeries.Clear();
            m_U3_PriceSeries.Clear();
            m_U2_PriceSeries.Clear();
            m_U1_PriceSeries.Clear();
            m_L1_PriceSeries.Clear();
            m_L2_PriceSeries.Clear();
            m_L3_PriceSeries.Clear();
            m_SpreadMean_PriceSeries.Clear();
            m_PriceRatio_PriceSeries.Clear();
            m_PriceRatioMean_PriceSeries.Clear();
            m_lstToolTipData.Clear();
            m_lstToolTipSpread.Clear();
            m_dictSymbolsForSD.Clear();
        }

       
        /// <summary>
        /// Fetches both symbols from seven days back to today at midnight and aligns them. For each
        /// time found in both, it computes each symbol's exponentially weighted volatility, a
        /// coefficient over a window of closes, the ratio and spread, and their rolling mean and
        /// deviation over StdDevPeriodForID rows. It then writes one row of mean and bands per time
        /// into m_lstToolTipData for the mode in _IsSpreadChart. It returns early, leaving that
        /// list empty, when the period setting is below 1 or a symbol has no data.
        /// </summary>
        private void CalculatePairDataForSD()
        {
            try
            {
                ClearChartLevelData();
                List<string> lstSelectedSymbols = new List<string>();
               
                lstSelectedSymbols.Add(Utility._SymbolOneID);
                lstSelectedSymbols.Add(Utility._SymbolTwoID);

                var nStdDevPeriodForID = Properties.Settings.Default.StdDevPeriodForID;
                var nDataRequiredForStudy = Properties.Settings.Default.DataToAnalise;


                if (nStdDevPeriodForID < 1) return;
                DateTime dtStartDate = DateTime.Now.AddDays(-7);
                // The end is midnight today, while the start keeps the current time of day seven
                // days back.
                DateTime dtToday = DateTime.Now.Date;
                foreach (string strSymbol in lstSelectedSymbols)
                {
                    ObservableCollection<Symbol> lstClose = new ObservableCollection<Symbol>();//Variable has both Close and SymbolDate
                    // IDs are trimmed for the fetch and for the key, but the lookups below use the
                    // untrimmed IDs, so an ID with surrounding spaces is not found and the method
                    // returns. If both IDs trim to the same text, the second Add throws
                    // ArgumentException, which none of the catch blocks below handle.
                    ObservableCollection<Symbol> tempClose = m_TransactionController.GetSymbolTodayData(strSymbol.Trim(), dtStartDate, dtToday, Utility.m_strSession);
                    if (tempClose != null && tempClose.Count > 0)
                    {
                        lstClose = tempClose;
                    }

                    if (lstClose.Count > 0)
                    {
                        m_dictSymbolsForSD.Add(strSymbol.Trim(), lstClose);
                    }
                }

                #region New Calculation Od Ratio/Spread
                // Both symbols must be present; a missing key gives a default pair with a null
                // Value and ends the method.
                if (m_dictSymbolsForSD.Count < 1) return;

                var SymbolOne = m_dictSymbolsForSD.SingleOrDefault(so => so.Key == Utility._SymbolOneID);
                if (SymbolOne.Value == null) return;
                // Sorted newest first, by date and then by time of day (SymbolDate holds only the
                // date here). The loops below rely on index s+1 being the older bar.
                var ordered1 = from o in SymbolOne.Value orderby o.SymbolDate descending, o.THour descending, o.TMinute descending select o;
                if (ordered1 == null) return;

                var SymbolTwo = m_dictSymbolsForSD.SingleOrDefault(st => st.Key == Utility._SymbolTwoID);
                if (SymbolTwo.Value == null) return;

                var ordered2 = from o in SymbolTwo.Value orderby o.SymbolDate descending, o.THour descending, o.TMinute descending select o;
                if (ordered2 == null) return;

                ObservableCollection<Symbol> lstOneFirst = new ObservableCollection<Symbol>();
                ObservableCollection<Symbol> lstTwoFirst = new ObservableCollection<Symbol>();

                // Same alignment as in DrawNormalisedChart, but the dates still hold only the day
                // here, so the shorter list keeps every bar on any day the longer list has; both
                // lists stay newest first.
                if (ordered1.Count() < ordered2.Count())
                {
                    foreach (DateTime dt in ordered2.Select(t => t.SymbolDate).Distinct())
                    {
                        var v = ordered1.Where(t => t.SymbolDate == dt);
                        if (v != null)
                        {
                            Utility.AddRange(lstOneFirst, v);
                        }
                    }
                    Utility.AddRange(lstTwoFirst, ordered2);
                }
                else if (ordered2.Count() < ordered1.Count())
                {
                    foreach (DateTime dt in ordered1.Select(t => t.SymbolDate).Distinct())
                    {
                        var v = ordered2.Where(t => t.SymbolDate == dt);
                        if (v != null)
                        {
                            Utility.AddRange(lstTwoFirst, v);
                        }
                    }

                    Utility.AddRange(lstOneFirst, ordered1);
                }
                else
                {
                    Utility.AddRange(lstOneFirst, ordered1);
                    Utility.AddRange(lstTwoFirst, ordered2);
                }
                // Time of day is added only after the day-based alignment, so the pairing of
                // volatility rows below matches on full time stamps; these are the same Symbol
                // objects held in m_dictSymbolsForSD.
                foreach (Symbol sy in lstOneFirst) { sy.SymbolDate = sy.SymbolDate.AddHours(sy.THour).AddMinutes(sy.TMinute); }

                SymbolTwo = m_dictSymbolsForSD.SingleOrDefault( st => st.Key == Utility._SymbolTwoID);
                if (SymbolTwo.Value == null)
                {
                    m_lstSpreads.Clear();
                    m_lstPriceRatio.Clear();
                    return;
                }
                foreach(Symbol sy in lstTwoFirst) { sy.SymbolDate = sy.SymbolDate.AddHours(sy.THour).AddMinutes(sy.TMinute);}

                m_lstBTD.Clear();

                // New collections over the aligned lists; the Symbol objects inside are shared,
                // not copied.
                ObservableCollection<Symbol> lstOne = new ObservableCollection<Symbol>(lstOneFirst);
                ObservableCollection<Symbol> lstTwo = new ObservableCollection<Symbol>(lstTwoFirst);

                List<SymbolDataForBackTest> lstSDBT1 = new List<SymbolDataForBackTest>();
                List<SymbolDataForBackTest> lstSDBT2 = new List<SymbolDataForBackTest>();

                if (lstOne == null || lstTwo == null)
                {
                    MessageBox.Show("No data found, Please contact PTA Co-ordinator", "Intraday", MessageBoxButton.OK);
                    return;
                }
                // With fewer than two bars the loop does not run and no volatility rows result.
                int nCount = lstOne.Count;                   

                double dLogValue = 0d;
                double hav = 0d;
                // Walks from the second oldest bar to the newest, where s+1 is the bar just before
                // s. Each step takes the log return r = ln(close now / close before), updates hav
                // = sqrt(0.94·hav² + 0.06·r²) starting from 0, and annualises with sqrt(365).
                // Example: closes 100 then 101 give r ≈ 0.00995, hav ≈ 0.00244 and HAV ≈ 0.0466.
                // Rows come out oldest first, and the oldest bar gets no row.
                for (int s = nCount - 2; s >= 0; s--)
                {
                    Symbol SD1 = lstOne.ElementAt(s);
                    Symbol SD2 = lstOne.ElementAt(s + 1);
                    SymbolDataForBackTest SD = new SymbolDataForBackTest();
                    SD.TransactionDate = SD1.SymbolDate;
                    SD.Close = SD1.Close;
                    dLogValue = Math.Log(SD1.Close / SD2.Close); //Logarithmic
                    hav = Math.Sqrt(0.94 * Math.Pow(hav, 2) + 0.06 * Math.Pow(dLogValue, 2)); // half-life average volatility
                    SD.HAV = hav * Math.Sqrt(365);
                    lstSDBT1.Add(SD);
                }

                nCount = lstTwo.Count;

                dLogValue = 0d;
                hav = 0d;
                // Same computation for symbol two, with hav restarting from 0.
                for (int s = nCount - 2; s >= 0; s--)
                {
                    Symbol SD1 = lstTwo.ElementAt(s);
                    Symbol SD2 = lstTwo.ElementAt(s + 1);
                    SymbolDataForBackTest SD = new SymbolDataForBackTest();
                    SD.TransactionDate = SD1.SymbolDate;
                    SD.Close = SD1.Close;
                    dLogValue = Math.Log(SD1.Close / SD2.Close); //Logarithmic
                    hav = Math.Sqrt(0.94 * Math.Pow(hav, 2) + 0.06 * Math.Pow(dLogValue, 2)); // half-life average volatility
                    SD.HAV = hav * Math.Sqrt(365);
                    lstSDBT2.Add(SD);
                }

                // nCount is symbol one's row count; after Reverse both lists are newest first, so
                // larger indexes are older rows.
                nCount = lstSDBT1.Count;
                lstSDBT1.Reverse();
                lstSDBT2.Reverse();

                // Goes from symbol one's oldest row to its newest, pairing each with the first row
                // of symbol two at the same time and dropping rows with no match; rows are added
                // in that order, so m_lstBTD is oldest first until the Reverse below.
                for(int i = nCount -1;i >= 0; i--)
                {
                    SymbolDataForBackTest cd = lstSDBT1.ElementAt(i);
                    DateTime dtCur = cd.TransactionDate;
                    var c2 = (from b in lstSDBT2 where b.TransactionDate == dtCur select b).FirstOrDefault();
                    if (c2 != null)
                    {
                        int nMax = lstSDBT1.Count;
                        // The window is the period, or fewer rows near the old end: with 100 rows,
                        // period 20 and i = 90, only 10 rows remain from i onward, so 10 closes
                        // are taken. Skip(i) starts at the current row and runs toward older rows.
                        int nTakeMax = nMax - i < nStdDevPeriodForID ? nMax - i : nStdDevPeriodForID;
                        double[] dblCloseOne = lstSDBT1.Skip(i).Take(nTakeMax).Select(o => o.Close).ToArray();
                        // The second array starts at the matched row of lstSDBT2, so both windows
                        // start at the same time.
                        double[] dblCloseTwo = lstSDBT2.Skip(lstSDBT2.IndexOf(c2)).Take(nTakeMax).Select(o => o.Close).ToArray();
                        // The value from CalculatorEx.ComputeCoeff over the two windows is stored
                        // as the row's Correlation.
                        double dblCorr = CalculatorEx.ComputeCoeff(dblCloseOne, dblCloseTwo);
                        BackTestData btd = new BackTestData();

                        //Calculation of Percentage difference between the two volatilities. (High or low)
                        btd.TransactionDate = dtCur;
                        btd.LTPOne = cd.Close;
                        btd.LTPTwo = c2.Close;
                        btd.Correlation = dblCorr;
                        double dblHAV1 = cd.HAV;
                        double dblHAV2 = c2.HAV;
                        // Relative difference of symbol two's volatility against symbol one's:
                        // HAV1 0.20 and HAV2 0.25 give 0.25. A zero HAV1 yields infinity or NaN
                        // under double division.
                        btd.DiffinHAV = (dblHAV2 - dblHAV1) / dblHAV1;
                        
                        // Spread and ratio come from the two closes at this time; a ratio of 0/0
                        // becomes 0, while x/0 stays infinity.
                        btd.CurrentSpread = cd.Close - c2.Close;
                        btd.CurrentRatio = cd.Close / c2.Close;
                        if (double.IsNaN(btd.CurrentRatio))
                            btd.CurrentRatio = 0;
                        m_lstBTD.Add(btd);
                    }
                }
                // Now newest first, which the rolling windows below depend on.
                m_lstBTD.Reverse();

                // For every row except the oldest, takes that row plus older rows up to the
                // period: with period 20, j = Count-5 takes 5 rows. The oldest row keeps whatever
                // mean and deviation values it already had. The deviation comes from CalculatorEx
                // and the mean is a plain average.
                for (int j = m_lstBTD.Count - 2; j >= 0; j--)
                {
                    double[] dblRatios = m_lstBTD.Skip(j).Take(nStdDevPeriodForID).Select(b => b.CurrentRatio).ToArray();
                    m_lstBTD.ElementAt(j).PriceRatioSTD = CalculatorEx.StandardDeviation(dblRatios);
                    m_lstBTD.ElementAt(j).PriceRatioMean = dblRatios.Average();
                    double[] dblSpreads = m_lstBTD.Skip(j).Take(nStdDevPeriodForID).Select(b => b.CurrentSpread).ToArray();
                    m_lstBTD.ElementAt(j).SpreadSTD = CalculatorEx.StandardDeviation(dblSpreads);
                    m_lstBTD.ElementAt(j).SpreadMean = dblSpreads.Average();
                }

                ClearChartLevelData(); //Charts shows only Std. Dev Data. Previous data is now becoming useless.
                foreach (BackTestData btd in m_lstBTD)
                {                                                       
                    // Ratio mode writes ratio bands and PriceRatio; spread mode writes spread
                    // bands and Spread. Bands are the mean plus or minus 1, 2 and 3 deviations:
                    // mean 1.02 with deviation 0.01 gives U3 1.05, U2 1.04, U1 1.03, L1 1.01, L2
                    // 1.00 and L3 0.99. Rows follow m_lstBTD order, newest first, and
                    // GetDataForPrice_Spread sorts them again.
                    if (_IsSpreadChart == false)
                    {
                        m_lstToolTipData.Add(new ChartData
                        {
                            S1Close = btd.LTPOne,
                            S2Close = btd.LTPTwo,
                            SpreadDate = btd.TransactionDate,
                            U3 = btd.PriceRatioMean + 3 * btd.PriceRatioSTD,
                            U2 = btd.PriceRatioMean + 2 * btd.PriceRatioSTD,
                            U1 = btd.PriceRatioMean + 1 * btd.PriceRatioSTD,
                            PriceRatio = btd.CurrentRatio,// Price Ratio chart drawing      
                            Mean = btd.PriceRatioMean,
                            L1 = btd.PriceRatioMean - 1 * btd.PriceRatioSTD,
                            L2 = btd.PriceRatioMean - 2 * btd.PriceRatioSTD,
                            L3 = btd.PriceRatioMean - 3 * btd.PriceRatioSTD
                        });
                    }
                    else
                    {
                        m_lstToolTipData.Add(new ChartData 
                        {
                            S1Close = btd.LTPOne,
                            S2Close = btd.LTPTwo, 
                            SpreadDate = btd.TransactionDate,
                            U3 = btd.SpreadMean + 3 * btd.SpreadSTD,
                            U2 = btd.SpreadMean + 2 * btd.SpreadSTD,
                            U1 = btd.SpreadMean + 1 * btd.SpreadSTD,
                            Spread = btd.CurrentSpread, // Spread Chart drawing
                            Mean = btd.SpreadMean,
                            L1 = btd.SpreadMean - 1 * btd.SpreadSTD,
                            L2 = btd.SpreadMean - 2 * btd.SpreadSTD,
                            L3 = btd.SpreadMean - 3 * btd.SpreadSTD
                        });
                    }
                }
                #endregion
            }
            catch(WebException)
            {
                // A WebException, FaultException or TimeoutException from a fetch ends the
                // calculation with a message; the level rows then stay as cleared, so DrawCharts
                // adds no pane.
                MessageBox.Show(Utility.NetworkErrorMessage(), "Intraday", MessageBoxButton.OK);
            }
            catch (FaultException)
            {
                MessageBox.Show(Utility.TimedOutErrorMessage(), "Intraday", MessageBoxButton.OK);
            }
            catch (TimeoutException)
            {
                MessageBox.Show(Utility.TimedOutErrorMessage(), "Intraday", MessageBoxButton.OK);
            }            

        }
               
        /// <summary>
        /// This needs a viewport manager, which is set only by a draw. Before the first draw the
        /// field is null and nothing is zoomed.
        /// </summary>
        private void ZoomExtends()
        {
            this._viewportManager?.AnimateZoomExtents(TimeSpan.FromMilliseconds(500));
        }
        /// <summary>
        /// Rows of one pass of CalculatePairData, newest first, cleared at the start of each pass
        /// in their own mode.
        /// </summary>
        List<ChartData> m_lstSpreads = new List<ChartData>();
        List<ChartData> m_lstPriceRatio = new List<ChartData>();

        /// <summary>
        /// Running totals over all passes of CalculatePairData; reset when it starts, then each
        /// pass appends its rows.
        /// </summary>
        List<ChartData> m_lstSpreadValues = new List<ChartData>();
        List<ChartData> m_lstRatioValues = new List<ChartData>();
    }
}
