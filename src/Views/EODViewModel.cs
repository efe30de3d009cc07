/*
 * Builds the stack of end-of-day chart panes for a pair of symbols: one top pane picked by
 * FirstComboSelected and one bottom pane picked by SecondComboSelected. Price bars come from the
 * service client as two years of daily data ending today. Ratios, spreads, their level bands and
 * z-scores come from static lists on Utility. The top pane's first and last dates are stored in
 * fields, and AdjustPriceSeriesData trims every bottom series to that range, so the top pane must
 * be built first. SelectionChanged clears the panes and redraws, and service errors are caught and
 * reported in a message box.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.Windows;
using System.Windows.Input;

using Abt.Controls.SciChart;
using Abt.Controls.SciChart.Visuals;

using PairTradeAnalyser.Common;
using PairTradeAnalyser.Library;
using PairTradeAnalyser.Models;
using PairTradeAnalyser.PTAService;

#endregion

namespace PairTradeAnalyser.Views
{
    /// <summary>
    /// Chart-screen view model that the view binds to through commands, the two option lists, the
    /// selected options, and the observable collection of pane view models.
    /// </summary>
    public class EODViewModel : BaseViewModel
    {
        #region Fields

        private IndexRange _xAxisVisibleRange;
        private readonly ICommand _closePaneCommand;
        private bool _isPanEnabled;
        private bool _isZoomEnabled;
        private String _verticalChartGroupId;
        private IViewportManager _viewportManager;
        private int m_nTopSeriesCount;
        private int m_nBottomSeriesCount;
        /// <summary>
        /// One service client, created with the view model and used for every symbol fetch; its
        /// calls block until the service answers or throws.
        /// </summary>
        PTAService.Service1Client m_TransactionController = new PTAService.Service1Client();
        /// <summary>
        /// Panes shown top to bottom in insertion order. DrawCharts appends to it, ClearCharts
        /// empties it, and each bottom pane's close command removes a single entry.
        /// </summary>
        ObservableCollection<BaseChartPaneViewModel> _chartPaneViewModels = new ObservableCollection<BaseChartPaneViewModel>();
        /// <summary>
        /// Date range of the current top pane, together with the next field; both stay null until a
        /// top pane has been built, and AdjustPriceSeriesData trims the bottom series to this
        /// range.
        /// </summary>
        DateTime? _TopChartStartDate;
        DateTime? _TopChartLastDate;
        /// <summary>
        /// These defaults match case labels in DrawCharts, so a draw before any user selection
        /// yields a normalized-prices pane over a correlations pane.
        /// </summary>
        String _FirstComboSelected = "Normalized Prices";
        String _SecondComboSelected = "Correlations";

        #endregion

        #region Constructor

        /// <summary>
        /// Binds each command to a private handler; nothing is fetched or drawn until DrawCharts or
        /// SelectionChanged runs.
        /// </summary>
        public EODViewModel()
        {
            ZoomModeCommand = new ActionCommand(SetZoomMode);
            PanModeCommand = new ActionCommand(SetPanMode);
            ZoomExtentsCommand = new ActionCommand(ZoomExtends);
            DrawChartsCommand = new ActionCommand(DrawCharts);
            SelectionChangedCommand = new ActionCommand(SelectionChanged);
            ClearChartsCommand = new ActionCommand(ClearCharts);
        }

        #endregion

        #region Helper Methods

        private void ZoomExtends()
        {
            // Nothing to zoom until the first draw has made the viewport manager.
            _viewportManager?.AnimateZoomExtents(TimeSpan.FromMilliseconds(500));
        }

        /// <summary>
        /// Trims a bottom-pane series in place so it covers no more than the top pane's dates. For
        /// example, if the top pane spans day 3 to day 250 and the series spans day 1 to day 252,
        /// the bars for days 1, 2, 251 and 252 are removed.
        /// </summary>
        private void AdjustPriceSeriesData(ref PriceSeries series)
        {
            // With no top pane drawn yet, there is no range to trim to, so the series is left
            // untouched.
            if(_TopChartStartDate == null || _TopChartLastDate == null)
            {
                return;
            }
            if(series == null || series.Count < 1)
            {
                return;
            }

            // Points before the top chart's start date are dropped from the oldest end, which
            // relies on the series being sorted ascending by date.
            if(series.First().DateTime < _TopChartStartDate.Value)
            {
                while(series.Count > 0 && series[0].DateTime < _TopChartStartDate.Value)
                {
                    series.RemoveAt(0);
                }
            }

            // Same rule at the newest end: points after the top chart's last date are dropped.
            if(series.Count > 0 && series.Last().DateTime > _TopChartLastDate.Value)
            {
                while(series.Count > 0 && series[series.Count - 1].DateTime > _TopChartLastDate.Value)
                {
                    series.RemoveAt(series.Count - 1);
                }
            }
        }

        /// <summary>
        /// Builds a z-score for each point from a forward-looking window of up to StdDevPeriod
        /// points that starts at that point, over the price ratios or over the spreads.
        /// </summary>
        private List<ChartData> PrepareRatioZScoreData(bool bIsPriceRatio)
        {
            int nSeriesCount = 0;
            // StdDevPeriod is the window length from application settings;
            // GenerateCompleteCorrelation uses the same setting as its window.
            int nStdDevPeriod = Properties.Settings.Default.StdDevPeriod;
            List<ChartData> lstRatioZScore = new List<ChartData>();

            if(bIsPriceRatio)
            {
                nSeriesCount = Utility.m_lstPriceRatio_EOD.Count;
                for(int i = 0; i < nSeriesCount; i++)
                {
                    ChartData objCD_Ratio = Utility.m_lstPriceRatio_EOD.ElementAt(i);

                    // The window runs forward in list order from point i and takes up to
                    // nStdDevPeriod values, so near the end of the list it holds fewer values.
                    List<double> lstData = Utility.m_lstPriceRatio_EOD.Skip(i).Take(nStdDevPeriod).Select(
                        c => c.SpreadValue
                        ).ToList();

                    double dStdDev = CalculatorEx.StandardDeviation(lstData);
                    // Short windows force a z-score of 0. With 100 points and a period of 30,
                    // point 80 still has 20 values (80 to 99) and gets a real score, while point
                    // 81 has only 19 and scores 0.
                    if(lstData.Count < 20)
                    {
                        dStdDev = 0;
                    }
                    double dAverage = lstData.Average();

                    double dZScore = 0;
                    // A flat window (zero deviation) also yields 0, which avoids dividing by zero.
                    if(dStdDev != 0)
                    {
                        dZScore = (objCD_Ratio.SpreadValue - dAverage) / dStdDev;
                    }

                    ChartData objCD = new ChartData
                    {
                        SpreadDate = objCD_Ratio.SpreadDate,
                        SpreadValue = dZScore
                    };
                    lstRatioZScore.Add(objCD);
                }
            }
            else
            {
                // Same computation as the price-ratio branch, run over Utility.m_lstSpreads_EOD.
                nSeriesCount = Utility.m_lstSpreads_EOD.Count;
                for(int i = 0; i < nSeriesCount; i++)
                {
                    ChartData objCD_Ratio = Utility.m_lstSpreads_EOD.ElementAt(i);

                    List<double> lstData = Utility.m_lstSpreads_EOD.Skip(i).Take(nStdDevPeriod).Select(
                        c => c.SpreadValue
                        ).ToList();
                    double dStdDev = CalculatorEx.StandardDeviation(lstData);
                    if(lstData.Count < 20)
                    {
                        dStdDev = 0;
                    }
                    double dAverage = lstData.Average();

                    double dZScore = 0;
                    if(dStdDev != 0)
                    {
                        dZScore =  (objCD_Ratio.SpreadValue - dAverage) / dStdDev;
                    }

                    ChartData objCD = new ChartData
                    {
                        SpreadDate = objCD_Ratio.SpreadDate,
                        SpreadValue = dZScore
                    };
                    lstRatioZScore.Add(objCD);
                }
            }

            return lstRatioZScore;
        }

        /// <summary>
        /// Fetches both symbols, puts each list newest first, and for each date of symbol one that
        /// symbol two also has, stores CalculatorEx.ComputeCoeff over a window of StdDevPeriod
        /// closes. The result is returned as a date-ascending series of Close values. It returns
        /// null when either fetch is empty, when either list has fewer than two points, or when the
        /// counts differ.
        /// </summary>
        private PriceSeries GenerateCompleteCorrelation(String strSymbolOne, String strSymbolTwo)
        {
            //Step 1: Get the data from server
            DateTime dtEnd = DateTime.Today;
            // Same two-year range as GetChartDataForSymbol, ending today.
            DateTime dtStart = dtEnd.AddYears(-2);

            List<ChartData> lstChartData = new List<ChartData>();
            ObservableCollection<Symbol> lstIndividualOne = m_TransactionController.GetSymbolData(strSymbolOne, dtStart, dtEnd, Utility.m_strSession);
            if(lstIndividualOne == null || lstIndividualOne.Count < 1)
            {
                return null;
            }
            List<Symbol> lstIndividualSeriesOne = new List<Symbol>(lstIndividualOne);

            ObservableCollection<Symbol> lstIndividualTwo = m_TransactionController.GetSymbolData(strSymbolTwo, dtStart, dtEnd, Utility.m_strSession);
            if(lstIndividualTwo == null || lstIndividualTwo.Count < 1)
            {
                return null;
            }
            List<Symbol> lstIndividualSeriesTwo = new List<Symbol>(lstIndividualTwo);

            // The windows below index both lists at the same position, so the lists must be
            // equally long.
            if(lstIndividualSeriesOne.Count < 2 || lstIndividualSeriesTwo.Count < 2
                || lstIndividualSeriesOne.Count != lstIndividualSeriesTwo.Count)
            {
                return null;
            }

            //Step 2: Calculate the unstandardized coefficients of regression
            int nTotalSeriesData = lstIndividualSeriesOne.Count();//Both the collections are equal
            // Comparing the first and last dates decides the order; a list whose first date is the
            // older one is reversed, leaving index 0 as the newest bar.
            if(lstIndividualSeriesOne[0].SymbolDate < lstIndividualSeriesOne[nTotalSeriesData - 1].SymbolDate)
            {
                lstIndividualSeriesOne.Reverse();
            }
            if(lstIndividualSeriesTwo[0].SymbolDate < lstIndividualSeriesTwo[nTotalSeriesData - 1].SymbolDate)
            {
                lstIndividualSeriesTwo.Reverse();
            }

            int nSeriesDataCount = Properties.Settings.Default.StdDevPeriod;
            // The walk runs from the second-oldest bar to the newest; the oldest bar (index n-1)
            // never gets an entry.
            for(int i = nTotalSeriesData - 2; i >= 0; i--)
            {
                Symbol objIndividualOne = lstIndividualSeriesOne.ElementAt(i);
                DateTime dtCur = objIndividualOne.SymbolDate;

                // Symbol two is looked up by date only to decide whether the date is kept; its
                // window below is taken by position i, not from the matched bar.
                Symbol objIndividualTwo = lstIndividualSeriesTwo
                                    .Where(b => b.SymbolDate == dtCur)
                                    .FirstOrDefault();
                if(objIndividualTwo != null)
                {
                    double[] dXArray = lstIndividualSeriesOne.Skip(i).Take(nSeriesDataCount).Select(
                        o => o.Close
                        ).ToArray();
                    double[] dyArray = lstIndividualSeriesTwo.Skip(i).Take(nSeriesDataCount).Select(
                        t => t.Close
                        ).ToArray();

                    double dCoeff = 0.0;
                    // Because the lists are newest first, Skip(i).Take(n) covers bar i and the
                    // older bars after it. With 500 bars and a period of 20, i = 480 gets 20
                    // closes and a real coefficient, while i = 481 gets 19 and stays 0.
                    if(dXArray.Count() == nSeriesDataCount)
                    {
                        dCoeff = CalculatorEx.ComputeCoeff(dXArray, dyArray);
                    }

                    ChartData objCD = new ChartData()
                    {
                        SpreadDate = dtCur,
                        SpreadValue = dCoeff
                    };

                    lstChartData.Add(objCD);
                }
            }

            // PrepareSeriesData re-sorts ascending by date, undoing the newest-first order used
            // for the windows.
            return PrepareSeriesData(lstChartData);
        }

        /// <summary>
        /// Turns date/value pairs into a date-ascending PriceSeries in which only DateTime and
        /// Close are set on each bar. Null or empty input gives null, not an empty series.
        /// </summary>
        private PriceSeries PrepareSeriesData(List<ChartData> lstChartData)
        {
            if(lstChartData == null || lstChartData.Count() < 1)
            {
                return null;
            }

            PriceSeries priceSeries = new PriceSeries();

            IOrderedEnumerable<ChartData> lstChartOrdered = lstChartData.OrderBy(o => o.SpreadDate);
            if(lstChartOrdered == null || lstChartOrdered.Count() < 1)
            {
                return null;
            }

            foreach(ChartData objCD in lstChartOrdered)
            {
                PriceBar priceBar = new PriceBar
                {
                    DateTime = objCD.SpreadDate,
                    Close = objCD.SpreadValue
                };

                priceSeries.Add(priceBar);
            }

            return priceSeries;
        }

        /// <summary>
        /// Fetches two years of daily bars ending today for one symbol. With bMakeShort set, the
        /// first bar the service returns is dropped before conversion. A null or empty answer gives
        /// an empty series.
        /// </summary>
        private PriceSeries GetChartDataForSymbol(string strSymbol, bool bMakeShort = false)
        {
            DateTime dtEnd = DateTime.Today;
            DateTime dtStart = dtEnd.AddYears(-2);

            PriceSeries priceSeries = new PriceSeries();
            ObservableCollection<Symbol> lstFormat = m_TransactionController.GetSymbolData(strSymbol, dtStart, dtEnd, Utility.m_strSession);
            if(lstFormat == null || lstFormat.Count < 1)
            {
                return priceSeries;
            }
            // This changes the collection returned by the service, so the first bar is gone before
            // conversion.
            if(bMakeShort)
            {
                lstFormat.RemoveAt(0);
            }
            
            // Bars keep the order the service returned them in and copy all of open, high, low,
            // close and volume.
            foreach(Symbol objFormat in lstFormat)
            {
                PriceBar priceBar = new PriceBar
                {
                    DateTime = objFormat.SymbolDate,
                    Open = objFormat.Open,
                    High = objFormat.High,
                    Low = objFormat.Low,
                    Close = objFormat.Close,
                    Volume = objFormat.Volume
                };

                priceSeries.Add(priceBar);
            }

            return priceSeries;
        }

        #endregion

        #region Custom Methods

        /// <summary>
        /// Takes the count first and then removes from the front that many times, so each removal
        /// raises its own change notification to the bound view.
        /// </summary>
        public void ClearCharts()
        {
            int nPaneCount = _chartPaneViewModels.Count;
            for(int i = 0; i < nPaneCount; i++)
            {
                _chartPaneViewModels.RemoveAt(0);
            }
        }

        /// <summary>
        /// Builds the top pane and then the bottom pane from the current selections, using fresh
        /// shared state for this draw. It only appends panes; SelectionChanged calls ClearCharts
        /// first for a fresh set. Each early return also skips SetZoomMode.
        /// </summary>
        private void DrawCharts()
        {
            // The group id and viewport manager are replaced on every draw. Setting the field
            // directly, rather than through VerticalChartGroupId, raises no property-changed
            // notification.
            _verticalChartGroupId = Guid.NewGuid().ToString();
            _viewportManager = new DefaultViewportManager();

            // Only bottom panes receive this command; it removes the pane it is given from
            // ChartPaneViewModels.
            ActionCommand<IChildPane> closePaneCommand = new ActionCommand<IChildPane>(pane => ChartPaneViewModels.Remove((BaseChartPaneViewModel)pane));

            String strSymbolOne = Utility._SymbolOneEOD;
            String strSymbolTwo = Utility._SymbolTwoEOD;

            PriceSeries priceSeriesEODOne = null;
            PriceSeries priceSeriesEODTwo = null;
            PriceSeries priceSeries_PR = null;
            PriceSeries priceSeries_PR_Mean = null;
            PriceSeries priceSeries_PR_U3 = null;
            PriceSeries priceSeries_PR_U2 = null;
            PriceSeries priceSeries_PR_U1 = null;
            PriceSeries priceSeries_PR_L1 = null;
            PriceSeries priceSeries_PR_L2 = null;
            PriceSeries priceSeries_PR_L3 = null;

            // A network or service failure on either pane lands in the catch blocks below. Any
            // pane already added before the failure stays in the collection.
            try
            {
                // The selected text must equal a case label exactly. Any other value, such as a
                // placeholder, adds no top pane and leaves the top-chart dates as the last
                // successful draw set them.
                switch(FirstComboSelected)
                {
                    case "S1 Prices":
                        // Fetching with bMakeShort drops the first returned bar, and the
                        // RemoveAt(0) below drops one more, so the pane starts at the third bar
                        // the service returned.
                        priceSeriesEODOne = GetChartDataForSymbol(strSymbolOne, true);
                        if(priceSeriesEODOne == null || priceSeriesEODOne.Count < 1)
                        {
                            return;
                        }
                        priceSeriesEODOne.RemoveAt(0);

                        // Recorded before the pane is added; the bottom pane is trimmed to these
                        // dates.
                        _TopChartStartDate = priceSeriesEODOne.First().DateTime;
                        _TopChartLastDate = priceSeriesEODOne.Last().DateTime;

                        // Top panes share this draw's viewport manager and are flagged as the
                        // first pane.
                        _chartPaneViewModels.Add(new PricePaneViewModel(this, priceSeriesEODOne, strSymbolOne)
                        {
                            Title = strSymbolOne,
                            IsFirstChartPane = true,
                            ViewportManager = _viewportManager
                        });
                        break;
                    case "S2 Prices":
                        // Same as the S1 case, but fetches the second symbol.
                        priceSeriesEODOne = GetChartDataForSymbol(strSymbolTwo, true);
                        if(priceSeriesEODOne == null || priceSeriesEODOne.Count < 1)
                        {
                            return;
                        }
                        priceSeriesEODOne.RemoveAt(0);

                        _TopChartStartDate = priceSeriesEODOne.First().DateTime;
                        _TopChartLastDate = priceSeriesEODOne.Last().DateTime;

                        _chartPaneViewModels.Add(new PricePaneViewModel(this, priceSeriesEODOne, strSymbolTwo)
                        {
                            Title = strSymbolTwo,
                            IsFirstChartPane = true,
                            ViewportManager = _viewportManager
                        });
                        break;
                    case "Normalized Prices":

                        // Only symbol one is fetched with bMakeShort, so its series starts one bar
                        // later than symbol two's.
                        priceSeriesEODOne = GetChartDataForSymbol(strSymbolOne, true);
                        PriceSeries priceSeriesSec = GetChartDataForSymbol(strSymbolTwo);

                        if(priceSeriesEODOne == null || priceSeriesEODOne.Count < 1
                            || priceSeriesSec == null || priceSeriesSec.Count < 1)
                        {
                            return;
                        }

                        // The range is taken from symbol one's series before the two series are
                        // aligned by date.
                        _TopChartStartDate = priceSeriesEODOne.First().DateTime;
                        _TopChartLastDate = priceSeriesEODOne.Last().DateTime;

                        PriceSeries priceSeriesOne = new PriceSeries();
                        PriceSeries priceSeriesTwo = new PriceSeries();
                        PriceSeries priceSeriesSecondTemp = new PriceSeries();
                        // The shorter series is kept whole, and the longer one is cut to the bars
                        // whose dates appear in the shorter. For example, if symbol one has 499
                        // bars and symbol two has 500, each of the 499 dates is looked up in
                        // symbol two, and only the matches form the second line.
                        if(priceSeriesEODOne.Count() <= priceSeriesSec.Count())
                        {
                            foreach(PriceBar objBTOne in priceSeriesEODOne)
                            {
                                // Each lookup scans the whole other series, so the work grows with
                                // the product of the two counts.
                                PriceBar objBTTwo = priceSeriesSec.Where(d => d.DateTime == objBTOne.DateTime).FirstOrDefault();
                                if(objBTTwo != null)
                                {
                                    priceSeriesSecondTemp.Add(objBTTwo);
                                }
                            }
                            priceSeriesOne = priceSeriesEODOne;
                            priceSeriesTwo = priceSeriesSecondTemp;
                        }
                        else if(priceSeriesSec.Count() < priceSeriesEODOne.Count())
                        {
                            foreach(PriceBar objBTTwo in priceSeriesSec)
                            {
                                PriceBar objBTOne = priceSeriesEODOne.Where(d => d.DateTime == objBTTwo.DateTime).FirstOrDefault();
                                if(objBTOne != null)
                                {
                                    priceSeriesSecondTemp.Add(objBTOne);
                                }
                            }
                            priceSeriesOne = priceSeriesSecondTemp;
                            priceSeriesTwo = priceSeriesSec;
                        }
                        // One pane draws both aligned series, with both symbols passed in for
                        // labeling.
                        _chartPaneViewModels.Add(new PricePaneViewModel_TwoLines(this, priceSeriesOne, priceSeriesTwo, strSymbolOne, strSymbolTwo)
                        {
                            Title = "",
                            IsFirstChartPane = true,
                            ViewportManager = _viewportManager
                        });
                        break;
                    case "Price Ratios with Levels":

                        // Every series here comes from a prepared list on Utility, sorted by date;
                        // a null or empty list gives null.
                        priceSeriesEODOne = GeneratePriceSeries(Utility.m_lstPriceRatio_EOD);
                        priceSeries_PR_Mean = GeneratePriceSeries(Utility.m_lstPriceRatioChartLevelsMean_EOD);
                        priceSeries_PR_U3 = GeneratePriceSeries(Utility.m_lstPriceRatioChartLevelsU3_EOD);
                        priceSeries_PR_U2 = GeneratePriceSeries(Utility.m_lstPriceRatioChartLevelsU2_EOD);
                        priceSeries_PR_U1 = GeneratePriceSeries(Utility.m_lstPriceRatioChartLevelsU1_EOD);
                        priceSeries_PR_L1 = GeneratePriceSeries(Utility.m_lstPriceRatioChartLevelsL1_EOD);
                        priceSeries_PR_L2 = GeneratePriceSeries(Utility.m_lstPriceRatioChartLevelsL2_EOD);
                        priceSeries_PR_L3 = GeneratePriceSeries(Utility.m_lstPriceRatioChartLevelsL3_EOD);

                        // Only the ratio series and L1 are checked before the trim below, which
                        // needs both.
                        if(priceSeriesEODOne == null || priceSeries_PR_L1 == null)
                        {
                            return;
                        }
                        // At most one point, the oldest, is dropped to bring the ratio series
                        // closer to L1's length. Since L1 is non-null here, it has at least one
                        // point, so the ratio series keeps at least one point after the removal.
                        if(priceSeries_PR_L1.Count < priceSeriesEODOne.Count)
                        {
                            priceSeriesEODOne.RemoveAt(0);
                        }
                        // The dates are updated even when the full check below then returns
                        // without adding a pane.
                        _TopChartStartDate = priceSeriesEODOne.First().DateTime;
                        _TopChartLastDate = priceSeriesEODOne.Last().DateTime;

                        if(priceSeriesEODOne == null || priceSeriesEODOne.Count() < 1
                            || priceSeries_PR_Mean == null || priceSeries_PR_Mean.Count() < 1
                            || priceSeries_PR_U3 == null || priceSeries_PR_U3.Count() < 1
                            || priceSeries_PR_U2 == null || priceSeries_PR_U2.Count() < 1
                            || priceSeries_PR_U1 == null || priceSeries_PR_U1.Count() < 1
                            || priceSeries_PR_L1 == null || priceSeries_PR_L1.Count() < 1
                            || priceSeries_PR_L2 == null || priceSeries_PR_L2.Count() < 1
                            || priceSeries_PR_L3 == null || priceSeries_PR_L3.Count() < 1)
                        {
                            return;
                        }

                        // The labels are listed in the same order as the eight series passed
                        // below.
                        string strPrices = "Ratio, Mean,Ratio UB-3, Ratio UB-2, Ratio UB-1, Ratio LB-1, Ratio LB-2, Ratio LB-3";
                        _chartPaneViewModels.Add(new PricePaneViewModel_EightLines(this, priceSeriesEODOne, priceSeries_PR_Mean,
                                                priceSeries_PR_U3, priceSeries_PR_U2, priceSeries_PR_U1, priceSeries_PR_L1,
                                                priceSeries_PR_L2, priceSeries_PR_L3, strPrices)
                        {
                            Title = "",
                            IsFirstChartPane = true,
                            ViewportManager = _viewportManager
                        });
                        break;
                    case "Price Spreads with Levels":
                        // Same flow as the price-ratio case, built from the spread lists and
                        // spread level lists on Utility.
                        priceSeriesEODOne = GeneratePriceSeries(Utility.m_lstSpreads_EOD);
                        priceSeries_PR_Mean = GeneratePriceSeries(Utility.m_lstSpreadChartLevelsMean_EOD);
                        priceSeries_PR_U3 = GeneratePriceSeries(Utility.m_lstSpreadChartLevelsU3_EOD);
                        priceSeries_PR_U2 = GeneratePriceSeries(Utility.m_lstSpreadChartLevelsU2_EOD);
                        priceSeries_PR_U1 = GeneratePriceSeries(Utility.m_lstSpreadChartLevelsU1_EOD);
                        priceSeries_PR_L1 = GeneratePriceSeries(Utility.m_lstSpreadChartLevelsL1_EOD);
                        priceSeries_PR_L2 = GeneratePriceSeries(Utility.m_lstSpreadChartLevelsL2_EOD);
                        priceSeries_PR_L3 = GeneratePriceSeries(Utility.m_lstSpreadChartLevelsL3_EOD);

                        if(priceSeriesEODOne == null || priceSeries_PR_L1 == null)
                        {
                            return;
                        }
                        // Same single oldest-point trim as the ratio case, measured against spread
                        // L1.
                        if(priceSeries_PR_L1.Count < priceSeriesEODOne.Count)
                        {
                            priceSeriesEODOne.RemoveAt(0);
                        }
                        _TopChartStartDate = priceSeriesEODOne.First().DateTime;
                        _TopChartLastDate = priceSeriesEODOne.Last().DateTime;

                        if(priceSeriesEODOne == null || priceSeriesEODOne.Count() < 1
                            || priceSeries_PR_Mean == null || priceSeries_PR_Mean.Count() < 1
                            || priceSeries_PR_U3 == null || priceSeries_PR_U3.Count() < 1
                            || priceSeries_PR_U2 == null || priceSeries_PR_U2.Count() < 1
                            || priceSeries_PR_U1 == null || priceSeries_PR_U1.Count() < 1
                            || priceSeries_PR_L1 == null || priceSeries_PR_L1.Count() < 1
                            || priceSeries_PR_L2 == null || priceSeries_PR_L2.Count() < 1
                            || priceSeries_PR_L3 == null || priceSeries_PR_L3.Count() < 1)
                        {
                            return;
                        }

                        // The labels follow the order of the eight series passed below.
                        string strSpreadPrices = "Spread, Mean, Spread UB-3, Spread UB-2, Spread UB-1, Spread LB-1, Spread LB-2, Spread LB-3";
                        _chartPaneViewModels.Add(new PricePaneViewModel_EightLines(this, priceSeriesEODOne, priceSeries_PR_Mean,
                                                priceSeries_PR_U3, priceSeries_PR_U2, priceSeries_PR_U1, priceSeries_PR_L1,
                                                priceSeries_PR_L2, priceSeries_PR_L3, strSpreadPrices)
                        {
                            Title = "",
                            IsFirstChartPane = true,
                            ViewportManager = _viewportManager
                        });
                        break;
                }


                // Runs only if the top switch did not return. Each case builds one series, trims
                // it to the top pane's dates, and appends it as the last pane, which can be
                // closed.
                switch(SecondComboSelected)
                {
                    case "Correlations":
                        // The only bottom option that calls the service again; it fetches both
                        // symbols a second time.
                        priceSeriesEODOne = GenerateCompleteCorrelation(strSymbolOne, strSymbolTwo);
                        if(priceSeriesEODOne == null || priceSeriesEODOne.Count < 1)
                        {
                            return;
                        }
                        // Trimming can leave the series empty; the pane is still added.
                        AdjustPriceSeriesData(ref priceSeriesEODOne);
                        _chartPaneViewModels.Add(new RsiPaneViewModel(this, priceSeriesEODOne)
                        {
                            Title = "Correlations",
                            ClosePaneCommand = closePaneCommand,
                            IsLastChartPane = true
                        });
                        break;
                    case "Price Ratios":
                        // Uses the same ratio list as the top "Price Ratios with Levels" pane,
                        // without the levels.
                        priceSeriesEODOne = GeneratePriceSeries(Utility.m_lstPriceRatio_EOD);
                        if(priceSeriesEODOne == null || priceSeriesEODOne.Count < 1)
                        {
                            return;
                        }
                        AdjustPriceSeriesData(ref priceSeriesEODOne);
                        _chartPaneViewModels.Add(new RsiPaneViewModel(this, priceSeriesEODOne)
                        {
                            Title = "Price Ratios",
                            ClosePaneCommand = closePaneCommand,
                            IsLastChartPane = true
                        });
                        break;
                    case "Ratio Z-Scores":
                        // A prepared z-score list on Utility is preferred. When it is empty, the
                        // scores are computed here from the ratio list and are not stored back, so
                        // they are recomputed on every draw.
                        if(Utility.m_lstPriceRatioZScore_EOD == null || Utility.m_lstPriceRatioZScore_EOD.Count < 1)
                        {
                            List<ChartData> lstRatioZScore = PrepareRatioZScoreData(true);
                            priceSeriesEODOne = GeneratePriceSeries(lstRatioZScore);
                        }
                        else
                        {
                            priceSeriesEODOne = GeneratePriceSeries(Utility.m_lstPriceRatioZScore_EOD);
                        }
                        if(priceSeriesEODOne == null || priceSeriesEODOne.Count < 1)
                        {
                            return;
                        }
                        AdjustPriceSeriesData(ref priceSeriesEODOne);
                        _chartPaneViewModels.Add(new RsiPaneViewModel(this, priceSeriesEODOne)
                        {
                            Title = "Ratio Z-Scores",
                            ClosePaneCommand = closePaneCommand,
                            IsLastChartPane = true
                        });
                        break;
                    case "Spreads":
                        // Plots the raw spread list from Utility.
                        priceSeriesEODOne = GeneratePriceSeries(Utility.m_lstSpreads_EOD);
                        if(priceSeriesEODOne == null || priceSeriesEODOne.Count < 1)
                        {
                            return;
                        }
                        AdjustPriceSeriesData(ref priceSeriesEODOne);
                        _chartPaneViewModels.Add(new RsiPaneViewModel(this, priceSeriesEODOne)
                        {
                            Title = "Spreads",
                            ClosePaneCommand = closePaneCommand,
                            IsLastChartPane = true
                        });
                        break;
                    case "Spread Z-Scores":
                        // Same fallback as ratio z-scores, run over the spread list.
                        if(Utility.m_lstSpreadZScore_EOD == null || Utility.m_lstSpreadZScore_EOD.Count < 1)
                        {
                            List<ChartData> lstSpreadZScore = PrepareRatioZScoreData(false);
                            priceSeriesEODOne = GeneratePriceSeries(lstSpreadZScore);
                        }
                        else
                        {
                            priceSeriesEODOne = GeneratePriceSeries(Utility.m_lstSpreadZScore_EOD);
                        }
                        if(priceSeriesEODOne == null || priceSeriesEODOne.Count < 1)
                        {
                            return;
                        }
                        AdjustPriceSeriesData(ref priceSeriesEODOne);
                        _chartPaneViewModels.Add(new RsiPaneViewModel(this, priceSeriesEODOne)
                        {
                            Title = "Spread Z-Scores",
                            ClosePaneCommand = closePaneCommand,
                            IsLastChartPane = true
                        });
                        break;
                }

                // Reached only when neither switch returned early, so a completed draw starts in
                // zoom mode.
                SetZoomMode();
            }
            catch(WebException)
            {
                // Network-level failures from the blocking service calls get the network message.
                MessageBox.Show(Utility.NetworkErrorMessage(), "EOD", MessageBoxButton.OK);
            }
            catch(FaultException)
            {
                // Service faults get the same timed-out message as real timeouts. Exceptions of
                // any other type are not caught here.
                MessageBox.Show(Utility.TimedOutErrorMessage(), "EOD", MessageBoxButton.OK);
            }
            catch(TimeoutException)
            {
                MessageBox.Show(Utility.TimedOutErrorMessage(), "EOD", MessageBoxButton.OK);
            }
        }

        /// <summary>
        /// Null or empty input gives null, so every caller checks for null before using the result.
        /// </summary>
        private PriceSeries GeneratePriceSeries(List<ChartData> lstChartData)
        {
            List<ChartData> lstOrdered = GetOrderedList(lstChartData);
            return PrepareSeriesData(lstOrdered);
        }

        /// <summary>
        /// Returns a new date-ascending copy of the list and leaves the shared Utility list in its
        /// original order; null or empty input gives null.
        /// </summary>
        private List<ChartData> GetOrderedList(List<ChartData> lstData)
        {
            if(lstData == null || lstData.Count < 1)
            {
                return null;
            }

            IOrderedEnumerable<ChartData> lstSeriesDataOrdered = lstData.OrderBy(o => o.SpreadDate);
            if(lstSeriesDataOrdered == null || lstSeriesDataOrdered.Count() < 1)
            {
                return null;
            }

            return new List<ChartData>(lstSeriesDataOrdered);
        }

        /// <summary>
        /// A new list is built on every read; these strings must match the case labels in
        /// DrawCharts' first switch.
        /// </summary>
        public IEnumerable<String> FirstCombo
        {
            get
            {
                return GetFirstComboElements();
            }
        }

        public List<String> GetFirstComboElements()
        {
            List<String> lstFirstElements = new List<String>
            {
                "Normalized Prices", "Price Ratios with Levels", "Price Spreads with Levels", "S1 Prices", "S2 Prices"
            };
            return lstFirstElements;
        }

        public IEnumerable<String> SecondCombo
        {
            get
            {
                return GetSecondComboElements();
            }
        }

        /// <summary>
        /// Setting this raises no change notification and draws nothing; a redraw happens only
        /// through SelectionChangedCommand or DrawChartsCommand.
        /// </summary>
        public String FirstComboSelected
        {
            get
            {
                return this._FirstComboSelected;
            }
            set { this._FirstComboSelected = value; }
        }

        public String SecondComboSelected
        {
            get
            {
                return this._SecondComboSelected;
            }
            set { this._SecondComboSelected = value; }
        }

        /// <summary>
        /// These strings must match the case labels in DrawCharts' second switch.
        /// </summary>
        public List<String> GetSecondComboElements()
        {
            List<String> lstSecondElements = new List<String>
            {
                "Correlations", "Price Ratios", "Ratio Z-Scores", "Spreads", "Spread Z-Scores"
            };
            return lstSecondElements;
        }

        #endregion

        #region Properties

        public ICommand ZoomModeCommand
        {
            get;
            private set;
        }

        public ICommand PanModeCommand
        {
            get;
            private set;
        }

        public ICommand ZoomExtentsCommand
        {
            get;
            private set;
        }

        public ICommand DrawChartsCommand
        {
            get;
            private set;
        }

        public ICommand SelectionChangedCommand
        {
            get;
            set;
        }

        public ICommand SymbolOneChangedCommand
        {
            get;
            set;
        }

        public ICommand SymbolTwoChangedCommand
        {
            get;
            set;
        }

        public ICommand ClearChartsCommand
        {
            get;
            set;
        }

        /// <summary>
        /// Always removes the existing panes first. A "--Select--" value on either side then stops
        /// before drawing, leaving the screen empty.
        /// </summary>
        public void SelectionChanged()
        {
            ClearCharts();
            if(FirstComboSelected.Equals("--Select--") || SecondComboSelected.Equals("--Select--"))
            {
                return;
            }
            DrawCharts();
        }

        /// <summary>
        /// Raises a notification only when the value actually changes.
        /// </summary>
        public String VerticalChartGroupId
        {
            get { return _verticalChartGroupId; }
            set
            {
                if(_verticalChartGroupId == value) return;
                _verticalChartGroupId = value;
                OnPropertyChanged("VerticalChartGroupId");
            }
        }

        /// <summary>
        /// Equals compares by value when IndexRange overrides it, so assigning an equal range
        /// raises no notification.
        /// </summary>
        public IndexRange XVisibleRange
        {
            get { return _xAxisVisibleRange; }

            set
            {
                if(Equals(_xAxisVisibleRange, value))
                {
                    return;
                }
                _xAxisVisibleRange = value;
                OnPropertyChanged("XVisibleRange");
            }
        }

        /// <summary>
        /// Replacing the collection notifies the view. Later draws and closes then work on the new
        /// collection, because both go through this backing field.
        /// </summary>
        public ObservableCollection<BaseChartPaneViewModel> ChartPaneViewModels
        {
            get { return _chartPaneViewModels; }

            set
            {
                if(_chartPaneViewModels == value)
                {
                    return;
                }

                _chartPaneViewModels = value;
                OnPropertyChanged("ChartPaneViewModels");
            }
        }

        /// <summary>
        /// Both flags notify on every set, even when unchanged; SetPanMode and SetZoomMode always
        /// set them as an opposite pair.
        /// </summary>
        public bool IsPanEnabled
        {
            get { return _isPanEnabled; }
            set
            {
                _isPanEnabled = value;
                OnPropertyChanged("IsPanEnabled");
            }
        }

        public bool IsZoomEnabled
        {
            get { return _isZoomEnabled; }
            set
            {
                _isZoomEnabled = value;
                OnPropertyChanged("IsZoomEnabled");
            }
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// Turns pan on and zoom off, so only one mouse mode is active at a time.
        /// </summary>
        private void SetPanMode()
        {
            IsPanEnabled = true;
            IsZoomEnabled = false;
        }

        /// <summary>
        /// Turns zoom on and pan off; DrawCharts calls it at the end of every completed draw.
        /// </summary>
        private void SetZoomMode()
        {
            IsPanEnabled = false;
            IsZoomEnabled = true;
        }

        #endregion
    }
}
