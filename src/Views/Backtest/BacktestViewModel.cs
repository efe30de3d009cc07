/*
 * Builds the back-test chart panes from the two combo-box choices: SelectionChanged clears the
 * panes and calls DrawCharts, whose first switch adds one upper pane and whose second switch adds
 * one lower pane. Data comes from static back-test series on Utility, from z-scores computed here,
 * or from the service client for correlations. Each series is sorted by date into a PriceSeries,
 * and the upper pane's first and last dates are stored so the lower pane can be trimmed to the
 * same span. Network, fault and timeout errors raised while drawing are shown in a message box.
 * Pan and zoom commands flip two bound flags that are always set opposite to each other.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Abt.Controls.SciChart;
using Abt.Controls.SciChart.Visuals;
using Abt.Controls.SciChart.Visuals.Axes;
using Abt.Controls.SciChart.Visuals.RenderableSeries;
using PairTradeAnalyser.Common;
using PairTradeAnalyser.Library;
using PairTradeAnalyser.Models;
using System.Data;
using System.Windows.Input;
using PairTradeAnalyser.PTAService;


namespace PairTradeAnalyser.Views.Backtest
{
    public class BacktestViewModel : BaseViewModel
    {
        /// <summary>
        /// Service client used by GetChartDataForSymbol and GenerateCompleteCorrelation to fetch
        /// bars for a symbol, passing the session held on Utility.
        /// </summary>
        Service1Client m_TransactionController = new Service1Client();
        /// <summary>
        /// Panes shown on screen. ClearCharts empties this same instance, DrawCharts adds to it,
        /// and the lower panes' close command removes from it.
        /// </summary>
        ObservableCollection<BaseChartPaneViewModel_BT> _chartPaneViewModels = new ObservableCollection<BaseChartPaneViewModel_BT>();
        IndexRange _xAxisVisibleRange;
        private readonly ICommand _closePaneCommand;
        bool _isPanEnabled;
        bool _isZoomEnabled;
        string _verticalChartGroupId;
        IViewportManager _viewportManager;

        int m_nTopSeriesCount = 0;

        /// <summary>
        /// Date span of the upper pane, set by the first switch in DrawCharts and read by
        /// AdjustPriceSeriesData. Both stay null until an upper pane is drawn, and they keep their
        /// values between draws, so a lower pane may be trimmed to the span of an earlier upper
        /// pane.
        /// </summary>
        DateTime? _TopChartStartDate = null;
        DateTime? _TopChartLastDate = null;

        /// <summary>
        /// Only wires the commands. Nothing is drawn until SelectionChanged or DrawChartsCommand
        /// runs.
        /// </summary>
        public BacktestViewModel()
        {
            ZoomModeCommand = new ActionCommand(SetZoomMode);
            PanModeCommand = new ActionCommand(SetPanMode);
            ZoomExtentsCommand = new ActionCommand(ZoomExtends);
            DrawChartsCommand = new ActionCommand(DrawCharts);
            SelectionChangedCommand = new ActionCommand(SelectionChanged);
        }

        /// <summary>
        /// Animates over 500 ms. Before the first DrawCharts there is no viewport manager, so the
        /// null-conditional call does nothing.
        /// </summary>
        private void ZoomExtends()
        {
            _viewportManager?.AnimateZoomExtents(TimeSpan.FromMilliseconds(500));
        }
        public void SelectionChanged()
        {
            // Old panes are removed before the check, so the screen stays empty until both boxes
            // have a choice, and choosing "--Select--" in either box leaves it empty.
            ClearCharts();
            if (this.FirstComboSelected == null || this.SecondComboSelected == null
                || this.FirstComboSelected.Equals("--Select--") || this.SecondComboSelected.Equals("--Select--"))
                return;
            DrawCharts();
        }
        /// <summary>
        /// Removes the front pane Count times instead of replacing the collection. The bound
        /// instance stays the same and each removal raises its own change notice.
        /// </summary>
        void ClearCharts()
        {
            int nCount = _chartPaneViewModels.Count;
            for (int i = 0; i < nCount; i++)
            {
                _chartPaneViewModels.RemoveAt(0);
            }
        }
        /// <summary>
        /// Fetches two years of bars up to today and copies each service record into a PriceBar, in
        /// the order the service returns them.
        /// </summary>
        PriceSeries GetChartDataForSymbol(string strSymbol)
        {
            DateTime dtEnd = DateTime.Today;
            DateTime dtStart = dtEnd.AddYears(-2);

            PriceSeries newPS = new PriceSeries();
            ObservableCollection<Symbol> listSymbolData = m_TransactionController.GetSymbolData(strSymbol, dtStart, dtEnd, Utility.m_strSession);
            foreach (var symbol in listSymbolData)
            {
                PriceBar pb = new PriceBar()
                {
                    DateTime = symbol.SymbolDate,
                    Open = symbol.Open,
                    High = symbol.High,
                    Low = symbol.Low,
                    Close = symbol.Close,
                    Volume = symbol.Volume
                };
                newPS.Add(pb);
            }

            return newPS;
        }
        /// <summary>
        /// A new group id and viewport manager are made on each draw. A return inside either switch
        /// leaves the whole method, so a missing upper series means no lower pane and no
        /// SetZoomMode call.
        /// </summary>
        private void DrawCharts()
        {
            _verticalChartGroupId = Guid.NewGuid().ToString();
            _viewportManager = new DefaultViewportManager();
            // Given only to the lower panes. It casts the pane back to the base pane type and
            // removes it from ChartPaneViewModels.
            var closePaneCommand = new ActionCommand<IChildPane>(pane => ChartPaneViewModels.Remove((BaseChartPaneViewModel_BT)pane));

            string strSymbolOne = Utility._SymbolOneBT;
            string strSymbolTwo = Utility._SymbolTwoBT;
            PriceSeries seriesData = null;
            PriceSeries avgSeries = null;
            PriceSeries avgPlusThreeSD = null;
            PriceSeries avgPlusTwoSD = null;
            PriceSeries avgPlusOneSD = null;
            PriceSeries avgMinusOneSD = null;
            PriceSeries avgMinusTwoSD = null;
            PriceSeries avgMinusThreeSD = null;

            try
            {
                switch (this.FirstComboSelected)
                {
                    case "S1 Prices":
                        if (Utility.m_PriceSOne_BT == null || Utility.m_PriceSOne_BT.Count < 1) return;
                        // The first bar is removed from a copy, so the stored back-test series
                        // keeps it for the next draw.
                        seriesData = new PriceSeries();
                        seriesData.AddRange(Utility.m_PriceSOne_BT);
                        seriesData.RemoveAt(0);

                        // The stored span covers the trimmed copy, so the lower pane starts one
                        // bar after the stored series does.
                        _TopChartStartDate = seriesData.First().DateTime;
                        _TopChartLastDate = seriesData.Last().DateTime;

                        _chartPaneViewModels.Add(new PricePaneViewModel_Backtest(this, seriesData, strSymbolOne)
                        {
                            Title = strSymbolOne,
                            IsFirstChartPane = true,
                            ViewportManager = _viewportManager
                        });
                        break;

                    case "S2 Prices":
                        if (Utility.m_PriceSTwo_BT == null || Utility.m_PriceSTwo_BT.Count < 1) return;
                        seriesData = new PriceSeries();
                        seriesData.AddRange(Utility.m_PriceSTwo_BT);
                        seriesData.RemoveAt(0);

                        _TopChartStartDate = seriesData.First().DateTime;
                        _TopChartLastDate = seriesData.Last().DateTime;

                        _chartPaneViewModels.Add(new PricePaneViewModel_Backtest(this, seriesData, strSymbolTwo)
                        {
                            Title = strSymbolTwo,
                            IsFirstChartPane = true,
                            ViewportManager = _viewportManager
                        });
                        break;

                    // Aligns the two price series by date. The longer series is searched for each
                    // date of the shorter one, and only the matches are kept. For example, with
                    // 300 S1 bars and 310 S2 bars, each S1 date is looked up in S2, S1 is used
                    // whole and S2 becomes the matched bars. With equal counts neither branch
                    // runs, so finalSeriesOne stays empty and the raw series are drawn.
                    case "Normalized Prices":
                        var seriesDataOne = Utility.m_PriceSOne_BT;
                        var seriesDataTwo = Utility.m_PriceSTwo_BT;
                        if (seriesDataOne == null || seriesDataOne.Count < 1 || seriesDataTwo == null || seriesDataTwo.Count < 1) return;

                        // The span comes from the untrimmed S1 series, unlike the S1 and S2 cases.
                        _TopChartStartDate = seriesDataOne.First().DateTime;
                        _TopChartLastDate = seriesDataOne.Last().DateTime;

                        PriceSeries finalSeriesOne = new PriceSeries();
                        PriceSeries finalSeriesTwo = new PriceSeries();
                        PriceSeries afterMatching = new PriceSeries();
                        if (seriesDataOne.Count() < seriesDataTwo.Count())
                        {
                            foreach (var objBTOne in seriesDataOne)
                            {
                                // FirstOrDefault scans from the start for every bar, so the
                                // matching takes time proportional to the product of the two
                                // counts.
                                var dtTemp = seriesDataTwo.FirstOrDefault(d => d.DateTime == objBTOne.DateTime);
                                if (dtTemp != null)
                                    afterMatching.Add(dtTemp);
                            }
                            finalSeriesOne = seriesDataOne;
                            finalSeriesTwo = afterMatching;
                        }
                        else if (seriesDataTwo.Count() < seriesDataOne.Count())
                        {
                            foreach (var objBTTwo in seriesDataTwo)
                            {
                                var dtTemp = seriesDataOne.FirstOrDefault(d => d.DateTime == objBTTwo.DateTime);
                                if (dtTemp != null)
                                    afterMatching.Add(dtTemp);
                            }
                            finalSeriesOne = afterMatching;
                            finalSeriesTwo = seriesDataTwo;
                        }
                        // This is empty when the counts are equal, or when S2 is shorter and no
                        // dates match. In both cases the raw series are drawn with the S1 title.
                        // If S1 is shorter and nothing matches, S1 is drawn against an empty
                        // second line.
                        if (finalSeriesOne.Count > 0)
                        {
                            _chartPaneViewModels.Add(new PricePaneViewModel_TwoLines_Backtest(this, finalSeriesOne, finalSeriesTwo, strSymbolOne, strSymbolTwo)
                            {
                                Title = string.Empty,
                                IsFirstChartPane = true,
                                ViewportManager = _viewportManager
                            });
                        }
                        else
                        {
                            _chartPaneViewModels.Add(new PricePaneViewModel_TwoLines_Backtest(this, seriesDataOne, seriesDataTwo, strSymbolOne, strSymbolTwo)
                            {
                                Title = strSymbolOne,
                                IsFirstChartPane = true,
                                ViewportManager = _viewportManager
                            });

                        }

                        break;

                    case "Price Ratios with Levels":

                        // Each list is sorted by date ascending. A null or empty list gives a null
                        // series.
                        seriesData = GeneratePriceSeries(Utility.m_lstPriceRatio_BT);
                        avgSeries = GeneratePriceSeries(Utility.m_lstPriceRatioChartLevelsMean_BT);
                        avgPlusThreeSD = GeneratePriceSeries(Utility.m_lstPriceRatioChartLevelsU3_BT);
                        avgPlusTwoSD = GeneratePriceSeries(Utility.m_lstPriceRatioChartLevelsU2_BT);
                        avgPlusOneSD = GeneratePriceSeries(Utility.m_lstPriceRatioChartLevelsU1_BT);
                        avgMinusOneSD = GeneratePriceSeries(Utility.m_lstPriceRatioChartLevelsL1_BT);
                        avgMinusTwoSD = GeneratePriceSeries(Utility.m_lstPriceRatioChartLevelsL2_BT);
                        avgMinusThreeSD = GeneratePriceSeries(Utility.m_lstPriceRatioChartLevelsL3_BT);

                        // Before a back test there is no data (null series).
                        if (seriesData == null || avgMinusOneSD == null) return;
                        // Only one point is dropped, the oldest one after sorting. For example,
                        // 250 ratio points against 249 level points become 249, but a gap of two
                        // points or more stays.
                        if (avgMinusOneSD.Count < seriesData.Count)
                            seriesData.RemoveAt(0);

                        // The span is stored before the full check below. It is updated even when
                        // an empty level series stops the pane from being drawn.
                        _TopChartStartDate = seriesData.First().DateTime;
                        _TopChartLastDate = seriesData.Last().DateTime;

                        if (seriesData == null || seriesData.Count() < 1 || avgSeries == null || avgSeries.Count() < 1 || avgPlusThreeSD == null || avgPlusThreeSD.Count() < 1 || avgPlusTwoSD == null || avgPlusTwoSD.Count() < 1 ||
                            avgPlusOneSD == null || avgPlusOneSD.Count() < 1 || avgMinusOneSD == null || avgMinusOneSD.Count() < 1 || avgMinusTwoSD == null || avgMinusTwoSD.Count() < 1 ||
                            avgMinusThreeSD == null || avgMinusThreeSD.Count() < 1)
                            return;

                        // The caption lists the eight lines in the order they are passed to the
                        // constructor.
                        string strCaption = "Ratio, Mean,Ratio UB-3, Ratio UB-2, Ratio UB-1, Ratio LB-1, Ratio LB-2, Ratio LB-3";
                        _chartPaneViewModels.Add(new PricePaneViewModel_EightLines_Backtest(this, seriesData, avgSeries, avgPlusThreeSD, avgPlusTwoSD, avgPlusOneSD, avgMinusOneSD, avgMinusTwoSD, avgMinusThreeSD, strCaption)
                        {
                            Title = strSymbolOne,
                            IsFirstChartPane = true,
                            ViewportManager = _viewportManager
                        });
                        break;

                    case "Price Spreads with Levels":

                        // Same steps as the ratio case, run on the spread series and the spread
                        // level series.
                        seriesData = GeneratePriceSeries(Utility.m_lstSpreads_BT);
                        avgSeries = GeneratePriceSeries(Utility.m_lstSpreadChartLevelsMean_BT);
                        avgPlusThreeSD = GeneratePriceSeries(Utility.m_lstSpreadChartLevelsU3_BT);
                        avgPlusTwoSD = GeneratePriceSeries(Utility.m_lstSpreadChartLevelsU2_BT);
                        avgPlusOneSD = GeneratePriceSeries(Utility.m_lstSpreadChartLevelsU1_BT);
                        avgMinusOneSD = GeneratePriceSeries(Utility.m_lstSpreadChartLevelsL1_BT);
                        avgMinusTwoSD = GeneratePriceSeries(Utility.m_lstSpreadChartLevelsL2_BT);
                        avgMinusThreeSD = GeneratePriceSeries(Utility.m_lstSpreadChartLevelsL3_BT);

                        if (seriesData == null || avgMinusOneSD == null) return;
                        if (avgMinusOneSD.Count < seriesData.Count)
                            seriesData.RemoveAt(0);

                        _TopChartStartDate = seriesData.First().DateTime;
                        _TopChartLastDate = seriesData.Last().DateTime;

                        if (seriesData == null || seriesData.Count() < 1 || avgSeries == null || avgSeries.Count() < 1 || avgPlusThreeSD == null || avgPlusThreeSD.Count() < 1 || avgPlusTwoSD == null || avgPlusTwoSD.Count() < 1 ||
                            avgPlusOneSD == null || avgPlusOneSD.Count() < 1 || avgMinusOneSD == null || avgMinusOneSD.Count() < 1 || avgMinusTwoSD == null || avgMinusTwoSD.Count() < 1 ||
                            avgMinusThreeSD == null || avgMinusThreeSD.Count() < 1)
                            return;

                        string strCompCaption = "Spread, Mean, Spread UB-3, Spread UB-2, Spread UB-1, Spread LB-1, Spread LB-2, Spread LB-3";
                        _chartPaneViewModels.Add(new PricePaneViewModel_EightLines_Backtest(this, seriesData, avgSeries, avgPlusThreeSD, avgPlusTwoSD, avgPlusOneSD, avgMinusOneSD, avgMinusTwoSD, avgMinusThreeSD, strCompCaption)
                        {
                            Title = strSymbolOne,
                            IsFirstChartPane = true,
                            ViewportManager = _viewportManager
                        });
                        break;

                    default:
                        break;
                }

                // Each case builds one series, trims it to the upper pane's dates and adds it as
                // the last pane, the only pane that can be closed.
                switch (this.SecondComboSelected)
                {
                    case "Correlations":
                        // Fetched fresh from the service over the back-test date range. A null
                        // result uses break, not return, so SetZoomMode still runs. The other
                        // cases return on empty data and skip it.
                        seriesData = GenerateCompleteCorrelation(strSymbolOne, strSymbolTwo);
                        if (seriesData == null) break;
                        AdjustPriceSeriesData(ref seriesData);
                        _chartPaneViewModels.Add(new SecondChartsPane_BackTest(this, seriesData)
                        {
                            Title = "Correlations",
                            ClosePaneCommand = closePaneCommand,
                            IsLastChartPane = true
                        });
                        break;

                    case "Price Ratios":
                        seriesData = GeneratePriceSeries(Utility.m_lstPriceRatio_BT);
                        if (seriesData == null || seriesData.Count() < 1) return;
                        AdjustPriceSeriesData(ref seriesData);
                        _chartPaneViewModels.Add(new SecondChartsPane_BackTest(this, seriesData)
                        {
                            Title = "Price Ratios",
                            ClosePaneCommand = closePaneCommand,
                            IsLastChartPane = true
                        });
                        break;

                    case "Ratio Z-Scores":

                        // Uses the stored z-scores when there are any. Otherwise it computes them
                        // here from the stored ratio series.
                        if (Utility.m_lstPriceRatioZScore_BT == null || Utility.m_lstPriceRatioZScore_BT.Count < 1)
                        {
                            List<ChartData> lstData = PrepareRatioZScoreData(true);
                            seriesData = GeneratePriceSeries(lstData);
                        }
                        else
                        {
                            seriesData = GeneratePriceSeries(Utility.m_lstPriceRatioZScore_BT);
                        }
                        if (seriesData == null || seriesData.Count() < 1) return;
                        AdjustPriceSeriesData(ref seriesData);
                        _chartPaneViewModels.Add(new SecondChartsPane_BackTest(this, seriesData)
                        {
                            Title = "Ratio Z-Scores",
                            ClosePaneCommand = closePaneCommand,
                            IsLastChartPane = true
                        });
                        break;

                    case "Spreads":
                        seriesData = GeneratePriceSeries(Utility.m_lstSpreads_BT);
                        if (seriesData == null || seriesData.Count() < 1) return;
                        AdjustPriceSeriesData(ref seriesData);
                        _chartPaneViewModels.Add(new SecondChartsPane_BackTest(this, seriesData)
                        {
                            Title = "Spreads",
                            ClosePaneCommand = closePaneCommand,
                            IsLastChartPane = true
                        });
                        break;

                    case "Spread Z-Scores":
                        // Passing false makes PrepareRatioZScoreData work on the spread series
                        // instead of the ratio series.
                        if (Utility.m_lstSpreadZScore_BT == null || Utility.m_lstSpreadZScore_BT.Count < 1)
                        {
                            List<ChartData> lstData = PrepareRatioZScoreData(false);
                            seriesData = GeneratePriceSeries(lstData);
                        }
                        else
                        {
                            seriesData = GeneratePriceSeries(Utility.m_lstSpreadZScore_BT);
                        }
                        if (seriesData == null || seriesData.Count() < 1) return;
                        AdjustPriceSeriesData(ref seriesData);
                        _chartPaneViewModels.Add(new SecondChartsPane_BackTest(this, seriesData)
                        {
                            Title = "Spread Z-Scores",
                            ClosePaneCommand = closePaneCommand,
                            IsLastChartPane = true
                        });
                        break;

                    default:
                        break;

                }

                // Zoom is chosen as the mode after the panes are added, so a new draw always
                // starts in zoom rather than pan.
                SetZoomMode();

            }
            catch (System.Net.WebException excp)
            {
                // Connection failures get the network message. Exceptions of other types are not
                // caught here.
                MessageBox.Show(Utility.NetworkErrorMessage(), "Backtest", MessageBoxButton.OK);
            }
            catch (System.ServiceModel.FaultException excp)
            {
                // Service faults show the same timed-out message as a real timeout.
                MessageBox.Show(Utility.TimedOutErrorMessage(), "Backtest", MessageBoxButton.OK);
            }
            catch (System.TimeoutException excp)
            {
                MessageBox.Show(Utility.TimedOutErrorMessage(), "Backtest", MessageBoxButton.OK);
            }
        }
        /// <summary>
        /// Expects the series in ascending date order, as PrepareSeriesData gives it. For example,
        /// if the upper pane starts at this series' sixth point, the first five points are removed.
        /// If every point lies outside the span, the series ends empty and the caller still adds
        /// the pane.
        /// </summary>
        void AdjustPriceSeriesData(ref PriceSeries series)
        {
            if (_TopChartStartDate == null || _TopChartLastDate == null) return;
            if (series == null || series.Count() < 1) return;
            // Drops the points before the upper chart's first date, then those after its last
            // date, so both panes share the same date span on the shared X axis.
            while (series.Count > 0 && series[0].DateTime < _TopChartStartDate.Value)
            {
                series.RemoveAt(0);
            }
            while (series.Count > 0 && series[series.Count() - 1].DateTime > _TopChartLastDate.Value)
            {
                series.RemoveAt(series.Count() - 1);
            }
        }
        /// <summary>
        /// Reads the stored series in its stored order and writes one z-score per point in that
        /// same order. GeneratePriceSeries sorts the result later. A null or empty stored series
        /// gives an empty list, which the caller turns into a null series and stops on. The window
        /// length comes from the StdDevPeriodForBT setting.
        /// </summary>
        List<ChartData> PrepareRatioZScoreData(bool bIsPriceRatio)
        {
            int nCount = 0;
            int nPeriod = Properties.Settings.Default.StdDevPeriodForBT;
            List<ChartData> newDataList = new List<ChartData>();
            if (bIsPriceRatio)
            {
                nCount = Utility.m_lstPriceRatio_BT?.Count ?? 0;
                for (int i = 0; i < nCount; i++)
                {
                    ChartData objPriceRatio = Utility.m_lstPriceRatio_BT.ElementAt(i);
                    // The list is newest first, so the window of nPeriod points starting at the
                    // current point trails back in time. For example, with 100 points and a period
                    // of 30, point 0 (the newest) uses points 0 to 29 and point 90 uses only
                    // points 90 to 99.
                    List<double> lstSlicedData = Utility.m_lstPriceRatio_BT.Skip(i).Take(nPeriod).Select(c => c.SpreadValue).ToList();
                    double stdDev = CalculatorEx.StandardDeviation(lstSlicedData);
                    // A window shorter than 20 points gives a z-score of 0. Near the end of the
                    // list, at the oldest points, the window shrinks, so the oldest 19 points
                    // always get 0, and if the period is set below 20, every point gets 0.
                    if (lstSlicedData.Count < 20)
                        stdDev = 0.0;
                    double average = lstSlicedData.Average();
                    double zScore = 0.0;
                    // A flat window has a standard deviation of 0 and is given a z-score of 0
                    // instead of dividing. For example, a value of 2.0 with a window average of
                    // 1.5 and a deviation of 0.25 gives (2.0 - 1.5) / 0.25 = 2.0.
                    if (stdDev != 0.0)
                        zScore = (objPriceRatio.SpreadValue - average) / stdDev;
                    newDataList.Add(new ChartData() { SpreadDate = objPriceRatio.SpreadDate, SpreadValue = zScore });
                }
            }
            else // Spread ZScore
            {
                // Same calculation as the ratio branch, run on the spread series.
                nCount = Utility.m_lstSpreads_BT?.Count ?? 0;
                for (int i = 0; i < nCount; i++)
                {
                    ChartData objSpread = Utility.m_lstSpreads_BT.ElementAt(i);
                    List<double> lstSlicedData = Utility.m_lstSpreads_BT.Skip(i).Take(nPeriod).Select(c => c.SpreadValue).ToList();
                    double stdDev = CalculatorEx.StandardDeviation(lstSlicedData);
                    if (lstSlicedData.Count < 20)
                        stdDev = 0.0;
                    double average = lstSlicedData.Average();
                    double zScore = 0.0;
                    if (stdDev != 0.0)
                        zScore = (objSpread.SpreadValue - average) / stdDev;
                    newDataList.Add(new ChartData() { SpreadDate = objSpread.SpreadDate, SpreadValue = zScore });
                }
            }

            return newDataList;
        }
        /// <summary>
        /// Returns null when either fetch is empty. It goes through PrepareSeriesData(null), which
        /// is also null, when either series has fewer than two bars or the counts differ, so the
        /// correlation pane is skipped.
        /// </summary>
        PriceSeries GenerateCompleteCorrelation(string strSymbolOne, string strSymbolTwo)
        {

            DateTime dtStart = Utility._FromDateBT;
            DateTime dtEnd = Utility._ToDateBT;

            List<ChartData> newDataList = new List<ChartData>();

            // get symbol one data
            var resultOne = m_TransactionController.GetSymbolData(strSymbolOne, dtStart, dtEnd, Utility.m_strSession);
            if (resultOne == null || resultOne.Count() < 1) return null;
            var symbOneData = new List<PairTradeAnalyser.PTAService.Symbol>(resultOne);

            // get symbol two data
            var resultTwo = m_TransactionController.GetSymbolData(strSymbolTwo, dtStart, dtEnd, Utility.m_strSession);
            if (resultTwo == null || resultTwo.Count() < 1) return null;
            var symbTwoData = new List<PairTradeAnalyser.PTAService.Symbol>(resultTwo);

            if (symbOneData.Count < 2 || symbTwoData.Count < 2 || symbOneData.Count != symbTwoData.Count)
                return PrepareSeriesData(null);

            // make sure the order is in desc order
            int nCount = symbOneData.Count();
            // Only the first and last dates are compared. A series already in ascending order is
            // reversed to newest first, and an unordered series is not sorted.
            if (symbOneData[0].SymbolDate < symbOneData[nCount - 1].SymbolDate)
                symbOneData.Reverse();
            if (symbTwoData[0].SymbolDate < symbTwoData[nCount - 1].SymbolDate)
                symbTwoData.Reverse();

            int nPeriod = Properties.Settings.Default.StdDevPeriodForBT;
            // Walks from the oldest bar to the newest. The date lookup only checks that S2 has a
            // bar on that date. Both windows are then cut at the same index i, which pairs the
            // bars by position, not by date.
            for (int i = nCount - 1; i >= 0; i--)
            {
                var objOne = symbOneData.ElementAt(i);
                DateTime dtCur = objOne.SymbolDate;
                var objTwo = symbTwoData.Where(b => b.SymbolDate == dtCur).FirstOrDefault();
                if (objTwo != null)
                {
                    double[] arrOne = symbOneData.Skip(i).Take(nPeriod).Select(o => o.Close).ToArray();
                    double[] arrTwo = symbTwoData.Skip(i).Take(nPeriod).Select(t => t.Close).ToArray();
                    double dblCorrel = 0.0;
                    // A correlation is computed only for a full window. Otherwise the value is 0.
                    // For example, with 100 bars and a period of 30, the window is full only for i
                    // from 0 to 70, so the oldest 29 points get 0.
                    if (arrOne.Count() == nPeriod)
                    {
                        dblCorrel = CalculatorEx.ComputeCoeff(arrOne, arrTwo);
                    }
                    newDataList.Add(new ChartData() { SpreadDate = dtCur, SpreadValue = dblCorrel });
                }
            }// for

            // PrepareSeriesData sorts by date ascending, so the oldest-first order used while
            // adding does not matter.
            return PrepareSeriesData(newDataList);
        }
        /// <summary>
        /// Gives null for a null or empty list. Otherwise the series is sorted ascending by date,
        /// with only the date and the close filled in.
        /// </summary>
        private PriceSeries GeneratePriceSeries(List<ChartData> lstChartData)
        {
            var sortedList = GetOrderedList(lstChartData);// makes sorted by date

            return PrepareSeriesData(sortedList);
        }
        /// <summary>
        /// Each point becomes a PriceBar with only DateTime and Close set, so Open, High, Low and
        /// Volume keep their defaults. OrderBy is stable, so points with the same date stay in
        /// their input order and duplicates are kept.
        /// </summary>
        private PriceSeries PrepareSeriesData(List<ChartData> lstChartData)
        {
            if (lstChartData == null || lstChartData.Count() < 1)
                return null;

            PriceSeries seriesData = new PriceSeries();
            var lstSorted = lstChartData.OrderBy(o => o.SpreadDate);

            if (lstSorted == null || lstSorted.Count() < 1)
                return null;

            foreach (var rData in lstSorted)
            {
                PriceBar pb = new PriceBar
                {
                    DateTime = rData.SpreadDate,
                    Close = rData.SpreadValue
                };

                seriesData.Add(pb);
            }

            return seriesData;
        }
        /// <summary>
        /// Returns a new sorted list and leaves the caller's list in its stored order. That order
        /// is what PrepareRatioZScoreData depends on.
        /// </summary>
        List<ChartData> GetOrderedList(List<ChartData> lstData)
        {
            if (lstData == null || lstData.Count < 1) return null;
            var lstSorted = lstData.OrderBy(o => o.SpreadDate);
            if (lstSorted == null || lstSorted.Count() < 1) return null;

            return new List<ChartData>(lstSorted);
        }

        /// <summary>
        /// A new list is built on each read. The strings must match the first switch's case labels
        /// exactly, or DrawCharts falls to default and draws no upper pane.
        /// </summary>
        public IEnumerable<string> FirstCombo
        {
            get { return GetFirstComboElements(); }
        }

        /// <summary>
        /// Order of the choices offered in the first box.
        /// </summary>
        public List<string> GetFirstComboElements()
        {
            var l = new List<string>();
            l.Add("Normalized Prices");
            l.Add("Price Ratios with Levels");
            l.Add("Price Spreads with Levels");
            l.Add("S1 Prices");
            l.Add("S2 Prices");
            return l;
        }

        public IEnumerable<string> SecondCombo
        {
            get { return GetSecondComboElements(); }
        }
        string _FirstComboSelected;
        /// <summary>
        /// The setter raises no change notice and does not redraw. Drawing starts only through
        /// SelectionChanged or DrawChartsCommand.
        /// </summary>
        public string FirstComboSelected
        {
            get
            {
                return _FirstComboSelected;
            }
            set
            {
                _FirstComboSelected = value;
            }
        }

        string _SecondComboSelected;
        /// <summary>
        /// Also has no change notice. The value must match a case label in the second switch, or no
        /// lower pane is drawn.
        /// </summary>
        public string SecondComboSelected
        {
            get
            {
                return _SecondComboSelected;
            }
            set
            {
                _SecondComboSelected = value;
            }
        }

        /// <summary>
        /// The strings must match the second switch's case labels exactly.
        /// </summary>
        public List<string> GetSecondComboElements()
        {
            var l = new List<string>();
            l.Add("Correlations");
            l.Add("Price Ratios");
            l.Add("Ratio Z-Scores");
            l.Add("Spreads");
            l.Add("Spread Z-Scores");
            return l;
        }

        public ICommand ZoomModeCommand { get; private set; }
        public ICommand PanModeCommand { get; private set; }
        public ICommand ZoomExtentsCommand { get; private set; }
        public ICommand DrawChartsCommand { get; private set; }
        public ICommand SelectionChangedCommand { get; set; }

        public ICommand SymbolOneChangedCommand { get; set; }
        public ICommand SymbolTwoChangedCommand { get; set; }

        /// <summary>
        /// Replacing the collection raises a notice, but ClearCharts and DrawCharts work on
        /// whatever instance is current.
        /// </summary>
        public ObservableCollection<BaseChartPaneViewModel_BT> ChartPaneViewModels
        {
            get { return _chartPaneViewModels; }
            set
            {
                if (_chartPaneViewModels == value) return;
                _chartPaneViewModels = value;
                OnPropertyChanged("ChartPaneViewModels");
            }
        }
        /// <summary>
        /// The property raises a notice, but DrawCharts writes the field directly.
        /// </summary>
        public string VerticalChartGroupId
        {
            get { return _verticalChartGroupId; }
            set
            {
                if (_verticalChartGroupId == value) return;
                _verticalChartGroupId = value;
                OnPropertyChanged("VerticalChartGroupId");
            }
        }

        /// <summary>
        /// Equals skips the notice when the same range is set again.
        /// </summary>
        public IndexRange XVisibleRange
        {
            get { return _xAxisVisibleRange; }
            set
            {
                if (Equals(_xAxisVisibleRange, value)) return;

                _xAxisVisibleRange = value;
                OnPropertyChanged("XVisibleRange");
            }
        }

        /// <summary>
        /// Raises a notice on every set, even when the value is unchanged.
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

        /// <summary>
        /// Sets the two flags opposite to each other, so only one of pan and zoom is enabled.
        /// </summary>
        private void SetPanMode()
        {
            IsPanEnabled = true;
            IsZoomEnabled = false;
        }

        /// <summary>
        /// The mirror of SetPanMode. DrawCharts calls it after a successful draw.
        /// </summary>
        private void SetZoomMode()
        {
            IsPanEnabled = false;
            IsZoomEnabled = true;
        }
    }
}
