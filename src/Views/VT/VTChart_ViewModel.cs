/*
 * Builds the panes of a two-symbol chart view from price history fetched through a service client.
 * A change in either combo runs SelectionChanged, which clears the panes and, when both combos
 * hold a choice, calls DrawCharts. DrawCharts first runs CalculatePairData. That method downloads
 * both histories once into a newest-first cache and derives spreads, ratios, rolling levels,
 * z-scores and correlations into the class's list fields. DrawCharts then adds one top pane chosen
 * by the first combo and one lower pane chosen by the second, trimming the lower series to the top
 * pane's date range. The top pane gets a fresh viewport manager that zoom-to-extents animates, and
 * zoom and pan are switched as a pair through bound commands.
 */
namespace PairTradeAnalyser.Views.VT
{
    using Abt.Controls.SciChart;
    using Abt.Controls.SciChart.Visuals;
    using PairTradeAnalyser.PTAService;

    using Models;

    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    using System.Linq;

    using System.Windows;
    using System.Windows.Input;

    using PairTradeAnalyser.Common;
    using PairTradeAnalyser.Library;

    /// <summary>
    /// State lives in fields that persist between draws. The symbol cache in m_dictSymbols is
    /// filled once and reused. The derived lists are cleared and refilled by each CalculatePairData
    /// run that gets past its early returns, and the panes read whatever the last run left in them.
    /// </summary>
    public class VTChart_ViewModel : BaseViewModel
    {
        /// <summary>
        /// Every download shown here goes through this one client. When a call fails with a
        /// WebException, FaultException or TimeoutException, the message box comes from DrawCharts,
        /// whose try block wraps the downloads it triggers.
        /// </summary>
        private Service1Client m_TransactionController = new Service1Client();

        /// <summary>
        /// Backs XVisibleRange.
        /// </summary>
        private IndexRange _xAxisVisibleRange;

        private readonly ICommand _closePaneCommand;

        /// <summary>
        /// Kept opposite to each other by SetZoomMode and SetPanMode, and DrawCharts ends by
        /// choosing zoom.
        /// </summary>
        private bool _isPanEnabled;
        private bool _isZoomEnabled;
        /// <summary>
        /// A fresh GUID string per DrawCharts call, written to the field rather than through the
        /// VerticalChartGroupId property.
        /// </summary>
        private string _verticalChartGroupId;
        /// <summary>
        /// Created anew in each DrawCharts and handed to the top pane, which is how ZoomExtends
        /// reaches the current chart; it stays null until the first draw.
        /// </summary>
        private IViewportManager _viewportManager;

        /// <summary>
        /// First and last dates of the top pane's series, set only by the three price cases of
        /// DrawCharts. AdjustPriceSeriesData trims each lower pane to this range and does nothing
        /// while either date is null.
        /// </summary>
        private DateTime? _TopChartStartDate;
        private DateTime? _TopChartLastDate;

        /// <summary>
        /// Each command wraps a parameterless method. SelectionChangedCommand clears the panes
        /// before drawing, while DrawChartsCommand draws straight into the panes already present,
        /// so new ones are appended after them.
        /// </summary>
        public VTChart_ViewModel()
        {
            ZoomModeCommand = new ActionCommand(SetZoomMode);
            PanModeCommand = new ActionCommand(SetPanMode);
            ZoomExtentsCommand = new ActionCommand(ZoomExtends);
            DrawChartsCommand = new ActionCommand(DrawCharts);
            SelectionChangedCommand = new ActionCommand(SelectionChanged);
        }

        /// <summary>
        /// Exposed to the view as ChartPaneViewModels. DrawCharts appends to it, ClearCharts
        /// empties it, and the close command given to a lower pane removes that pane from it.
        /// </summary>
        private ObservableCollection<BaseChartPaneViewModel_VT> _chartPaneViewModels = new ObservableCollection<BaseChartPaneViewModel_VT>();

        /// <summary>
        /// Replaced on each CalculatePairData run with the service's symbol list, and used only as
        /// the source of the two lot sizes.
        /// </summary>
        private List<CFutures> m_lstSymbols = new List<CFutures>();

        /// <summary>
        /// History cache keyed by trimmed symbol, each value sorted newest first. It is filled only
        /// while the dictionary is empty, so later runs reuse the first downloads even if the chart
        /// symbols have changed.
        /// </summary>
        private Dictionary<string, ObservableCollection<Symbol>> m_dictSymbols = new Dictionary<string, ObservableCollection<Symbol>>();

        /// <summary>
        /// Closes of each symbol as chart points in cache order, newest first, rebuilt on each run
        /// that reaches them.
        /// </summary>
        private List<ChartData> m_lstPriceSOne = new List<ChartData>();
        private List<ChartData> m_lstPriceSTwo = new List<ChartData>();

        /// <summary>
        /// Close of symbol one minus close of symbol two for every date both share, newest first,
        /// so index 0 is the current spread.
        /// </summary>
        private List<ChartData> m_lstSpreads = new List<ChartData>();

        /// <summary>
        /// Close of symbol one divided by close of symbol two over the same shared dates as
        /// m_lstSpreads, so the two lists have the same length and order.
        /// </summary>
        private List<ChartData> m_lstPriceRatio = new List<ChartData>();

        /// <summary>
        /// One row per date of symbol one's return list that symbol two's list also has, newest
        /// first after the final Reverse. Each row holds the rolling correlation, the volatility
        /// gap, and the rolling mean and STD of ratio and spread.
        /// </summary>
        private List<BackTestData> m_lstBTD = new List<BackTestData>();

        /// <summary>
        /// These level lists are built from m_lstBTD rows. Each point is that row's rolling ratio
        /// mean, with the U lists adding and the L lists subtracting 1, 2 or 3 rolling STDs as
        /// their digit says.
        /// </summary>
        private List<ChartData> m_lstPriceRatioChartLevelsMean = new List<ChartData>();

        private List<ChartData> m_lstPriceRatioChartLevels = new List<ChartData>();

        private List<ChartData> m_lstPriceRatioChartLevelsU3 = new List<ChartData>();

        private List<ChartData> m_lstPriceRatioChartLevelsU2 = new List<ChartData>();

        private List<ChartData> m_lstPriceRatioChartLevelsU1 = new List<ChartData>();

        private List<ChartData> m_lstPriceRatioChartLevelsL3 = new List<ChartData>();

        private List<ChartData> m_lstPriceRatioChartLevelsL2 = new List<ChartData>();

        private List<ChartData> m_lstPriceRatioChartLevelsL1 = new List<ChartData>();

        /// <summary>
        /// Same construction as the ratio levels above, from each row's rolling spread mean and
        /// STD.
        /// </summary>
        private List<ChartData> m_lstSpreadChartLevelsMean = new List<ChartData>();

        private List<ChartData> m_lstSpreadChartLevels = new List<ChartData>();

        private List<ChartData> m_lstSpreadChartLevelsU3 = new List<ChartData>();

        private List<ChartData> m_lstSpreadChartLevelsU2 = new List<ChartData>();

        private List<ChartData> m_lstSpreadChartLevelsU1 = new List<ChartData>();

        private List<ChartData> m_lstSpreadChartLevelsL1 = new List<ChartData>();

        private List<ChartData> m_lstSpreadChartLevelsL2 = new List<ChartData>();

        private List<ChartData> m_lstSpreadChartLevelsL3 = new List<ChartData>();
        /// <summary>
        /// Rolling correlation filled by GenerateCompleteCorrelation from the cache, one point per
        /// shared date that has a full StdDevPeriodForBT window.
        /// </summary>
        private List<ChartData> m_lstCorrelations = new List<ChartData>();
        /// <summary>
        /// Z-scores from CalculateZScores, in the same newest-first order as m_lstSpreads and
        /// m_lstPriceRatio.
        /// </summary>
        private List<ChartData> m_lstSpreadZScore = new List<ChartData>();
        private List<ChartData> m_lstPriceRatioZScore = new List<ChartData>();

        /// <summary>
        /// Summary values of the ratio list. Min and Max scan all entries, Mean and STD use the
        /// newest StdDevPeriod entries, and Current is the newest ratio.
        /// </summary>
        public double m_dPriceRatioMin = 0.0;
        public double m_dPriceRatioMax = 0.0;
        public double m_dPriceRatioMean = 0.0;
        public double m_dPriceRatioCurrent = 0.0;
        public double m_dPriceRatioZScore = 0.0;
        public double m_dPriceRatioSTD = 0.0;

        /// <summary>
        /// Mean plus or minus one to three STDs, set only when CalculatePairData runs with
        /// bShowResults true.
        /// </summary>
        public double m_dPriceRatioUpperBandThree = 0.0;
        public double m_dPriceRatioUpperBandTwo = 0.0;
        public double m_dPriceRatioUpperBandOne = 0.0;

        public double m_dPriceRatioLowerBandThree = 0.0;
        public double m_dPriceRatioLowerBandTwo = 0.0;
        public double m_dPriceRatioLowerBandOne = 0.0;

        //Spreads---------------------------------------------
        public double m_dSpreadMin = 0.0;
        /// <summary>
        /// Set together with m_dSpreadMin from m_lstSpreads: Max over all spreads, Mean and STD
        /// over the newest StdDevPeriod, Current from index 0.
        /// </summary>
        public double m_dSpreadMax = 0.0;
        public double m_dSpreadMean = 0.0;
        public double m_dSpreadCurrent = 0.0;
        public double m_dSpreadZScore = 0.0;
        public double m_dSpreadSTD = 0.0;

        /// <summary>
        /// Spread bands, built the same way as the ratio bands and only when bShowResults is true.
        /// </summary>
        public double m_dSpreadUpperBandThree = 0.0;
        public double m_dSpreadUpperBandTwo = 0.0;
        public double m_dSpreadUpperBandOne = 0.0;

        public double m_dSpreadLowerBandThree = 0.0;
        public double m_dSpreadLowerBandTwo = 0.0;
        public double m_dSpreadLowerBandOne = 0.0;

        /// <summary>
        /// Newest closes of the two symbols, taken from the first cached entry when bShowResults is
        /// true.
        /// </summary>
        public double m_dLTPOne = 0.0;
        public double m_dLTPTwo = 0.0;

        /// <summary>
        /// Lot sizes found in m_lstSymbols by trimmed symbol name. CalculateCashNeutrality
        /// multiplies them by the newest closes.
        /// </summary>
        int m_nLotSizeOne = 0;
        int m_nLotSizeTwo = 0;

        /// <summary>
        /// Scratch values that CalculateCashNeutrality overwrites on each of its seven passes;
        /// after it runs they hold the last mix, 3 and 2.
        /// </summary>
        int m_nMultiplierOne = 0;
        int m_nMultiplierTwo = 0;
        /// <summary>
        /// One entry per lot mix: symbol one's notional as a percentage of symbol two's, rounded to
        /// two places, followed by the two multipliers.
        /// </summary>
        private List<Tuple<double, int, int>> m_lstLotMixes = new List<Tuple<double, int, int>>();

        /// <summary>
        /// Zero makes CalculatePairData fill the cache with GetSymbolData; any other value makes it
        /// use GetSymbolSpotData.
        /// </summary>
        int m_nDataToAnalise = 0;

        /// <summary>
        /// Volatility of each symbol from CalculateHAV over its full cached history, and the gap of
        /// two over one relative to one.
        /// </summary>
        public double m_dHAVOne = 0.0;
        public double m_dHAVTwo = 0.0;

        public double m_dDiffinHAV = 0.0;

        public double m_dCorrelation = 0.0;

        private String _FirstComboSelected;
        private String _SecondComboSelected;

        /// <summary>
        /// Rebuilt on each read. A selected value that matches no case of the first switch in
        /// DrawCharts adds no top pane.
        /// </summary>
        public IEnumerable<String> FirstCombo
        {
            get { return GetFirstComboElements(); }
        }

        /// <summary>
        /// Returns a new list on every call, so a change made by a caller does not carry over to
        /// the next read.
        /// </summary>
        public List<String> GetFirstComboElements()
        {
            return new List<String>
            {
                "Normalized Prices",
                "S1 Prices",
                "S2 Prices"
            };
        }

        /// <summary>
        /// Items for the lower pane; each one is a case label of the second switch in DrawCharts.
        /// </summary>
        public IEnumerable<String> SecondCombo
        {
            get
            {
                return GetSecondComboElements();
            }
        }
        /// <summary>
        /// Plain storage with no change notification; SelectionChanged reads it after the view has
        /// set it.
        /// </summary>
        public String FirstComboSelected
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

        public String SecondComboSelected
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
        /// The five labels correspond one to one with the cases of the second switch in DrawCharts,
        /// so renaming one without the other stops that pane from drawing.
        /// </summary>
        public List<String> GetSecondComboElements()
        {
            return new List<String>
            {
                "Correlations",
                "Price Ratios",
                "Ratio Z-Scores",
                "Spreads",
                "Spread Z-Scores"
            };
        }

        /// <summary>
        /// Runs on each combo change. The panes are cleared first, so a selection that draws
        /// nothing still leaves the view empty instead of showing the previous panes.
        /// </summary>
        public void SelectionChanged()
        {
            ClearCharts();

            // A combo with no choice yet, or a placeholder, stops here before any service call is
            // made.
            if (FirstComboSelected == null || SecondComboSelected == null
                || FirstComboSelected.Equals("--Select--") || SecondComboSelected.Equals("--Select--"))
            {
                return;
            }
            else
            {
                DrawCharts();
            }
        }

        /// <summary>
        /// Works in two stages inside one try: CalculatePairData refreshes the derived lists, then
        /// each switch adds at most one pane. Any early return skips the rest, including
        /// SetZoomMode, and a return in the second switch leaves the top pane already added. Only
        /// the top pane gets the viewport manager and IsFirstChartPane; only the lower pane gets
        /// the close command and IsLastChartPane.
        /// </summary>
        private void DrawCharts()
        {
            // A new group id and viewport manager per draw, so ZoomExtends acts on the panes of
            // this draw.
            _verticalChartGroupId = Guid.NewGuid().ToString();
            _viewportManager = new DefaultViewportManager();

            // Closing only removes the pane from the collection. The lower pane is the only one
            // given this command.
            var closePaneCommand = new ActionCommand<IChildPane>((pane) =>
            {
                _chartPaneViewModels.Remove((BaseChartPaneViewModel_VT)pane);
            });

            // Both symbols come from static state in Utility, read once per draw and used by every
            // download below.
            String symbolOne = Utility._SymbolOneVTChart;
            String symbolTwo = Utility._SymbolTwoVTChart;

            PriceSeries priceSeries = null;
            PriceSeries priceSeriesTwo = null;
            PriceSeries priceSeriesMean = null;

            PriceSeries priceSeriesLevelsU3 = null;
            PriceSeries priceSeriesLevelsU2 = null;
            PriceSeries priceSeriesLevelsU1 = null;
            PriceSeries priceSeriesLevelsL1 = null;
            PriceSeries priceSeriesLevelsL2 = null;
            PriceSeries priceSeriesLevelsL3 = null;

            try
            {

                // Passing true also runs the steps after the level lists, including
                // CalculateZScores, whose lists the two Z-score panes read.
                CalculatePairData(true);

                switch (FirstComboSelected)
                {
                    case "S1 Prices":
                        // A fresh download per draw, separate from the cache and kept in the order
                        // the service returns.
                        priceSeries = GetChartDataForSymbol(symbolOne);

                        // GetChartDataForSymbol returns an empty series rather than null, so Count
                        // is what decides here.
                        if (priceSeries == null || priceSeries.Count < 1)
                        {
                            return;
                        }
                        // The first bar returned is dropped before the range is taken, so the
                        // stored start date is that of the second bar.
                        priceSeries.RemoveAt(0);

                        _TopChartStartDate = priceSeries.First().DateTime;
                        _TopChartLastDate = priceSeries.Last().DateTime;

                        _chartPaneViewModels.Add(new PricePaneViewModel_VT(this, priceSeries, symbolOne) {Title = symbolOne, IsFirstChartPane = true, ViewportManager = _viewportManager });

                        break;
                    case "S2 Prices":
                        priceSeries = GetChartDataForSymbol(symbolTwo);

                        if (priceSeries == null || priceSeries.Count < 1)
                        {
                            return;
                        }
                        priceSeries.RemoveAt(0);

                        _TopChartStartDate = priceSeries.First().DateTime;
                        _TopChartLastDate = priceSeries.Last().DateTime;

                        _chartPaneViewModels.Add(new PricePaneViewModel_VT(this, priceSeries, symbolTwo) {Title = symbolTwo, IsFirstChartPane = true, ViewportManager = _viewportManager });

                        break;
                    case "Normalized Prices":
                        // Both series are downloaded, and unlike the single-symbol cases no bar is
                        // dropped. The top range comes from symbol one's full series.
                        priceSeries = GetChartDataForSymbol(symbolOne);
                        var priceSeriesTemp = GetChartDataForSymbol(symbolTwo);

                        if (priceSeries == null || priceSeries.Count < 1 || priceSeriesTemp == null
                            || priceSeriesTemp.Count < 1)
                        {
                            return;
                        }

                        _TopChartStartDate = priceSeries.First().DateTime;
                        _TopChartLastDate = priceSeries.Last().DateTime;

                        var priceSeriesAdjustedOne = new PriceSeries();
                        var priceSeriesAdjustedTwo = new PriceSeries();
                        var priceSeriesAdjustedTemp = new PriceSeries();

                        // Aligns the longer series to the dates of the shorter. Each bar of the
                        // shorter is looked up by exact DateTime in the longer, and matches are
                        // kept in the shorter's order. Example: 250 bars for symbol one and 260
                        // for symbol two keep all 250 of one plus the bars of two on those dates.
                        // Equal counts run neither branch.
                        if (priceSeries.Count() < priceSeriesTemp.Count())
                        {
                            foreach (var objBTOne in priceSeries)
                            {
                                var dt = priceSeriesTemp.FirstOrDefault(d => d.DateTime == objBTOne.DateTime);

                                if (dt != null)
                                {
                                    priceSeriesAdjustedTemp.Add(dt);
                                }
                            }


                            priceSeriesAdjustedOne = priceSeries;
                            priceSeriesAdjustedTwo = priceSeriesAdjustedTemp;

                        }
                        else if (priceSeriesTemp.Count() < priceSeries.Count())
                        {
                            foreach (var objBTTwo in priceSeriesTemp)
                            {
                                var dt = priceSeries.FirstOrDefault(d => d.DateTime == objBTTwo.DateTime);

                                if (dt != null)
                                {
                                    priceSeriesAdjustedTemp.Add(dt);
                                }
                            }

                            priceSeriesAdjustedOne = priceSeriesAdjustedTemp;
                            priceSeriesAdjustedTwo = priceSeriesTemp;

                        }

                        // An empty aligned series, as with equal counts or no shared dates, falls
                        // back to the two downloads as they are.
                        if (priceSeriesAdjustedOne.Count > 0)
                        {
                            _chartPaneViewModels.Add(new PricePaneViewModel_TwoLines_VT(this, priceSeriesAdjustedOne, priceSeriesAdjustedTwo, symbolOne, symbolTwo) {Title = "", IsFirstChartPane = true, ViewportManager = _viewportManager});
                        }
                        else
                        {
                            _chartPaneViewModels.Add(new PricePaneViewModel_TwoLines_VT(this, priceSeries, priceSeriesTemp, symbolOne, symbolTwo) {Title = "", IsFirstChartPane = true, ViewportManager = _viewportManager});
                        }

                        break;
                    // Level cases draw from the lists CalculatePairData just filled, sorted
                    // ascending, and all eight must be non-empty for a pane to be added. These
                    // cases do not set the top range, so lower panes are trimmed to the range of
                    // an earlier price draw, if any.
                    case "Price Ratios with Levels":
                        priceSeries = GeneratePriceSeries(m_lstPriceRatio);
                        priceSeriesMean = GeneratePriceSeries(m_lstPriceRatioChartLevelsMean);

                        priceSeriesLevelsU3 = GeneratePriceSeries(m_lstPriceRatioChartLevelsU3);
                        priceSeriesLevelsU2 = GeneratePriceSeries(m_lstPriceRatioChartLevelsU2);
                        priceSeriesLevelsU1 = GeneratePriceSeries(m_lstPriceRatioChartLevelsU1);
                        priceSeriesLevelsL1 = GeneratePriceSeries(m_lstPriceRatioChartLevelsL1);
                        priceSeriesLevelsL2 = GeneratePriceSeries(m_lstPriceRatioChartLevelsL2);
                        priceSeriesLevelsL3 = GeneratePriceSeries(m_lstPriceRatioChartLevelsL3);

                        if (priceSeries == null || priceSeries.Count() < 1 || priceSeriesMean == null || priceSeriesMean.Count() < 1
                            || priceSeriesLevelsU3 == null || priceSeriesLevelsU3.Count() < 1 || priceSeriesLevelsU2 == null || priceSeriesLevelsU2.Count() < 1
                            || priceSeriesLevelsU1 == null || priceSeriesLevelsU1.Count() < 1 || priceSeriesLevelsL1 == null || priceSeriesLevelsL1.Count() < 1
                            || priceSeriesLevelsL2 == null || priceSeriesLevelsL2.Count() < 1 || priceSeriesLevelsL3 == null || priceSeriesLevelsL3.Count() < 1)
                        {
                            return;
                        }

                        // Eight names in the same order as the eight series passed to the pane
                        // next.
                        var strRatioLines = "Ratio, Mean,Ratio UB-3, Ratio UB-2, Ratio UB-1, Ratio LB-1, Ratio LB-2, Ratio LB-3";

                        _chartPaneViewModels.Add(new PricePaneViewModel_EightLines_VT(this, priceSeries, priceSeriesMean, priceSeriesLevelsU3, priceSeriesLevelsU2, priceSeriesLevelsU1, priceSeriesLevelsL1, priceSeriesLevelsL2, priceSeriesLevelsL3, strRatioLines) {Title = "", IsFirstChartPane = true, ViewportManager = _viewportManager });
                        break;
                    case "Price Spreads with Levels":
                        // Same flow as the ratio case, fed from the spread list and the spread
                        // level lists.
                        priceSeries = GeneratePriceSeries(m_lstSpreads);
                        priceSeriesMean = GeneratePriceSeries(m_lstSpreadChartLevelsMean);

                        priceSeriesLevelsU3 = GeneratePriceSeries(m_lstSpreadChartLevelsU3);
                        priceSeriesLevelsU2 = GeneratePriceSeries(m_lstSpreadChartLevelsU2);
                        priceSeriesLevelsU1 = GeneratePriceSeries(m_lstSpreadChartLevelsU1);
                        priceSeriesLevelsL1 = GeneratePriceSeries(m_lstSpreadChartLevelsL1);
                        priceSeriesLevelsL2 = GeneratePriceSeries(m_lstSpreadChartLevelsL2);
                        priceSeriesLevelsL3 = GeneratePriceSeries(m_lstSpreadChartLevelsL3);

                        if (priceSeries == null || priceSeries.Count < 1 || priceSeriesMean == null || priceSeriesMean.Count() < 1
                            || priceSeriesLevelsU3 == null || priceSeriesLevelsU3.Count() < 1 || priceSeriesLevelsU2 == null || priceSeriesLevelsU2.Count() < 1
                            || priceSeriesLevelsU1 == null || priceSeriesLevelsU1.Count() < 1 || priceSeriesLevelsL1 == null || priceSeriesLevelsL1.Count() < 1
                            || priceSeriesLevelsL2 == null || priceSeriesLevelsL2.Count() < 1 || priceSeriesLevelsL3 == null || priceSeriesLevelsL3.Count() < 1)
                        {
                            return;
                        }

                        var stSpreadLines = "Spread, Mean, Spread UB-3, Spread UB-2, Spread UB-1, Spread LB-1, Spread LB-2, Spread LB-3";

                        _chartPaneViewModels.Add(new PricePaneViewModel_EightLines_VT(this, priceSeries, priceSeriesMean, priceSeriesLevelsU3, priceSeriesLevelsU2, priceSeriesLevelsU1, priceSeriesLevelsL1, priceSeriesLevelsL2, priceSeriesLevelsL3, stSpreadLines) {Title = "", IsFirstChartPane = true, ViewportManager = _viewportManager});
                        break;
                }

                // Each case builds an ascending series, trims it to the top pane's range and adds
                // it as the last pane with the close command.
                switch (SecondComboSelected)
                {
                    case "Correlations":
                        // Downloads both histories again rather than reading the cache, and uses
                        // StdDevPeriod, not the StdDevPeriodForBT that m_lstCorrelations uses.
                        priceSeries = GenerateCompleteCorrelationSeries(Utility._SymbolOneVTChart, Utility._SymbolTwoVTChart);

                        if (priceSeries == null || priceSeries.Count < 1)
                        {
                            return;
                        }

                        // Passed by ref, but the method only removes bars from the series it is
                        // given.
                        AdjustPriceSeriesData(ref priceSeries);

                        _chartPaneViewModels.Add(new SecondChartsPane_VT(this, priceSeries) {Title = "Correlations", ClosePaneCommand = closePaneCommand, IsLastChartPane = true });
                        break;
                    case "Price Ratios":
                        // The raw ratio list, sorted ascending; its rolling levels are used only
                        // by the first switch.
                        priceSeries = GeneratePriceSeries(m_lstPriceRatio);

                        if (priceSeries == null || priceSeries.Count < 1)
                        {
                            return;
                        }

                        AdjustPriceSeriesData(ref priceSeries);

                        _chartPaneViewModels.Add(new SecondChartsPane_VT(this, priceSeries) {Title = "Price Ratios", ClosePaneCommand = closePaneCommand, IsLastChartPane = true });
                        break;
                    case "Ratio Z-Scores":
                        // Filled by CalculateZScores during CalculatePairData, because
                        // bShowResults was true.
                        priceSeries = GeneratePriceSeries(m_lstPriceRatioZScore);
                        
                        if (priceSeries == null || priceSeries.Count < 1)
                        {
                            return;
                        }

                        AdjustPriceSeriesData(ref priceSeries);

                        _chartPaneViewModels.Add(new SecondChartsPane_VT(this, priceSeries) {Title = "Ratio Z-Scores", ClosePaneCommand = closePaneCommand, IsLastChartPane = true });
                        break;
                    case "Spreads":
                        // The raw spread list, not its levels.
                        priceSeries = GeneratePriceSeries(m_lstSpreads);
                        
                        if (priceSeries == null || priceSeries.Count < 1)
                        {
                            return;
                        }

                        AdjustPriceSeriesData(ref priceSeries);

                        _chartPaneViewModels.Add(new SecondChartsPane_VT(this, priceSeries) {Title = "Spreads", ClosePaneCommand = closePaneCommand, IsLastChartPane = true});
                        break;
                    case "Spread Z-Scores":
                        // Spread z-scores share the spread list's dates, so this pane covers the
                        // same days as the Spreads pane.
                        priceSeries = GeneratePriceSeries(m_lstSpreadZScore);
                        
                        if (priceSeries == null || priceSeries.Count < 1)
                        {
                            return;
                        }

                        AdjustPriceSeriesData(ref priceSeries);
                      
                        _chartPaneViewModels.Add(new SecondChartsPane_VT(this, priceSeries) {Title = "Spread Z-Scores", ClosePaneCommand = closePaneCommand, IsLastChartPane = true});
                        break;
                }

                // Reached only when neither switch returned early.
                SetZoomMode();
            }
            catch (System.Net.WebException)
            {
                // A network failure in any download in the try, including those inside
                // CalculatePairData, ends the draw with a message; panes already added stay.
                MessageBox.Show(Utility.NetworkErrorMessage(), "Virtual Trade", MessageBoxButton.OK);
            }
            catch (System.ServiceModel.FaultException)
            {
                // Service faults and timeouts share the timed-out message. Exception types not
                // listed here are not caught by DrawCharts.
                MessageBox.Show(Utility.TimedOutErrorMessage(), "Virtual Trade", MessageBoxButton.OK);
            }
            catch (TimeoutException)
            {
                MessageBox.Show(Utility.TimedOutErrorMessage(), "Virtual Trade", MessageBoxButton.OK);
            }
        }

        /// <summary>
        /// Fetches two years of both symbols from the service and orders each newest first. For
        /// each date of symbol one except the oldest that symbol two also has, it correlates the
        /// close windows running from that date back StdDevPeriod entries. Windows shorter than the
        /// period still add a point with value 0. Returns null when a download is empty, has fewer
        /// than two entries, or the counts differ.
        /// </summary>
        private PriceSeries GenerateCompleteCorrelationSeries(String strSymbolOne, String strSymbolTwo)
        {
            DateTime endDate = DateTime.Today;
            DateTime startDate = endDate.AddYears(-2);

            List<ChartData> lstSymbolData = new List<ChartData>();

            //******Symbol One************
            ObservableCollection<Symbol> colSymbolsOne = m_TransactionController.GetSymbolData(strSymbolOne, startDate, endDate, Utility.m_strSession);

            if (colSymbolsOne == null || colSymbolsOne.Count < 1)
            {
                return null;
            }

            List<Symbol> lstSymbolOne = new List<Symbol>(colSymbolsOne);

            //******Symbol Two************
            ObservableCollection<Symbol> colSymbolsTwo = m_TransactionController.GetSymbolData(strSymbolTwo, startDate, endDate, Utility.m_strSession);

            if (colSymbolsTwo == null || colSymbolsTwo.Count < 1)
            {
                return null;
            }

            List<Symbol> lstSymbolTwo = new List<Symbol>(colSymbolsTwo);

            // Equal counts are needed because both lists are indexed with the same i below, and
            // the order check of list two reads index nCountSymbolOne - 1.
            if (lstSymbolOne.Count < 2 || lstSymbolTwo.Count < 2
                || (lstSymbolOne.Count != lstSymbolTwo.Count))
            {
                return null;
            }

            int nCountSymbolOne = lstSymbolOne.Count();

            // Compares the first and last dates; an ascending download is reversed so that index 0
            // is the newest.
            if (lstSymbolOne[0].SymbolDate < lstSymbolOne[nCountSymbolOne - 1].SymbolDate)
            {
                lstSymbolOne.Reverse();
            }

            if (lstSymbolTwo[0].SymbolDate < lstSymbolTwo[nCountSymbolOne - 1].SymbolDate)
            {
                lstSymbolTwo.Reverse();
            }

            int nStdDevPeriod = Properties.Settings.Default.StdDevPeriod;

            // Starts at the second-oldest entry and walks to the newest. Example with 300 entries
            // and a period of 60: i from 298 down to 241 gives windows of 2 to 59 closes and adds
            // 0, while i from 240 down to 0 gives full windows.
            for (int i = nCountSymbolOne - 2; i >= 0; i--)
            {
                var objSymbol = lstSymbolOne.ElementAt(i);

                DateTime dtCur = objSymbol.SymbolDate;

                // A date must also exist in symbol two to add a point, but symbol two's window is
                // taken by position i, not by that date.
                var objSymbolTwo = lstSymbolTwo.Where(b => b.SymbolDate == dtCur)
                    .FirstOrDefault();

                if (objSymbolTwo != null)
                {
                    var priceSeries1 = lstSymbolOne.Skip(i).Take(nStdDevPeriod).Select(o => o.Close).ToArray();
                    var priceSeries2 = lstSymbolTwo.Skip(i).Take(nStdDevPeriod).Select(t => t.Close).ToArray();

                    double dCorrelation = 0;

                    if (priceSeries1.Count() == nStdDevPeriod)
                    {
                        dCorrelation = CalculatorEx.ComputeCoeff(priceSeries1, priceSeries2);
                    }

                    lstSymbolData.Add(new ChartData() { SpreadDate = objSymbol.SymbolDate, SpreadValue = dCorrelation });
                }
            }

            // Sorted ascending by date into bars that carry only date and close.
            return PrepareSeriesData(lstSymbolData);
        }

        /// <summary>
        /// Same fetch, checks and ordering as GenerateCompleteCorrelationSeries, but the loop
        /// includes the oldest entry. A window shorter than StdDevPeriod adds no point, so the
        /// series begins at the first full window.
        /// </summary>
        private PriceSeries GenerateCorrelation(String strSymbolOne, String strSymbolTwo)
        {
            DateTime endDate = DateTime.Today;
            DateTime startDate = endDate.AddYears(-2);

            List<ChartData> lstSymbolData = new List<ChartData>();

            //******Symbol One************
            ObservableCollection<Symbol> colSymbolsOne = m_TransactionController.GetSymbolData(strSymbolOne, startDate, endDate, Utility.m_strSession);

            if (colSymbolsOne == null || colSymbolsOne.Count < 1)
            {
                return null;
            }

            List<Symbol> lstSymbolOne = new List<Symbol>(colSymbolsOne);

            //******Symbol Two************
            ObservableCollection<Symbol> colSymbolsTwo = m_TransactionController.GetSymbolData(strSymbolTwo, startDate, endDate, Utility.m_strSession);

            if (colSymbolsTwo == null || colSymbolsTwo.Count < 1)
            {
                return null;
            }

            List<Symbol> lstSymbolTwo = new List<Symbol>(colSymbolsTwo);

            if (lstSymbolOne.Count < 2 || lstSymbolTwo.Count < 2
                || (lstSymbolOne.Count != lstSymbolTwo.Count))
            {
                return null;
            }

            int nCountSymbolOne = lstSymbolOne.Count();

            if (lstSymbolOne[0].SymbolDate < lstSymbolOne[nCountSymbolOne - 1].SymbolDate)
            {
                lstSymbolOne.Reverse();
            }

            if (lstSymbolTwo[0].SymbolDate < lstSymbolTwo[nCountSymbolOne - 1].SymbolDate)
            {
                lstSymbolTwo.Reverse();
            }

            int nStdDevPeriod = Properties.Settings.Default.StdDevPeriod;

            for (int i = nCountSymbolOne - 1; i >= 0; i--)
            {
                var objSymbol = lstSymbolOne.ElementAt(i);

                DateTime dtCur = objSymbol.SymbolDate;

                var objSymbolTwo = lstSymbolTwo.Where(b => b.SymbolDate == dtCur)
                    .FirstOrDefault();

                if (objSymbolTwo != null)
                {
                    var priceSeries1 = lstSymbolOne.Skip(i).Take(nStdDevPeriod).Select(o => o.Close).ToArray();
                    var priceSeries2 = lstSymbolTwo.Skip(i).Take(nStdDevPeriod).Select(t => t.Close).ToArray();

                    // With Take, the >= test passes only for full windows. With 300 entries and a
                    // period of 60, i from 240 down to 0 gives 241 points.
                    if (priceSeries1.Count() >= nStdDevPeriod)
                    {
                        double dCorrelation = CalculatorEx.ComputeCoeff(priceSeries1, priceSeries2);

                        lstSymbolData.Add(new ChartData() { SpreadDate = objSymbol.SymbolDate, SpreadValue = dCorrelation });
                    }
                }
            }

            return PrepareSeriesData(lstSymbolData);
        }

        /// <summary>
        /// A null or empty list gives null, because GetOrderedList passes null on and
        /// PrepareSeriesData turns it into null; otherwise the result is a close-only series in
        /// ascending date order.
        /// </summary>
        private PriceSeries GeneratePriceSeries(List<ChartData> lstChartData)
        {
            var orderedEnumerable = GetOrderedList(lstChartData);

            return PrepareSeriesData(orderedEnumerable);
        }

        /// <summary>
        /// Only SpreadDate and SpreadValue are read, so each point becomes a bar with DateTime and
        /// Close set and the other price fields unset. Sorting here makes the result ascending
        /// whatever order the input had.
        /// </summary>
        private PriceSeries PrepareSeriesData(List<ChartData> lstChartData)
        {
            if (lstChartData == null || lstChartData.Count() < 1)
            {
                return null;
            }

            var priceSeries = new PriceSeries();

            var orderedEnumerable = lstChartData.OrderBy(o => o.SpreadDate);

            if (orderedEnumerable == null || orderedEnumerable.Count() < 1)
            {
                return null;
            }

            foreach (var objChartData in orderedEnumerable)
            {
                var priceBar = new PriceBar() { DateTime = objChartData.SpreadDate, Close = objChartData.SpreadValue };

                priceSeries.Add(priceBar);
            }

            return priceSeries;
        }

        /// <summary>
        /// Returns a sorted copy; OrderBy leaves the input list's own order unchanged.
        /// </summary>
        private List<ChartData> GetOrderedList(List<ChartData> lstData)
        {
            if (lstData == null || lstData.Count < 1)
            {
                return null;
            }

            var orderedEnumerable = lstData.OrderBy(o => o.SpreadDate);

            if (orderedEnumerable == null || orderedEnumerable.Count() < 1)
            {
                return null;
            }

            return (new List<ChartData>(orderedEnumerable));
        }

        /// <summary>
        /// Bars are kept in the order the service returns them. A null download gives an empty
        /// series.
        /// </summary>
        private PriceSeries GetChartDataForSymbol(String strSymbol)
        {
            // Every download in this class uses this same two-year window ending today.
            DateTime endDate = DateTime.Today;
            DateTime startDate = endDate.AddYears(-2);

            var priceSeries = new PriceSeries();

            ObservableCollection<Symbol> colSymbols = m_TransactionController.GetSymbolData(strSymbol, startDate, endDate, Utility.m_strSession);

            if (colSymbols == null)
            {
                return priceSeries;
            }

            foreach (var objSymbol in colSymbols)
            {
                // Copies all OHLC fields and the volume, unlike PrepareSeriesData, which sets only
                // date and close.
                var priceBar = new PriceBar() { DateTime = objSymbol.SymbolDate, Open = objSymbol.Open, High = objSymbol.High, Low = objSymbol.Low, Close = objSymbol.Close, Volume = objSymbol.Volume };

                priceSeries.Add(priceBar);
            }

            return priceSeries;
        }

        /// <summary>
        /// Fills the cache if empty, then rebuilds from it the closes, the spreads and ratios on
        /// shared dates, the per-date rows with rolling correlation, volatility gap and rolling
        /// mean and STD, and the level lists. With bShowResults true it goes on to newest prices,
        /// lot sizes, lot mixes, volatilities, z-scores, single-value bands and the cached
        /// correlation. An early return leaves any list not yet cleared holding the previous run's
        /// values.
        /// </summary>
        private void CalculatePairData(bool bShowResults = false)
        {
            // Only the two chart symbols are fetched into the cache.
            List<String> lstSymbol = new List<String>();

            lstSymbol.Add(Utility._SymbolOneVTChart);
            lstSymbol.Add(Utility._SymbolTwoVTChart);

            // The symbol list is fetched on every run, even when the cache is reused, and an empty
            // list ends the run before any calculation.
            var allSymbols = m_TransactionController.GetSymbolList(Utility.m_strSession);

            if (allSymbols == null || allSymbols.Count < 1)
            {
                return;
            }

            m_lstSymbols = allSymbols.ToList();

            DateTime endDate = DateTime.Today;
            DateTime startDate = endDate.AddYears(-2);

            // Downloads happen only for an empty cache. A symbol whose download comes back empty
            // is not added, and once the cache holds the other symbol it is not fetched again on
            // later runs.
            if (m_dictSymbols.Count < 1)
            {
                foreach (var sy in lstSymbol)
                {
                    // A new collection per symbol, so an empty reply is not filled with the
                    // previous symbol's bars.
                    var priceSeries = new ObservableCollection<Symbol>();

                    if (m_nDataToAnalise == 0)
                    {
                        //We will use futures data
                        var objPriceSeries = m_TransactionController.GetSymbolData(sy.Trim(), startDate, endDate, Utility.m_strSession);

                        if (objPriceSeries != null && objPriceSeries.Count > 0)
                        {
                            priceSeries = objPriceSeries;
                        }
                    }
                    else
                    {
                        var objPriceSeries = m_TransactionController.GetSymbolSpotData(sy.Trim(), startDate, endDate, Utility.m_strSession);

                        if (objPriceSeries != null && objPriceSeries.Count > 0)
                        {
                            priceSeries = objPriceSeries;
                        }

                    }

                    if (priceSeries.Count > 0)
                    {
                        // Cached newest first: item [0] is the current day and Skip(i).Take(n)
                        // windows trail, as the calculations below take them.
                        m_dictSymbols.Add(sy.Trim(), new ObservableCollection<Symbol>(priceSeries.OrderByDescending(s => s.SymbolDate)));

                    }
                }
            }

            // The windows in this method and the z-scores use StdDevPeriod, the period the EOD
            // charts use; the cached correlation uses StdDevPeriodForBT.
            int nStdDevPeriod = Properties.Settings.Default.StdDevPeriod;

            if (m_dictSymbols.Count < 1)
            {
                return;
            }

            // On a dictionary, SingleOrDefault gives a default pair with a null Value when the
            // symbol is not cached, and the check below catches it.
            var objSymbolOne = m_dictSymbols.SingleOrDefault(so => so.Key == Utility._SymbolOneVTChart);
            var lstSymbolOne = objSymbolOne.Value;

            if (lstSymbolOne == null || lstSymbolOne.Count < 1)
            {
                return;
            }

            // Cleared only after symbol one is known to be cached, so an earlier return keeps the
            // previous closes.
            m_lstPriceSOne.Clear();
            foreach (Symbol so in lstSymbolOne)
            {
                m_lstPriceSOne.Add(new ChartData() { SpreadDate = so.SymbolDate, SpreadValue = so.Close, Symbol = so.SymbolName });
            }

            var objSymbolTwo = m_dictSymbols.SingleOrDefault(st => st.Key == Utility._SymbolTwoVTChart);

            // With symbol two missing, spreads and ratios are emptied and the run stops; the other
            // lists keep their earlier values.
            if (objSymbolTwo.Value == null)
            {
                m_lstSpreads.Clear();
                m_lstPriceRatio.Clear();

                return;
            }

            var lstSymbolTwo = objSymbolTwo.Value;

            if (lstSymbolTwo == null || lstSymbolTwo.Count < 1)
            {
                return;
            }

            m_lstPriceSTwo.Clear();
            foreach (Symbol so in lstSymbolTwo)
            {
                m_lstPriceSTwo.Add(new ChartData() { SpreadDate = so.SymbolDate, SpreadValue = so.Close, Symbol = so.SymbolName });
            }

            m_lstSpreads.Clear();

            // Walks symbol one newest first and matches symbol two by exact date, so the spread
            // list is newest first and leaves out dates only one symbol has. Example: closes of
            // 105 and 100 on one date give a spread of 5.
            foreach (var objSymbol in lstSymbolOne)
            {
                var dt = objSymbol.SymbolDate;

                var objClose = objSymbol.Close;

                var objSymbolTT = lstSymbolTwo.FirstOrDefault(t => t.SymbolDate == dt);

                if (objSymbolTT != null)
                {
                    var csData = new ChartData() { SpreadDate = objSymbolTT.SymbolDate, SpreadValue = objClose - objSymbolTT.Close };

                    m_lstSpreads.Add(csData);
                }
            }

            // Mean and STD use the newest nStdDevPeriod entries, and the current value is entry 0,
            // the newest. Min and Max use every entry.
            if (m_lstSpreads.Count > 1)
            {
                m_dSpreadMin = m_lstSpreads.Select(s => s.SpreadValue).Min();
                m_dSpreadMax = m_lstSpreads.Select(s => s.SpreadValue).Max();
                
                // Example with StdDevPeriod 20 and 250 spreads: Min and Max scan all 250, while
                // Mean and STD use spreads 0 to 19, the newest twenty.
                m_dSpreadMean = m_lstSpreads.Take(nStdDevPeriod).Select(s => s.SpreadValue).Average();
                m_dSpreadCurrent = m_lstSpreads[0].SpreadValue;

                List<double> lstTempSpreads = m_lstSpreads.Take(nStdDevPeriod).Select(s => s.SpreadValue).ToList();

                m_dSpreadSTD = CalculatorEx.StandardDeviation(lstTempSpreads);
            }

            // Rebuilt from scratch each run. The two cached collections are copied first, and the
            // loops below read only the copies.
            m_lstBTD.Clear();

            ObservableCollection<Symbol> lstSymbolsOne = new  ObservableCollection<Symbol>(lstSymbolOne);
            ObservableCollection<Symbol> lstSymbolsTwo = new ObservableCollection<Symbol>(lstSymbolTwo);
            List<SymbolDataForBackTest> lstSFBTOne = new List<SymbolDataForBackTest>();

            List<SymbolDataForBackTest> lstSFBTTwo = new List<SymbolDataForBackTest>();

            int nCountSymbolOne = lstSymbolsOne.Count();

            // The running value is an exponentially weighted volatility. Each step keeps 0.94 of
            // the previous squared value, adds 0.06 of the squared log return, and takes the
            // square root; it starts from 0.
            double dLogValue = 0;
            double dHAV = 0;

            // Runs from the second-oldest entry to the newest, so the recursion moves forward in
            // time. The log return divides each close by the entry after it, the previous day.
            // Each row stores the running value times the square root of 365. Example: a close of
            // 110 after 100 from a zero start gives log 1.1 ≈ 0.0953, running value √(0.06 ×
            // 0.00908) ≈ 0.0233, and a row HAV of about 0.446.
            for (int i = nCountSymbolOne - 2; i >= 0; i--)
            {
                if (i > lstSymbolTwo.Count)
                {
                    break;
                }

                var objSymbol = lstSymbolsOne.ElementAt(i);
                var objSymbolPrev = lstSymbolsOne.ElementAt(i + 1);

                SymbolDataForBackTest objSFBT = new SymbolDataForBackTest();

                objSFBT.TransactionDate = objSymbol.SymbolDate;
                objSFBT.Close = objSymbol.Close;

                dLogValue = Math.Log(objSymbol.Close / objSymbolPrev.Close);
                dHAV = Math.Sqrt(0.94 * Math.Pow(dHAV, 2) + 0.06 * Math.Pow(dLogValue, 2));
                objSFBT.HAV = dHAV * Math.Sqrt(365);

                lstSFBTOne.Add(objSFBT);
            }

            // Symbol two gets the same recursion from its own zero start, independent of symbol
            // one's dates.
            int nCountSymbolTwo = lstSymbolsTwo.Count();
            dLogValue = 0;
            dHAV = 0;
            for (int i = nCountSymbolTwo - 2; i >= 0; i--)
            {
                var objSymbol = lstSymbolsTwo.ElementAt(i);
                var objSymbolPrev = lstSymbolsTwo.ElementAt(i+1);

                SymbolDataForBackTest objSFBT = new SymbolDataForBackTest();

                objSFBT.TransactionDate = objSymbol.SymbolDate;
                objSFBT.Close = objSymbol.Close;

                dLogValue = Math.Log(objSymbol.Close / objSymbolPrev.Close);
                dHAV = Math.Sqrt(0.94 * Math.Pow(dHAV, 2) + 0.06 * Math.Pow(dLogValue, 2));
                objSFBT.HAV = dHAV * Math.Sqrt(365);

                lstSFBTTwo.Add(objSFBT);
            }

            // Number of return rows for symbol one, one fewer than its history; it bounds both
            // loops below.
            nCountSymbolOne = lstSFBTOne.Count();

            // Both lists are reversed back to newest first so that Skip(i) windows run the same
            // way as the cached history.
            lstSFBTOne.Reverse();
            lstSFBTTwo.Reverse();

            // Walks from the oldest row to the newest, and each date of symbol one found in symbol
            // two adds a row, so rows go in oldest first.
            for (int i = nCountSymbolOne - 1; i >= 0; i--)
            {
                SymbolDataForBackTest objSFBT = lstSFBTOne.ElementAt(i);

                DateTime dtCur = objSFBT.TransactionDate;

                var objSFBT1 = lstSFBTTwo.Where(b => b.TransactionDate == dtCur)
                    .FirstOrDefault();

                if (objSFBT1 != null)
                {
                    var priceSeries1 = lstSFBTOne.Skip(i).Take(nStdDevPeriod).Select(o => o.Close).ToArray();
                    // IndexOf finds the matched row in lstSFBTTwo, so symbol two's window starts
                    // at the same date as symbol one's even when the two lists are offset.
                    var priceSeries2 = lstSFBTTwo.Skip(lstSFBTTwo.IndexOf(objSFBT1)).Take(nStdDevPeriod).Select(t => t.Close).ToArray();

                    var objBT = new BackTestData();

                    objBT.TransactionDate = dtCur;

                    objBT.LTPOne = objSFBT.Close;
                    objBT.LTPTwo = objSFBT1.Close;

                    // Correlation of the two close windows, each up to StdDevPeriod values; near
                    // the oldest rows both windows are shorter.
                    objBT.Correlation = CalculatorEx.ComputeCoeff(priceSeries1, priceSeries2);

                    double dSigmaOne = objSFBT.HAV;
                    double dSigmaTwo = objSFBT1.HAV;

                    // Relative volatility gap. Example: a HAV of 0.20 for one and 0.25 for two
                    // gives (0.25 − 0.20) / 0.20 = 0.25.
                    objBT.DiffinHAV = ((dSigmaTwo - dSigmaOne)/dSigmaOne);

                    // Example: closes of 105 and 100 give a spread of 5 and a ratio of 1.05.
                    objBT.CurrentSpread = objSFBT.Close - objSFBT1.Close;
                    objBT.CurrentRatio = objSFBT.Close / objSFBT1.Close;

                    m_lstBTD.Add(objBT);
                }
            }

            // Back to newest first, so Skip(i).Take(n) below covers row i and the n − 1 rows
            // before it in time.
            m_lstBTD.Reverse();

            for (int i = nCountSymbolOne - 1; i >= 0; i--)
            {
                // Indexes past the end of m_lstBTD, one for each row lost to an unmatched date,
                // are skipped.
                if (i >= m_lstBTD.Count)
                {
                    continue;
                }

                var objBT = m_lstBTD.ElementAt(i);

                // Rolling mean and STD of ratio, then spread, over the window ending at row i's
                // date. Example: with a period of 20 and 250 rows, row 0 uses rows 0 to 19, and
                // rows from 231 on use shorter windows, down to a single row for row 249.
                var priceSeriesRatio = m_lstBTD.Skip(i).Take(nStdDevPeriod).Select(b => b.CurrentRatio).ToArray();

                objBT.PriceRatioSTD = CalculatorEx.StandardDeviation(priceSeriesRatio);
                objBT.PriceRatioMean = priceSeriesRatio.Average();

                priceSeriesRatio = m_lstBTD.Skip(i).Take(nStdDevPeriod).Select(b => b.CurrentSpread).ToArray();
                objBT.SpreadSTD = CalculatorEx.StandardDeviation(priceSeriesRatio);
                objBT.SpreadMean = priceSeriesRatio.Average();
            }

            // Emptied first so that the level lists hold only this run's points;
            // ClearChartLevelData covers all fourteen of them.
            ClearChartLevelData();

            // Each row adds one point to each of the fourteen lists, carrying its date, both
            // closes and the mean plus or minus k STDs. Example: a spread mean of 4 and STD of 1.5
            // give U3 8.5, U1 5.5, L2 1 and L3 −0.5.
            foreach (var objCBD in m_lstBTD)
            {
                m_lstSpreadChartLevelsU3.Add(new ChartData() { S1Close = objCBD.LTPOne, S2Close = objCBD.LTPTwo, SpreadDate = objCBD.TransactionDate, SpreadValue = objCBD.SpreadMean + 3 * objCBD.SpreadSTD });
                m_lstSpreadChartLevelsU2.Add(new ChartData() { S1Close = objCBD.LTPOne, S2Close = objCBD.LTPTwo, SpreadDate = objCBD.TransactionDate, SpreadValue = objCBD.SpreadMean + 2 * objCBD.SpreadSTD });
                m_lstSpreadChartLevelsU1.Add(new ChartData() { S1Close = objCBD.LTPOne, S2Close = objCBD.LTPTwo, SpreadDate = objCBD.TransactionDate, SpreadValue = objCBD.SpreadMean + 1 * objCBD.SpreadSTD });

                m_lstSpreadChartLevelsL1.Add(new ChartData() { S1Close = objCBD.LTPOne, S2Close = objCBD.LTPTwo, SpreadDate = objCBD.TransactionDate, SpreadValue = objCBD.SpreadMean - 1 * objCBD.SpreadSTD });
                m_lstSpreadChartLevelsL2.Add(new ChartData() { S1Close = objCBD.LTPOne, S2Close = objCBD.LTPTwo, SpreadDate = objCBD.TransactionDate, SpreadValue = objCBD.SpreadMean - 2 * objCBD.SpreadSTD });
                m_lstSpreadChartLevelsL3.Add(new ChartData() { S1Close = objCBD.LTPOne, S2Close = objCBD.LTPTwo, SpreadDate = objCBD.TransactionDate, SpreadValue = objCBD.SpreadMean - 3 * objCBD.SpreadSTD });

                m_lstSpreadChartLevelsMean.Add(new ChartData() { S1Close = objCBD.LTPOne, S2Close = objCBD.LTPTwo, SpreadDate = objCBD.TransactionDate, SpreadValue = objCBD.SpreadMean });

                //Stat Arb Series

                m_lstPriceRatioChartLevelsU3.Add(new ChartData() { S1Close = objCBD.LTPOne, S2Close = objCBD.LTPTwo, SpreadDate = objCBD.TransactionDate, SpreadValue = objCBD.PriceRatioMean + 3 * objCBD.PriceRatioSTD });
                m_lstPriceRatioChartLevelsU2.Add(new ChartData() { S1Close = objCBD.LTPOne, S2Close = objCBD.LTPTwo, SpreadDate = objCBD.TransactionDate, SpreadValue = objCBD.PriceRatioMean + 2 * objCBD.PriceRatioSTD });
                m_lstPriceRatioChartLevelsU1.Add(new ChartData() { S1Close = objCBD.LTPOne, S2Close = objCBD.LTPTwo, SpreadDate = objCBD.TransactionDate, SpreadValue = objCBD.PriceRatioMean + 1 * objCBD.PriceRatioSTD });

                m_lstPriceRatioChartLevelsL1.Add(new ChartData() { S1Close = objCBD.LTPOne, S2Close = objCBD.LTPTwo, SpreadDate = objCBD.TransactionDate, SpreadValue = objCBD.PriceRatioMean - 1 * objCBD.PriceRatioSTD });
                m_lstPriceRatioChartLevelsL2.Add(new ChartData() { S1Close = objCBD.LTPOne, S2Close = objCBD.LTPTwo, SpreadDate = objCBD.TransactionDate, SpreadValue = objCBD.PriceRatioMean - 2 * objCBD.PriceRatioSTD });
                m_lstPriceRatioChartLevelsL3.Add(new ChartData() { S1Close = objCBD.LTPOne, S2Close = objCBD.LTPTwo, SpreadDate = objCBD.TransactionDate, SpreadValue = objCBD.PriceRatioMean - 3 * objCBD.PriceRatioSTD });

                m_lstPriceRatioChartLevelsMean.Add(new ChartData() { S1Close = objCBD.LTPOne, S2Close = objCBD.LTPTwo, SpreadDate = objCBD.TransactionDate, SpreadValue = objCBD.PriceRatioMean });
            }

            // Ratios use the same date matching as the spreads, so the two lists line up entry for
            // entry.
            m_lstPriceRatio.Clear();
            foreach (var objSymbol in lstSymbolOne)
            {
                var dt = objSymbol.SymbolDate;

                var objClose = objSymbol.Close;

                var objSymbolTT = lstSymbolTwo.FirstOrDefault(t => t.SymbolDate == dt);

                if (objSymbolTT != null)
                {
                    var csData = new ChartData() { SpreadDate = objSymbolTT.SymbolDate, SpreadValue = objClose / objSymbolTT.Close };

                    m_lstPriceRatio.Add(csData);
                }
            }

            // The spread count stands in for the ratio count, since both lists come from the same
            // matched dates.
            if (m_lstSpreads.Count > 1)
            {
                m_dPriceRatioMin = m_lstPriceRatio.Select(p => p.SpreadValue).Min();
                m_dPriceRatioMax = m_lstPriceRatio.Select(p => p.SpreadValue).Max();

                m_dPriceRatioMean = m_lstPriceRatio.Take(nStdDevPeriod).Select(p => p.SpreadValue).Average();
                m_dPriceRatioCurrent = m_lstPriceRatio[0].SpreadValue;

                List<double> lstTempSpreads = m_lstPriceRatio.Take(nStdDevPeriod).Select(s => s.SpreadValue).ToList();

                m_dPriceRatioSTD = CalculatorEx.StandardDeviation(lstTempSpreads);
            }

            // Runs without bShowResults stop here, with the chart lists filled but none of the
            // single-value results below updated.
            if (bShowResults == false)
            {
                return;
            }

            // The first element, the newest, is taken as the last traded price.
            m_dLTPOne = lstSymbolOne.FirstOrDefault().Close;
            m_dLTPTwo = lstSymbolTwo.FirstOrDefault().Close;

            // Lot sizes are matched by trimmed symbol name against the list fetched at the start
            // of this run.
            m_nLotSizeOne = m_lstSymbols.FirstOrDefault(s => s.Symbol.Trim() == Utility._SymbolOneVTChart).LotSize;
            m_nLotSizeTwo = m_lstSymbols.FirstOrDefault(s => s.Symbol.Trim() == Utility._SymbolTwoVTChart).LotSize;

            // Must follow the lot-size reads, because the mixes multiply those sizes.
            CalculateCashNeutrality();

            // Volatility over the full cached history, separate from the per-row HAVs above; the
            // gap is taken relative to symbol one.
            m_dHAVOne = CalculateHAV(lstSymbolsOne);
            m_dHAVTwo = CalculateHAV(lstSymbolsTwo);

            m_dDiffinHAV = ((m_dHAVTwo - m_dHAVOne)/ m_dHAVOne);


            // Reads m_lstSpreads and m_lstPriceRatio as built above, so it must come after them.
            CalculateZScores();

            // Bands around the newest-window mean. Example: a spread mean of 2 and STD of 0.5 give
            // UB3 3.5, UB1 2.5, LB2 1 and LB3 0.5.
            m_dSpreadUpperBandThree = m_dSpreadMean + 3 * m_dSpreadSTD;
            m_dSpreadUpperBandTwo = m_dSpreadMean + 2 * m_dSpreadSTD;
            m_dSpreadUpperBandOne = m_dSpreadMean + 1 * m_dSpreadSTD;
            m_dSpreadLowerBandOne = m_dSpreadMean - 1 * m_dSpreadSTD;
            m_dSpreadLowerBandTwo = m_dSpreadMean - 2 * m_dSpreadSTD;
            m_dSpreadLowerBandThree = m_dSpreadMean - 3 * m_dSpreadSTD;

            // Example: a ratio mean of 1.05 and STD of 0.02 give UB3 1.11, UB1 1.07, LB1 1.03 and
            // LB3 0.99.
            m_dPriceRatioUpperBandThree = m_dPriceRatioMean + 3 * m_dPriceRatioSTD;
            m_dPriceRatioUpperBandTwo = m_dPriceRatioMean + 2 * m_dPriceRatioSTD;
            m_dPriceRatioUpperBandOne = m_dPriceRatioMean + 1 * m_dPriceRatioSTD;
            m_dPriceRatioLowerBandOne = m_dPriceRatioMean - 1 * m_dPriceRatioSTD;
            m_dPriceRatioLowerBandTwo = m_dPriceRatioMean - 2 * m_dPriceRatioSTD;
            m_dPriceRatioLowerBandThree = m_dPriceRatioMean - 3 * m_dPriceRatioSTD;

            // Fills m_lstCorrelations from the cache, using StdDevPeriodForBT windows rather than
            // StdDevPeriod.
            GenerateCompleteCorrelation(Utility._SymbolOneVTChart, Utility._SymbolTwoVTChart);
        }

        /// <summary>
        /// Reads the cache rather than the service. It returns the result of the last window
        /// computed in the walk toward the newest date, or 0 when no window is computed. A missing
        /// symbol, fewer than two entries or unequal counts return 0 and leave m_lstCorrelations
        /// empty, since it is cleared first.
        /// </summary>
        private double GenerateCompleteCorrelation(String strSymbolOne, String strSymbolTwo)
        {
            m_lstCorrelations.Clear();

            //******Symbol One************
            var colSymbolsOne = m_dictSymbols.SingleOrDefault(so => so.Key == strSymbolOne).Value;

            if (colSymbolsOne == null || colSymbolsOne.Count < 1)
            {
                return 0;
            }

            List<Symbol> lstSymbolOne = new List<Symbol>(colSymbolsOne);

            //******Symbol Two************
            var colSymbolsTwo = m_dictSymbols.SingleOrDefault(st => st.Key == strSymbolTwo).Value;

            if (colSymbolsTwo == null || colSymbolsTwo.Count < 1)
            {
                return 0;
            }

            List<Symbol> lstSymbolTwo = new List<Symbol>(colSymbolsTwo);

            // Unequal counts return 0 because both windows below are taken at the same index.
            if (lstSymbolOne.Count < 2 || lstSymbolTwo.Count < 2
                || (lstSymbolOne.Count != lstSymbolTwo.Count))
            {
                return 0;
            }

            int nCountSymbolOne = lstSymbolOne.Count();

            // The cache is newest first, so Skip(i).Take(n) looks back in time from day i.
            int nStdDevPeriod = Properties.Settings.Default.StdDevPeriodForBT;
            // Holds the most recent window's result, which the method returns.
            double Correlation = 0;

            // Walks oldest first, and only full windows add a point. Example: 500 entries and a
            // period of 60 give points for i from 440 down to 0, 441 in all, added oldest first.
            for (int i = nCountSymbolOne - 1; i >= 0; i--)
            {
                var objSymbol = lstSymbolOne.ElementAt(i);

                DateTime dtCur = objSymbol.SymbolDate;

                var objSymbolTwo = lstSymbolTwo.Where(b => b.SymbolDate == dtCur)
                    .FirstOrDefault();

                if (objSymbolTwo != null)
                {
                    // Both windows start at the same position i in the two newest-first lists.
                    var priceSeries1 = lstSymbolOne.Skip(i).Take(nStdDevPeriod).Select(o => o.Close).ToArray();
                    var priceSeries2 = lstSymbolTwo.Skip(i).Take(nStdDevPeriod).Select(t => t.Close).ToArray();

                    if (priceSeries1.Count() >= nStdDevPeriod)
                    {
                        Correlation = CalculatorEx.ComputeCoeff(priceSeries1, priceSeries2);

                        m_lstCorrelations.Add(new ChartData() { SpreadDate = dtCur, SpreadValue = Correlation });
                    }
                }
            }

            return Correlation;
        }

        /// <summary>
        /// Same recursion as the per-row HAVs in CalculatePairData, over a whole collection whose
        /// next entry is taken as the previous day, as in the newest-first cache. Returns only the
        /// final, newest value times √365. Fewer than two entries skip the loop and return 0.
        /// Example: closes of 100 then 110 in time give about 0.446.
        /// </summary>
        private double CalculateHAV(ObservableCollection<Symbol> colSymbols)
        {
            double dLogValue = 0;
            double dHAV = 0;

            for (int i = colSymbols.Count - 2; i >= 0; i--)
            {
                var objSymbol = colSymbols.ElementAt(i);
                var objPrev = colSymbols.ElementAt(i + 1);

                dLogValue = Math.Log(objSymbol.Close / objPrev.Close);
                dHAV = Math.Sqrt(0.94 * Math.Pow(dHAV, 2) + 0.06 * Math.Pow(dLogValue, 2));
            }

            return dHAV * Math.Sqrt(365);
        }

        /// <summary>
        /// For each entry of the spread list, then of the ratio list, takes the newest-first window
        /// from that entry back StdDevPeriod entries and scores the entry against that window's
        /// mean and STD. A window under 20 values, or one with zero STD, gives a z-score of 0.
        /// Example: with 250 entries and a period of 30, entries 231 to 249 score 0.
        /// </summary>
        private void CalculateZScores()
        {
            int nStdDevPeriod = Properties.Settings.Default.StdDevPeriod;

            int nCount = m_lstSpreads.Count;

            m_lstSpreadZScore.Clear();

            for (int i = 0; i < nCount; i++)
            {
                ChartData objChartData = m_lstSpreads.ElementAt(i);

                //******Standard Deviation and Average Calculation******
                var spreadSeries = m_lstSpreads.Skip(i).Take(nStdDevPeriod).Select(c => c.SpreadValue).ToList();
                double dStdDev = CalculatorEx.StandardDeviation(spreadSeries);

                // The cutoff of 20 is set here and does not follow StdDevPeriod.
                if(spreadSeries.Count < 20)
                {
                    dStdDev = 0;
                }

                double dMean = spreadSeries.Average();

                double dZScore = 0;

                if (dStdDev != 0)
                {
                    // Example: a spread of 6 against a window mean of 4 and an STD of 1 gives a
                    // z-score of 2.
                    dZScore = (objChartData.SpreadValue - dMean)/ dStdDev;
                }


                m_lstSpreadZScore.Add(new ChartData() { SpreadDate = objChartData.SpreadDate, SpreadValue = dZScore });
            }


            // The ratio list gets the same treatment, with its own count.
            m_lstPriceRatioZScore.Clear();

            nCount = m_lstPriceRatio.Count;

            for (int i = 0; i < nCount; i++)
            {
                ChartData objChartData = m_lstPriceRatio.ElementAt(i);

                //******Standard Deviation and Average Calculation******
                var spreadSeries = m_lstPriceRatio.Skip(i).Take(nStdDevPeriod).Select(c => c.SpreadValue).ToList();
                double dStdDev = CalculatorEx.StandardDeviation(spreadSeries);

                if (spreadSeries.Count < 20)
                {
                    dStdDev = 0;
                }
                double dMean = spreadSeries.Average();

                double dZScore = 0;

                if (dStdDev != 0)
                {
                    dZScore = (objChartData.SpreadValue - dMean) / dStdDev;
                }

                m_lstPriceRatioZScore.Add(new ChartData() { SpreadDate = objChartData.SpreadDate, SpreadValue = dZScore });
            }
        }

        /// <summary>
        /// Needs both symbols in the cache and the lot sizes read just before it is called. For
        /// seven fixed multiplier pairs it compares the two notionals, each the newest close times
        /// the lot size times the multiplier. It stores symbol one's notional as a percentage of
        /// symbol two's. Example: a close of 100 with lot 50 and a close of 200 with lot 25 give
        /// 5000 each, so mix 1:1 stores 100 and mix 1:2 stores 50.
        /// </summary>
        private void CalculateCashNeutrality()
		{
			// Cleared first so the list holds exactly this run's seven mixes.
			m_lstLotMixes.Clear();

            // First() takes the newest cached close of each symbol as the price.
            double dAskOne = m_dictSymbols.SingleOrDefault(st => st.Key == Utility._SymbolOneVTChart).Value.Select(o => o.Close).First();

            double dAskTwo = m_dictSymbols.SingleOrDefault(st => st.Key == Utility._SymbolTwoVTChart).Value.Select(o => o.Close).First();

			double dLotOne = 0.00;
			double dLotTwo = 0.00;

				// The lot sizes are the ones CalculatePairData read from the symbol list.
				dLotOne = m_nLotSizeOne;
				dLotTwo = m_nLotSizeTwo;

			double dNotionalOne = dAskOne * dLotOne;
            double dNotionalTwo = dAskTwo * dLotTwo;
            double dFutureOwnedOne = 0.00;
            double dFutureOwnedTwo = 0.00;

            // The pairs, in loop order, are 1:1, 1:2, 1:3, 2:1, 2:3, 3:1 and 3:2.
            for (int i = 1; i < 8; i++)
            {
                if (i == 1)
                {
                    m_nMultiplierOne = 1;
                    m_nMultiplierTwo = 1;
                    dFutureOwnedOne = dNotionalOne * m_nMultiplierOne;
                    dFutureOwnedTwo = dNotionalTwo * m_nMultiplierTwo;
                }
                if (i == 2)
                {
                    m_nMultiplierOne = 1;
                    m_nMultiplierTwo = 2;
                    dFutureOwnedOne = dNotionalOne * m_nMultiplierOne;
                    dFutureOwnedTwo = dNotionalTwo * m_nMultiplierTwo;
                }
                if (i == 3)
                {
                    m_nMultiplierOne = 1;
                    m_nMultiplierTwo = 3;
                    dFutureOwnedOne = dNotionalOne * m_nMultiplierOne;
                    dFutureOwnedTwo = dNotionalTwo * m_nMultiplierTwo;
                }
                if (i == 4)
                {
                    m_nMultiplierOne = 2;
                    m_nMultiplierTwo = 1;
                    dFutureOwnedOne = dNotionalOne * m_nMultiplierOne;
                    dFutureOwnedTwo = dNotionalTwo * m_nMultiplierTwo;
                }
                if (i == 5)
                {
                    m_nMultiplierOne = 2;
                    m_nMultiplierTwo = 3;
                    dFutureOwnedOne = dNotionalOne * m_nMultiplierOne;
                    dFutureOwnedTwo = dNotionalTwo * m_nMultiplierTwo;
                }
                if (i == 6)
                {
                    m_nMultiplierOne = 3;
                    m_nMultiplierTwo = 1;
                    dFutureOwnedOne = dNotionalOne * m_nMultiplierOne;
                    dFutureOwnedTwo = dNotionalTwo * m_nMultiplierTwo;
                }
                if (i == 7)
                {
                    m_nMultiplierOne = 3;
                    m_nMultiplierTwo = 2;
                    dFutureOwnedOne = dNotionalOne * m_nMultiplierOne;
                    dFutureOwnedTwo = dNotionalTwo * m_nMultiplierTwo;
                }

                // Formatting with "#.00" and parsing back rounds to two places, both steps using
                // the current culture. Example: equal notionals at mix 1:3 give 33.333…, stored as
                // 33.33.
                double dCashDiff = Convert.ToDouble((dFutureOwnedOne / dFutureOwnedTwo * 100).ToString("#.00"));
                m_lstLotMixes.Add(new Tuple<double, int, int>(dCashDiff, m_nMultiplierOne, m_nMultiplierTwo));
            }
		}
        /// <summary>
        /// Clears the fourteen level lists that the loop over m_lstBTD refills.
        /// </summary>
        private void ClearChartLevelData()
        {

            m_lstSpreadChartLevelsU3.Clear();
            m_lstSpreadChartLevelsU2.Clear();
            m_lstSpreadChartLevelsU1.Clear();
            m_lstSpreadChartLevelsL1.Clear();
            m_lstSpreadChartLevelsL2.Clear();
            m_lstSpreadChartLevelsL3.Clear();

            m_lstPriceRatioChartLevelsU3.Clear();
            m_lstPriceRatioChartLevelsU2.Clear();
            m_lstPriceRatioChartLevelsU1.Clear();
            m_lstPriceRatioChartLevelsL3.Clear();
            m_lstPriceRatioChartLevelsL2.Clear();
            m_lstPriceRatioChartLevelsL1.Clear();

            m_lstPriceRatioChartLevelsMean.Clear();
            m_lstSpreadChartLevelsMean.Clear();
        }

        /// <summary>
        /// Removes item 0 as many times as the count read at the start, so the collection raises
        /// one removal per pane rather than a single reset.
        /// </summary>
        public void ClearCharts()
        {
            int nCount = _chartPaneViewModels.Count;

            for (int i = 0; i < nCount; i++)
            {
                _chartPaneViewModels.RemoveAt(0);
            }
        }

        /// <summary>
        /// Does nothing before the first draw, because _viewportManager is set only in DrawCharts.
        /// </summary>
        private void ZoomExtends()
        {
            // Animates over half a second through the viewport manager of the latest draw.
            _viewportManager?.AnimateZoomExtents(TimeSpan.FromMilliseconds(500));
        }

        /// <summary>
        /// Assigned once in the constructor. SelectionChangedCommand alone has a public setter, so
        /// it can be replaced from outside.
        /// </summary>
        public ICommand ZoomModeCommand { get; private set; }
        public ICommand PanModeCommand { get; private set; }
        public ICommand ZoomExtentsCommand { get; private set; }
        public ICommand DrawChartsCommand { get; private set; }
        public ICommand SelectionChangedCommand { get; set; }

        /// <summary>
        /// Raises a change only for a new value. DrawCharts assigns the field directly, so its new
        /// group id raises no change.
        /// </summary>
        public string VerticalChartGroupId
        {
            get { return _verticalChartGroupId; }
            set
            {
                if (_verticalChartGroupId == value)
                {
                    return;
                }
                _verticalChartGroupId = value;
                OnPropertyChanged("VerticalChartGroupId");
            }
        }

        /// <summary>
        /// Compared with object.Equals, so setting an equal range raises no change.
        /// </summary>
        public IndexRange XVisibleRange
        {
            get { return _xAxisVisibleRange; }
            set
            {
                if (Equals(_xAxisVisibleRange, value))
                {
                    return;
                }
                _xAxisVisibleRange = value;
                OnPropertyChanged("XVisibleRange");
            }
        }

        /// <summary>
        /// Replacing the collection raises a change. DrawCharts and ClearCharts use the field, so
        /// afterwards they work on the new collection.
        /// </summary>
        public ObservableCollection<BaseChartPaneViewModel_VT> ChartPaneViewModels
        {
            get { return _chartPaneViewModels; }
            set
            {
                if (_chartPaneViewModels == value)
                {
                    return;
                }
                _chartPaneViewModels = value;
                OnPropertyChanged("ChartPaneViewModels");
            }
        }

        /// <summary>
        /// Raises a change on every set, even when the value is the same, unlike the setters above.
        /// </summary>
        public bool IsPanEnabled
        {
            get
            {
                return _isPanEnabled;
            }
            set
            {
                _isPanEnabled = value;
                OnPropertyChanged("IsPanEnabled");
            }
        }

        /// <summary>
        /// Like IsPanEnabled, notifies on every set.
        /// </summary>
        public bool IsZoomEnabled
        {
            get
            {
                return _isZoomEnabled;
            }
            set
            {
                _isZoomEnabled = value;
                OnPropertyChanged("IsZoomEnabled");
            }
        }

        /// <summary>
        /// Each of these two methods sets both flags, leaving exactly one of pan and zoom on.
        /// </summary>
        private void SetPanMode()
        {
            IsPanEnabled = true;
            IsZoomEnabled = false;
        }

        private void SetZoomMode()
        {
            IsPanEnabled = false;
            IsZoomEnabled = true;
        }

        /// <summary>
        /// Cuts bars from both ends that lie before the top pane's start or after its end.
        /// Trimming happens only when the series extends past that range.
        /// </summary>
        private void AdjustPriceSeriesData(ref PriceSeries series)
        {
            // Without a top range there is nothing to trim to, which is the case before any
            // price-based top pane has been drawn.
            if (!_TopChartStartDate.HasValue
                || !_TopChartLastDate.HasValue)
            {
                return;
            }

            if (series == null || series.Count < 1)
            {
                return;
            }

            // Example: with a top range of days 5 to 95 and a series of days 1 to 100, days 1 to 4
            // and 96 to 100 are removed.
            if (series.First().DateTime < _TopChartStartDate.Value)
            {
                // Each loop stops at the first bar inside the range, so a boundary date missing
                // from the series removes no more than the bars outside.
                while (series.Count > 0 && series[0].DateTime < _TopChartStartDate.Value)
                {
                    series.RemoveAt(0);
                }
            }

            // Count is checked again because the first loop may have emptied the series.
            if (series.Count > 0 && series.Last().DateTime > _TopChartLastDate.Value)
            {
                while (series.Count > 0 && series[series.Count - 1].DateTime > _TopChartLastDate.Value)
                {
                    series.RemoveAt(series.Count - 1);
                }
            }
        }
    }
}
