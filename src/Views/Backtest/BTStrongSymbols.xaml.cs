/*
 * Back tests pair trades over every ordered pair of symbols the service lists, and exports one
 * summary row per pair to Excel. PerformBackTest fetches both legs' prices for each pair and
 * measures their correlation. Only a pair at or above the CorrelationForBT setting gets a nonzero
 * CorrelationBT on m_objBTResultsForAllSymbols, and every later stage returns at once when that
 * value is 0. CalculateBackTest then builds daily rows with rolling means and standard-deviation
 * bands, and calls in turn CalculateCashNeutrality, LoadAllBTControls, PerformBackTest(bool) and
 * CalculateEndingCapital. These stages pass results through the instance fields, so they must run
 * in that order, on one pair at a time. BackTestPair drives the same chain for a single pair whose
 * prices the caller supplies.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using PairTradeAnalyser.Library;
using PairTradeAnalyser.Models;
using PairTradeAnalyser.PTAService;

namespace PairTradeAnalyser.Views.Backtest
{
    using PairsCorrelation = PairTradeAnalyser.Models.PairsCorrelation;

    /// <summary>
    /// Interaction logic for BTStrongSymbols.xaml
    /// </summary>
    public partial class BTStrongSymbols : UserControl
    {
        /// <summary>
        /// Service client that supplies the symbol list, the futures list and each symbol's price
        /// series for the session held in Utility.m_strSession.
        /// </summary>
        Service1Client m_TransactionController = new Service1Client();
        /// <summary>
        /// Price series keyed by trimmed symbol name. PerformBackTest and BackTestPair refill it
        /// for each pair, so it holds at most the two legs under test, and every later lookup by
        /// the active symbols reads from it.
        /// </summary>
        Dictionary<string, ObservableCollection<Symbol>> m_dictSymbols = new Dictionary<string, ObservableCollection<Symbol>>();
        /// <summary>
        /// Correlation entries for the pair under test. PerformBackTest clears it for each pair,
        /// and it ends up with a single entry because the reversed order of the same two symbols is
        /// skipped.
        /// </summary>
        ObservableCollection<PairsCorrelation> m_colPairsCorrelation = new ObservableCollection<PairsCorrelation>();
        /// <summary>
        /// Trade rows of the last pair tested, in the order they happen: an entry row with an odd
        /// SNo, followed by its exit row with the next even SNo. A final entry with no exit stays
        /// unmatched.
        /// </summary>
        internal ObservableCollection<BackTestResults> m_colBackTestResults = new ObservableCollection<BackTestResults>();
        /// <summary>
        /// The completed trades of the last pair tested, one row a trade, as CalculateEndingCapital
        /// builds them.
        /// </summary>
        internal List<BackTestDataToPrint> m_colBTDataToPrint = new List<BackTestDataToPrint>();
        /// <summary>
        /// One summary row per pair that passed the correlation gate. CalculateBackTest appends to
        /// it and ExportToExcel writes it out. Only PerformBackTest clears it, so successive
        /// BackTestPair calls accumulate rows.
        /// </summary>
        ObservableCollection<BackTestResultsForStrong> m_colBTResultsForAllSymbols = new ObservableCollection<BackTestResultsForStrong>();
        /// <summary>
        /// Summary row of the pair under test, shared by every stage. Its CorrelationBT stays 0 for
        /// a pair under the threshold, and each stage checks that value first and returns when it
        /// is 0.
        /// </summary>
        BackTestResultsForStrong m_objBTResultsForAllSymbols;
        List<string> m_lstPairSymbols;
        ObservableCollection<Symbol> m_colSymbols = new ObservableCollection<Symbol>();
        CFutures m_objCFutureOne = new CFutures();
        CFutures m_objCFutureTwo = new CFutures();
        ObservableCollection<pairItems> colPairs = new ObservableCollection<pairItems>();
        /// <summary>
        /// Candidate lot mixes from CalculateCashNeutrality. Each holds the value of leg one as a
        /// percentage of leg two, then the lots of leg one, then the lots of leg two.
        /// </summary>
        List<Tuple<double, int, int>> m_lstLotMixes = new List<Tuple<double, int, int>>();

        List<CFutures> m_lstSymbols=new List<CFutures>();
        /// <summary>
        /// Values from the caller of BackTestPair. When it has entries, entries 4 and 12 replace
        /// the lot sizes of leg one and leg two as multipliers. In the bulk run it is empty unless
        /// BackTestPair has set it earlier.
        /// </summary>
        List<string> m_lstValues = new List<string>();
        /// <summary>
        /// Daily rows of the pair under test: both prices, rolling correlation, volatility
        /// difference, spread and ratio with their bands, and the two recommendations.
        /// CalculateBackTest leaves it newest first, and PerformBackTest(bool) turns it oldest
        /// first.
        /// </summary>
        internal List<BackTestData> m_lstBTD = new List<BackTestData>();
        /// <summary>
        /// Dates of the run as dd-MM-yyyy text, stamped onto each summary row.
        /// </summary>
        public String strStartDate { set; get; }
        public String strLastDate { set; get; }

        /// <summary>
        /// Multipliers and contract counts are kept as text and converted with Convert.ToInt32
        /// wherever profit is computed. CalculateBackTest sets the multipliers and
        /// CalculateCashNeutrality sets the counts; both must be set first, because Convert.ToInt32
        /// throws a FormatException on empty text.
        /// </summary>
        string strMultiplierOneValue = string.Empty;
        string strContractsTradedTwoValue = string.Empty;
        string strContractsTradedOneValue = string.Empty;
        /// <summary>
        /// Starting equity as text, set by CalculateCashNeutrality. CalculateEndingCapital derives
        /// the ending equity and the profit text from it.
        /// </summary>
        internal string strStartingEquityValue = string.Empty;
        string strMultiplierTwoValue = string.Empty;
        internal string strEndingEquityValue = string.Empty;
        string strProfitOrLossValue = string.Empty;

        PairsCorrelation m_objSelected;
        /// <summary>
        /// Date-matched spread (close one minus close two) and price ratio (close one over close
        /// two) of the pair, newest first.
        /// </summary>
        internal List<ChartData> m_lstSpreads = new List<ChartData>();
        internal List<ChartData> m_lstPriceRatio = new List<ChartData>();
        PairsCorrelation m_PairsCorrelation = new PairsCorrelation();

        /// <summary>
        /// Correlation of the whole date range for the pair under test, as a fraction, and its
        /// percent text.
        /// </summary>
        public double m_dCorrelation;
        public string m_strCorrelationText = string.Empty;
        /// <summary>
        /// Trimmed symbols of leg one and leg two. CalculateBackTest splits them from the pair
        /// text, and the later stages use them as dictionary keys.
        /// </summary>
        public string m_strActiveSymbolOne = string.Empty;
        public string m_strActiveSymbolTwo = string.Empty;
        int m_nLastRecommendation = 0;
        int m_nLotQty1;
        int m_nLotQty2;
        /// <summary>
        /// Signal mode, read from RatioToCalculateForBT each time PerformBackTest(bool) runs.
        /// </summary>
        int m_nRatioToCalculate = 1;
        /// <summary>
        /// At 0, PerformBackTest fetches prices with GetSymbolData; any other value fetches them
        /// with GetSymbolSpotData. Nothing shown changes it from 0.
        /// </summary>
        int m_nDataToAnalise=0;
        int m_nQuantity1;
        int m_nQuantity2;
        /// <summary>
        /// Sum of the profit of each completed trade of the pair; CalculateEndingCapital resets it
        /// before summing.
        /// </summary>
        double m_dAccumulatedProfitLoss = 0;
        /// <summary>
        /// Whether the pair under test reached the CorrelationForBT threshold; both PerformBackTest
        /// and BackTestPair set it.
        /// </summary>
        bool m_bMeetCorrelation = true;
        private DateTime dtStartDate;
        private DateTime dtLastDate;
        public BTStrongSymbols()
        {
            InitializeComponent();
        }

        private void BTStrongSymbolsScreen_Loaded(object sender, RoutedEventArgs e)
        {
            // The pickers default to a range from one year back through now. PerformBackTest
            // applies the same range when either picker is empty.
            dtcStartdate.SelectedDate = System.DateTime.Now.AddYears(-1);
            dtcLastDate.SelectedDate = System.DateTime.Now;
        }
        private void btnBacktest_Click(object sender, RoutedEventArgs e)
        {
            // The export runs even when the back test returns early; it then holds only the header
            // row, as PerformBackTest clears the rows of earlier runs first.
            PerformBackTest();
            ExportToExcel();
        }
        /// <summary>
        /// Runs the bulk back test over the picked dates and replaces the summary rows of any
        /// earlier run. Reading dates, fetching symbols and testing each pair happen in sequence on
        /// the calling thread.
        /// </summary>
        public void PerformBackTest()
        {
            // Summary rows of earlier runs are dropped before the dates are checked, so a refused
            // range leaves nothing to export.
            m_colBTResultsForAllSymbols.Clear();
            // An empty picker is not an error: the range falls back to one year ending now, and
            // both pickers are set to show it.
            if (!dtcStartdate.SelectedDate.HasValue || !dtcLastDate.SelectedDate.HasValue)
            {
                dtLastDate = System.DateTime.Now;
                dtStartDate = System.DateTime.Now.AddYears(-1);
                dtcStartdate.SelectedDate = System.DateTime.Now.AddYears(-1);
                dtcLastDate.SelectedDate = System.DateTime.Now;
                strStartDate = dtStartDate.ToString("dd-MM-yyyy");
                strLastDate = dtLastDate.ToString("dd-MM-yyyy");
            }
            else
            {
                // IsValidDateRange shows its own message, and returning here skips every service
                // call.
                if (!IsValidDateRange(dtcStartdate.SelectedDate.Value, dtcLastDate.SelectedDate.Value))
                    return;
                dtStartDate = dtcStartdate.SelectedDate.Value;
                dtLastDate = dtcLastDate.SelectedDate.Value;
                strStartDate = dtStartDate.ToString("dd-MM-yyyy");
                strLastDate = dtLastDate.ToString("dd-MM-yyyy");
            }
            m_dictSymbols.Clear();
            m_colPairsCorrelation.Clear();
            m_lstSymbols.Clear();
            m_lstPairSymbols = new List<string>();
            // The symbol list is fetched once per run. A null or empty list ends the run with no
            // rows.
            ObservableCollection<CFutures> colSymbols = m_TransactionController.GetSymbolList(Utility.m_strSession);
            if (colSymbols == null || colSymbols.Count() < 1)
            {
                return;
            }
            try
            {
                // Both loops span the whole list, so each pair is tested in both orders, A then B
                // and B then A, as two separate rows. Only a symbol paired with itself is skipped,
                // so 10 symbols give 90 pairs.
                for (int i = 0; i < colSymbols.Count; i++)
                {
                    for (int j = 0; j < colSymbols.Count; j++)            
                    {
                        if (colSymbols[i].Symbol == colSymbols[j].Symbol)
                            continue;

                        // A fresh summary row is made for each ordered pair, so rows already added
                        // to the results keep their own values.
                        m_objBTResultsForAllSymbols = new BackTestResultsForStrong();
                        m_objBTResultsForAllSymbols.SymbolOne = colSymbols[i].Symbol;
                        m_objBTResultsForAllSymbols.SymbolTwo = colSymbols[j].Symbol;
                        m_objBTResultsForAllSymbols.LotSizeOne = colSymbols[i].LotSize;
                        m_objBTResultsForAllSymbols.LotSizeTwo = colSymbols[j].LotSize;
                        // The price dictionary and the correlation list hold only the current
                        // pair, so each order of a pair is measured and tested with its own legs.
                        m_dictSymbols.Clear();
                        m_colPairsCorrelation.Clear();
                        ObservableCollection<CFutures> colFutures = m_TransactionController.GetFuturesList(Utility.m_strSession);
                        // The futures list is fetched again for every pair. A null or empty list
                        // ends the whole run, keeping the rows of pairs already done.
                        if (colFutures == null || colFutures.Count < 1) return;
                        // A symbol with no futures entry keeps the sector and lot size of the
                        // symbol list, as in the BackTest screen.
                        m_objCFutureOne = colFutures.FirstOrDefault(f => f.Symbol == colSymbols[i].Symbol.Trim()) ?? colSymbols[i];
                        m_objCFutureTwo = colFutures.FirstOrDefault(f => f.Symbol == colSymbols[j].Symbol.Trim()) ?? colSymbols[j];
                        m_lstPairSymbols.Clear();
                        m_lstPairSymbols.Add(colSymbols[i].Symbol.Trim());
                        m_lstPairSymbols.Add(colSymbols[j].Symbol.Trim());
                        // Each leg's prices for the chosen dates go into the dictionary under the
                        // trimmed symbol. A leg with no rows is left out, which makes
                        // GetCorrelation return 0 for the pair.
                        foreach (var symbolName in m_lstPairSymbols)
                        {
                            ObservableCollection<Symbol> collOfSymbols;
                            if (m_nDataToAnalise == 0)
                            {
                                collOfSymbols = m_TransactionController.GetSymbolData(symbolName.Trim(),
                                    dtStartDate,
                                    dtLastDate, Utility.m_strSession);
                            }
                            else
                            {
                                collOfSymbols = m_TransactionController.GetSymbolSpotData(symbolName.Trim(),
                                    dtStartDate,
                                    dtLastDate, Utility.m_strSession);
                            }

                            if (collOfSymbols.Count > 0)
                            {
                                m_dictSymbols.Add(symbolName.Trim(), collOfSymbols);
                            }
                        }

                        int nSerial = 1;
                        // Of the two orders of the pair, only the first is measured. The second
                        // finds its reverse already in the list and is skipped, so one entry
                        // results.
                        foreach (var firstSymbol in m_lstPairSymbols)
                        {
                            foreach (var secondSymbol in m_lstPairSymbols)
                            {
                                if (firstSymbol.Equals(secondSymbol)) continue;
                                string strPair = firstSymbol + " - " + secondSymbol;
                                string strReversePair = secondSymbol + " - " + firstSymbol;
                                var existingPair = m_colPairsCorrelation.FirstOrDefault(p => p.Pair.Equals(strReversePair));
                                if (existingPair != null)
                                    continue;
                                Double correlation = GetCorrelation(firstSymbol, secondSymbol);
                                PairsCorrelation objPair = new PairsCorrelation
                                {
                                    SNo = nSerial++,
                                    Pair = strPair,
                                    Value = correlation,
                                    Percent = string.Format("{0:P2}.", correlation),
                                    Sector = m_objCFutureOne.SectorName + " / " + m_objCFutureTwo.SectorName
                                };
                                // The percent text is cut at its first period to get the whole
                                // percent. Where the decimal separator is a period, 0.8567 formats
                                // as 85.67 with a percent sign and an appended period, and the cut
                                // gives 85; a negative correlation keeps its sign, as -50.
                                // CorrelationBT gets this whole number only at or above
                                // CorrelationForBT; otherwise it stays 0 and the first stage drops
                                // the pair.
                                string perc = objPair.Percent.Substring(0, objPair.Percent.IndexOf('.'));
                                if (Convert.ToInt32(perc) >= Properties.Settings.Default.CorrelationForBT)
                                {
                                    m_objBTResultsForAllSymbols.CorrelationBT = Convert.ToDouble(perc);
                                }
                                // The sector text joins the sectors of both legs, taken from the
                                // futures list or, failing that, from the symbol list.
                                m_objBTResultsForAllSymbols.Sector = objPair.Sector;
                                m_colPairsCorrelation.Add(objPair);
                            }
                        }

                        // An empty list ends the whole run, not just this pair.
                        if (m_colPairsCorrelation == null || m_colPairsCorrelation.Count == 0)
                        {
                            return;
                        }
                        int nCorrelation = Properties.Settings.Default.CorrelationForBT;
                        // A second check is made on the unrounded value: 0.8567 times 100 gives
                        // 85.67, compared against the setting. A pair below it is not tested, and
                        // m_bMeetCorrelation records the outcome.
                        if (m_colPairsCorrelation.Last().Value * 100 < nCorrelation)
                        {
                            m_bMeetCorrelation = false;
                        }
                        else
                        {
                            m_bMeetCorrelation = true;
                            m_lstBTD.Clear();
                            m_objSelected = null;
                            // There is one entry here, so both branches pick that same entry, the
                            // last one added.
                            if (m_colPairsCorrelation.Count > 1)
                            {
                                m_objSelected = m_colPairsCorrelation.Reverse().First();
                            }
                            else
                            {
                                m_objSelected = m_colPairsCorrelation.SingleOrDefault();
                            }

                            m_strCorrelationText = m_objSelected.Percent;
                            m_dCorrelation = m_objSelected.Value;
                            // CalculateBackTest runs every later stage, and appends the summary
                            // row when CorrelationBT is nonzero.
                            CalculateBackTest(m_objSelected, false);
                        }
                    }
                }
            }
            catch (System.Net.WebException)
            {
                // A network failure shows a message and ends the run. Rows already gathered stay,
                // and the click handler still exports them.
                MessageBox.Show(Utility.NetworkErrorMessage(), "Backtest", MessageBoxButton.OK);
                return;
            }
            catch (System.ServiceModel.FaultException)
            {
                // A service fault and a timeout both show the timed-out message and end the run
                // the same way.
                MessageBox.Show(Utility.TimedOutErrorMessage(), "Backtest", MessageBoxButton.OK);
                return;
            }
            catch (TimeoutException)
            {
                MessageBox.Show(Utility.TimedOutErrorMessage(), "Backtest", MessageBoxButton.OK);
                return;
            }
        }

        /// <summary>
        /// A start date equal to the end date, or later than it, is refused with a message before
        /// any service call is made. Dates after the present moment are refused too; today's date
        /// picked in a date picker is midnight, so it passes. The BackTest screen checks its dates
        /// here as well.
        /// </summary>
        internal static bool IsValidDateRange(DateTime dtStart, DateTime dtLast)
        {
            if (dtStart == dtLast)
            {
                MessageBox.Show("Please select different dates", "BackTest", MessageBoxButton.OK);
                return false;
            }
            if (dtStart > dtLast)
            {
                MessageBox.Show("StartDate should be less than EndDate", "BackTest", MessageBoxButton.OK);
                return false;
            }
            if (dtStart > System.DateTime.Now)
            {
                MessageBox.Show("StartDate should be less than Today", "BackTest", MessageBoxButton.OK);
                return false;
            }
            if (dtLast > System.DateTime.Now)
            {
                MessageBox.Show("EndDate should be less than Today", "BackTest", MessageBoxButton.OK);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the coefficient from CalculatorEx.ComputeCoeff over the closing prices of the
        /// two legs in m_dictSymbols, or 0.0 when either leg is absent or empty.
        /// </summary>
        private Double GetCorrelation(string strSymbolOne, string strSymbolTwo)
        {
            var dictSymbolOne = m_dictSymbols.SingleOrDefault(so => so.Key == strSymbolOne).Value;
            if (dictSymbolOne == null || dictSymbolOne.Count < 1)
            {
                return 0.0;
            }
            var dictSymbolTwo = m_dictSymbols.SingleOrDefault(st => st.Key == strSymbolTwo).Value;
            if (dictSymbolTwo == null || dictSymbolTwo.Count < 1)
            {
                return 0.0;
            }
            // The closes line up by position, not by date. They pair day with day only when both
            // series hold the same dates in the same order.
            Double[] xs1 = dictSymbolOne.Select(o => o.Close).ToArray();
            Double[] xs2 = dictSymbolTwo.Select(t => t.Close).ToArray();
            return CalculatorEx.ComputeCoeff(xs1, xs2);
        }

        /// <summary>
        /// Builds the daily rows of one pair, runs every later stage on them, then appends the
        /// pair's summary row. objPair carries the pair as one - two. m_dictSymbols must already
        /// hold both legs, and m_objCFutureOne and m_objCFutureTwo their futures entries.
        /// bIsVirtualTrade passes through to the trade simulation, where true keeps the first
        /// position open.
        /// </summary>
        public void CalculateBackTest(PairsCorrelation objPair, bool bIsVirtualTrade = false)
        {
            // A pair under the correlation threshold has CorrelationBT 0 and ends here, so it
            // never reaches the summary list.
            if (m_objBTResultsForAllSymbols.CorrelationBT == 0.0)
            {
                return;
            }
            m_lstBTD.Clear();
            int nStdDeviation = Properties.Settings.Default.StdDevPeriodForBT;
            if (objPair == null)
            {
                return;
            }
            // The pair text must use a spaced dash as separator, as both callers build it; leg one
            // is the text before it.
            string[] arrSyms = objPair.Pair.Split(new string[] { " - " }, StringSplitOptions.None);
            m_strActiveSymbolOne = arrSyms[0].Trim();
            m_strActiveSymbolTwo = arrSyms[1].Trim();

            if (m_dictSymbols == null || m_dictSymbols.Count < 1)
            {
                return;
            }
            var collSymbolOne = m_dictSymbols.SingleOrDefault(so => so.Key == m_strActiveSymbolOne).Value;

            if (collSymbolOne == null || collSymbolOne.Count() < 1) return;
            var reversedCollSymbolOne = collSymbolOne.OrderByDescending(o => o.SymbolDate);
            if (reversedCollSymbolOne == null || reversedCollSymbolOne.Count() < 1) return;
            var collSymbolTwo = m_dictSymbols.SingleOrDefault(st => st.Key == m_strActiveSymbolTwo).Value;
            // When leg two has no prices, the chart lists are cleared so that no spread or ratio
            // of an earlier pair is left behind.
            if (collSymbolTwo == null || collSymbolTwo.Count() < 1)
            {
                m_lstSpreads.Clear();
                m_lstPriceRatio.Clear();
                return;
            }
            var reversedCollSymbolTwo = collSymbolTwo.OrderByDescending(o => o.SymbolDate);
            if (reversedCollSymbolTwo == null || reversedCollSymbolTwo.Count() < 1) return;

            // Lot multipliers come from the futures entries, or from entries 4 and 12 of
            // m_lstValues when that list has entries.
            if (m_lstValues == null)
            {
                strMultiplierOneValue = m_objCFutureOne.LotSize.ToString();
                strMultiplierTwoValue = m_objCFutureTwo.LotSize.ToString();
            }
            else if (m_lstValues.Count == 0)
            {
                strMultiplierOneValue = m_objCFutureOne.LotSize.ToString();
                strMultiplierTwoValue = m_objCFutureTwo.LotSize.ToString();
            }
            else
            {
                strMultiplierOneValue = m_lstValues[4];
                strMultiplierTwoValue = m_lstValues[12];
            }
            // Both copies are newest first, from the descending sort by date.
            var list1 = new ObservableCollection<Symbol>(reversedCollSymbolOne);
            var list2 = new ObservableCollection<Symbol>(reversedCollSymbolTwo);
            List<SymbolDataForBackTest> lstSymbolOneData = new List<SymbolDataForBackTest>();
            List<SymbolDataForBackTest> lstSymbolTwoData = new List<SymbolDataForBackTest>();
            int nLoopTotal = list1.Count;
            Double dLogValue = 0;
            Double dHAV = 0;
            // Walks from the second-oldest day up to the newest. Each day's log return is taken
            // against the day before it, at index i + 1, so the oldest day gets no row and the
            // list comes out oldest first.
            for (int i = nLoopTotal - 2; i >= 0; i--)
            {
                var firstContract = list1.ElementAt(i);
                var secondContract = list1.ElementAt(i + 1);
                var symData = new SymbolDataForBackTest();
                symData.TransactionDate = firstContract.SymbolDate;
                symData.Close = firstContract.Close;
                symData.Symbol = firstContract.SymbolName;
                dLogValue = Math.Log(firstContract.Close / secondContract.Close);
                // Running volatility: the square root of 0.94 times the previous value squared
                // plus 0.06 times the new log return squared, then multiplied by the square root
                // of 365. Starting from 0 with a first return of 0.01, it is about 0.00245, or
                // about 0.0468 after scaling.
                dHAV = Math.Sqrt((0.94 * Math.Pow(dHAV, 2)) + (0.06 * Math.Pow(dLogValue, 2)));
                symData.HAV = dHAV * (Math.Sqrt(365));
                lstSymbolOneData.Add(symData);
            }
            nLoopTotal = list2.Count;
            dLogValue = 0;
            dHAV = 0;
            // Leg two gets the same volatility series, started afresh from 0.
            for (int i = nLoopTotal - 2; i >= 0; i--)
            {
                var firstContract = list2.ElementAt(i);
                var secondContract = list2.ElementAt(i + 1);
                var symData = new SymbolDataForBackTest();
                symData.TransactionDate = firstContract.SymbolDate;
                symData.Close = firstContract.Close;
                symData.Symbol = firstContract.SymbolName;
                
                dLogValue = Math.Log(firstContract.Close / secondContract.Close);
                dHAV = Math.Sqrt((0.94 * Math.Pow(dHAV, 2)) + (0.06 * Math.Pow(dLogValue, 2)));
                symData.HAV = dHAV * (Math.Sqrt(365));
                lstSymbolTwoData.Add(symData);
            }

            // Only days present in both legs give a ratio point; a day missing from leg two is
            // skipped. With closes of 200 and 50, the ratio is 4 and the spread below is 150.
            m_lstPriceRatio.Clear();
            foreach (var item in reversedCollSymbolOne)
            {
                DateTime dt = item.SymbolDate;
                Double dClose = item.Close;
                var foundItem = reversedCollSymbolTwo.FirstOrDefault(t => t.SymbolDate == dt);
                if (foundItem != null)
                {
                    ChartData objChart = new ChartData();
                    objChart.SpreadDate = foundItem.SymbolDate;
                    objChart.SpreadValue = dClose / foundItem.Close;
                    m_lstPriceRatio.Add(objChart);
                }
            }
            m_lstSpreads.Clear();
            foreach (var item in reversedCollSymbolOne)
            {
                DateTime dt = item.SymbolDate;
                Double dClose = item.Close;
                var foundItem = reversedCollSymbolTwo.FirstOrDefault(t => t.SymbolDate == dt);
                if (foundItem != null)
                {
                    ChartData objChart = new ChartData();
                    objChart.SpreadDate = foundItem.SymbolDate;
                    objChart.SpreadValue = dClose - foundItem.Close;
                    m_lstSpreads.Add(objChart);
                }
            }
            // Both lists are turned newest first here, so Skip(i).Take(n) below takes the day at i
            // and up to n - 1 days before it: a trailing window of StdDevPeriodForBT days.
            nLoopTotal = lstSymbolOneData.Count;
            lstSymbolOneData.Reverse();
            lstSymbolTwoData.Reverse();
            // Runs from the oldest index down to the newest, so m_lstBTD is built oldest first. A
            // day of leg one with no matching date in leg two gives no row.
            for (int i = nLoopTotal - 1; i >= 0; i--)
            {
                var firstContract = lstSymbolOneData.ElementAt(i);
                var curDate = firstContract.TransactionDate;
                var secondContract = lstSymbolTwoData.Where(b => b.TransactionDate == curDate).FirstOrDefault();
                if (secondContract != null)
                {
                    var queryData1 = lstSymbolOneData.Skip(i).Take(nStdDeviation).Select(o => o.Close).ToArray();
                    // The leg two window is taken at the same index i, not by date, so it covers
                    // the same days only when both lists hold the same dates in the same
                    // positions. Near the oldest end, a window holds fewer than n values.
                    var queryData2 = lstSymbolTwoData.Skip(i).Take(nStdDeviation).Select(t => t.Close).ToArray();
                    if (queryData1.Count() >= 1 && queryData2.Count() >= 1)
                    {
                        BackTestData objData = new BackTestData();
                        objData.TransactionDate = curDate;
                        objData.LTPOne = firstContract.Close;
                        objData.LTPTwo = secondContract.Close;
                        objData.Correlation = CalculatorEx.ComputeCoeff(queryData1, queryData2);
                        Double dF1HAV = firstContract.HAV;
                        Double dF2HAV = secondContract.HAV;
                        // Relative difference of the volatilities, measured against leg one: 0.20
                        // for leg one and 0.10 for leg two give -0.5.
                        objData.DiffinHAV = (dF2HAV - dF1HAV) / dF1HAV;
                        objData.CurrentSpread = firstContract.Close - secondContract.Close;
                        objData.CurrentRatio = firstContract.Close / secondContract.Close;
                        // ZScore only carries the ZScoreForBT setting, true or false.
                        objData.ZScore = Properties.Settings.Default.ZScoreForBT;
                        m_lstBTD.Add(objData);
                    }

                }
            }

            // m_lstBTD is turned newest first, so the windows below again trail back from each
            // row.
            m_lstBTD.Reverse();
            for (int i = nLoopTotal - 1; i >= 0; i--)
            {
                // m_lstBTD can be shorter than the volatility lists when days lack a match, so
                // indexes past its end are skipped.
                if (m_lstBTD.Count <= i)
                {
                    continue;
                }
                var btd = m_lstBTD.ElementAt(i);
                // Mean and standard deviation of the ratio, and then of the spread, over the
                // trailing window ending at row i.
                var queryData1 = m_lstBTD.Skip(i).Take(nStdDeviation).Select(b => b.CurrentRatio).ToArray();
                btd.PriceRatioSTD = CalculatorEx.StandardDeviation(queryData1);
                btd.PriceRatioMean = queryData1.Average();
                queryData1 = m_lstBTD.Skip(i).Take(nStdDeviation).Select(b => b.CurrentSpread).ToArray();
                btd.SpreadSTD = CalculatorEx.StandardDeviation(queryData1);
                btd.SpreadMean = queryData1.Average();
            }
            foreach (var btd in m_lstBTD)
            {
                // Bands sit at one, two and three standard deviations on each side of the mean. A
                // ratio mean of 4 with a deviation of 0.1 gives 4.1, 4.2 and 4.3 above, and 3.9,
                // 3.8 and 3.7 below.
                btd.SUP3 = (btd.SpreadMean + (3 * btd.SpreadSTD));
                btd.SUP2 = (btd.SpreadMean + (2 * btd.SpreadSTD));
                btd.SUP1 = (btd.SpreadMean + (1 * btd.SpreadSTD));
                btd.SLB1 = (btd.SpreadMean - (1 * btd.SpreadSTD));
                btd.SLB2 = (btd.SpreadMean - (2 * btd.SpreadSTD));
                btd.SLB3 = (btd.SpreadMean - (3 * btd.SpreadSTD));

                btd.PUP3 = (btd.PriceRatioMean + (3 * btd.PriceRatioSTD));
                btd.PUP2 = (btd.PriceRatioMean + (2 * btd.PriceRatioSTD));
                btd.PUP1 = (btd.PriceRatioMean + (1 * btd.PriceRatioSTD));
                btd.PLB1 = (btd.PriceRatioMean - (1 * btd.PriceRatioSTD));
                btd.PLB2 = (btd.PriceRatioMean - (2 * btd.PriceRatioSTD));
                btd.PLB3 = (btd.PriceRatioMean - (3 * btd.PriceRatioSTD));
                // The threshold as a fraction: a setting of 80 gives 0.8.
                Double dCorrel = Convert.ToDouble(Properties.Settings.Default.CorrelationForBT) / 100;

                // Recommendation codes: 0 when the rolling correlation is under the threshold and
                // leg two's volatility is under half of leg one's; 4 above the third upper band; 3
                // between the second and third upper bands; 1 below the third lower band; 2
                // between the second and third lower bands; -1 inside the second bands. With the
                // bands above, a ratio of 4.25 gives 3 and 3.65 gives 1.
                if ((btd.Correlation < dCorrel) && (btd.DiffinHAV < -0.5))
                    btd.PriceRatioRecommendation = 0;
                else if (btd.CurrentRatio > btd.PUP3)
                    btd.PriceRatioRecommendation = 4;
                else if (btd.CurrentRatio > btd.PUP2)
                    btd.PriceRatioRecommendation = 3;
                else if (btd.CurrentRatio < btd.PLB3)
                    btd.PriceRatioRecommendation = 1;
                else if (btd.CurrentRatio < btd.PLB2)
                    btd.PriceRatioRecommendation = 2;
                else
                    btd.PriceRatioRecommendation = -1;

                // The spread gets the same codes from its own bands, so the two recommendations of
                // a day can differ.
                if ((btd.Correlation < dCorrel) && (btd.DiffinHAV < -0.5))
                    btd.SpreadRecommendation = 0;
                else if (btd.CurrentSpread > btd.SUP3)
                    btd.SpreadRecommendation = 4;
                else if (btd.CurrentSpread > btd.SUP2)
                    btd.SpreadRecommendation = 3;
                else if (btd.CurrentSpread < btd.SLB3)
                    btd.SpreadRecommendation = 1;
                else if (btd.CurrentSpread < btd.SLB2)
                    btd.SpreadRecommendation = 2;
                else
                    btd.SpreadRecommendation = -1;
            }
            // Order matters here. CalculateCashNeutrality sets the contract counts that the trade
            // simulation and CalculateEndingCapital convert to numbers, and the trades must exist
            // before the ending capital is summed.
            CalculateCashNeutrality();
            LoadAllBTControls();
            PerformBackTest(bIsVirtualTrade);
            CalculateEndingCapital();
            CalculateZScores();
            // The dates and the finished row are added last, so a pair stopped by any
            // CorrelationBT check never reaches the summary list.
            m_objBTResultsForAllSymbols.StartDate = strStartDate;
            m_objBTResultsForAllSymbols.EndDate = strLastDate;        
            m_colBTResultsForAllSymbols.Add(m_objBTResultsForAllSymbols);
        }

        /// <summary>
        /// Back test of one pair over the dates for the BackTest screen, with the computation of
        /// the bulk run. The lot sizes come from the two futures entries or, when lstValues holds
        /// the external data of UserDataUpload.GetExternalData, from its entries 4 and 12. False,
        /// with every result left empty, when the pair's correlation over the dates is under
        /// CorrelationForBT.
        /// </summary>
        internal bool BackTestPair(string strSymbolOne, string strSymbolTwo, ObservableCollection<Symbol> colSymbolOne, ObservableCollection<Symbol> colSymbolTwo,
            CFutures objFutureOne, CFutures objFutureTwo, List<string> lstValues, DateTime dtStart, DateTime dtLast)
        {
            // The state that the later stages read is replaced first: the external values, both
            // futures entries and the date text.
            m_lstValues = lstValues;
            m_objCFutureOne = objFutureOne;
            m_objCFutureTwo = objFutureTwo;
            strStartDate = dtStart.ToString("dd-MM-yyyy");
            strLastDate = dtLast.ToString("dd-MM-yyyy");
            // The dictionary holds just the two supplied series; Dictionary.Add throws when both
            // symbols are the same key.
            m_dictSymbols.Clear();
            m_dictSymbols.Add(strSymbolOne, colSymbolOne);
            m_dictSymbols.Add(strSymbolTwo, colSymbolTwo);
            m_colBackTestResults.Clear();
            m_colBTDataToPrint.Clear();
            m_lstBTD.Clear();
            m_lstPriceRatio.Clear();
            m_lstSpreads.Clear();
            // A fresh summary row is made, and its CorrelationBT stays 0 until the gate below
            // passes.
            m_objBTResultsForAllSymbols = new BackTestResultsForStrong { SymbolOne = strSymbolOne, SymbolTwo = strSymbolTwo };
            m_dCorrelation = GetCorrelation(strSymbolOne, strSymbolTwo);
            m_strCorrelationText = string.Format("{0:P2}", m_dCorrelation);
            // A correlation of 0.8 gives 80, which passes a setting of 80; 0.7999 gives 79.99,
            // which does not.
            m_bMeetCorrelation = m_dCorrelation * 100 >= Properties.Settings.Default.CorrelationForBT;
            if (!m_bMeetCorrelation)
                return false;
            // Every stage of CalculateBackTest skips a pair whose CorrelationBT is 0.
            m_objBTResultsForAllSymbols.CorrelationBT = m_dCorrelation * 100;
            // The pair text uses the spaced dash that CalculateBackTest splits on. Each passing
            // call appends a summary row to m_colBTResultsForAllSymbols, which this method does
            // not clear.
            CalculateBackTest(new PairsCorrelation { Pair = strSymbolOne + " - " + strSymbolTwo, Value = m_dCorrelation });
            return true;
        }
        private void ExportToExcel_Pairs()
        {
            Microsoft.Office.Interop.Excel.Application excObj = new Microsoft.Office.Interop.Excel.Application();
            excObj.Visible = true;
            excObj.Workbooks.Add(Microsoft.Office.Interop.Excel.XlSheetType.xlWorksheet);
            Microsoft.Office.Interop.Excel.Worksheet objWorkSheet = (Microsoft.Office.Interop.Excel.Worksheet)excObj.ActiveSheet;

            int nRow = 1;
            objWorkSheet.Cells[nRow, 1] = "Sno";
            objWorkSheet.Cells[nRow, 2] = "Pair";
            nRow = 2;
            foreach (var obj in colPairs)
            {
                objWorkSheet.Cells[nRow, 1] = obj.Sno;
                objWorkSheet.Cells[nRow, 2] = obj.PairItems;
                nRow = nRow + 1;
            }
        }

        /// <summary>
        /// Starts a visible Excel instance through COM interop and adds a workbook. It writes a
        /// header row, then one row per summary in m_colBTResultsForAllSymbols from row 2 on, and
        /// leaves the workbook open and unsaved.
        /// </summary>
        private void ExportToExcel()
        {
            Microsoft.Office.Interop.Excel.Application excObj = new Microsoft.Office.Interop.Excel.Application();
            excObj.Visible = true;
            excObj.Workbooks.Add(Microsoft.Office.Interop.Excel.XlSheetType.xlWorksheet);
            Microsoft.Office.Interop.Excel.Worksheet objWorkSheet = (Microsoft.Office.Interop.Excel.Worksheet)excObj.ActiveSheet;

            int nRow = 1;
            objWorkSheet.Cells[nRow, 1] = "SymbolOne"; 
            objWorkSheet.Cells[nRow, 2]="SymbolTwo"; 
            objWorkSheet.Cells[nRow, 3] = "Sector "; 
            objWorkSheet.Cells[nRow, 4] = "Start Date"; 
            objWorkSheet.Cells[nRow, 5] = "End Date";
            objWorkSheet.Cells[nRow, 6] = "ContractsTraded - One";
            objWorkSheet.Cells[nRow, 7] = "ContractsTraded - Two";
            objWorkSheet.Cells[nRow, 8] = "LotSize - One";
            objWorkSheet.Cells[nRow, 9] = "LotSize - Two";
            objWorkSheet.Cells[nRow, 10] = "Correlation Value";
            objWorkSheet.Cells[nRow, 11] = "Signals BasedOn";
            objWorkSheet.Cells[nRow, 12] = "StdDev.Period"; 
            objWorkSheet.Cells[nRow, 13] = "Correlation";
            objWorkSheet.Cells[nRow, 14] = "Z-Score"; 
            objWorkSheet.Cells[nRow, 15] = "StdDev.Level";
            objWorkSheet.Cells[nRow, 16] = "Commission Per Trade";
            objWorkSheet.Cells[nRow, 17] = "Intial Capital"; 
            objWorkSheet.Cells[nRow, 18] = "Ending Capital";
            objWorkSheet.Cells[nRow, 19] = "Profit / Loss";
            nRow = 2;
            foreach (var obj in m_colBTResultsForAllSymbols)
            {
                
                objWorkSheet.Cells[nRow, 1] = obj.SymbolOne;
                objWorkSheet.Cells[nRow, 2] = obj.SymbolTwo;
                objWorkSheet.Cells[nRow, 3] = obj.Sector;
                objWorkSheet.Cells[nRow, 4] = obj.StartDate;
                objWorkSheet.Cells[nRow, 5] = obj.EndDate;
                objWorkSheet.Cells[nRow, 6] = obj.ContractsTradedOne;
                objWorkSheet.Cells[nRow, 7] = obj.ContractsTradedTwo;
                objWorkSheet.Cells[nRow, 8] = obj.LotSizeOne;
                objWorkSheet.Cells[nRow, 9] = obj.LotSizeTwo;
                // CorrelationBT holds the pair's own correlation in percent.
                objWorkSheet.Cells[nRow, 10] = obj.CorrelationBT;
                objWorkSheet.Cells[nRow, 11] = obj.SignalBasedOn;
                objWorkSheet.Cells[nRow, 12] = obj.StdDevPeriod;
                // This column holds the CorrelationForBT threshold copied by LoadAllBTControls,
                // not the pair's own value.
                objWorkSheet.Cells[nRow, 13] = obj.Correlation;
                objWorkSheet.Cells[nRow, 14] = obj.ZScore;
                objWorkSheet.Cells[nRow, 15] = obj.StdDevMean;
                objWorkSheet.Cells[nRow, 16] = obj.Commission;
                objWorkSheet.Cells[nRow, 17] = obj.InitialCapital;
                objWorkSheet.Cells[nRow, 18] = obj.EndingCapital;
                objWorkSheet.Cells[nRow, 19] = obj.ProfitLoss;
                nRow++;
            }
        }

        /// <summary>
        /// Turns a trade code into leg one's action. Code 12, opened at a low band, buys leg one;
        /// any other code, such as 34, sells it.
        /// </summary>
        private string GetBuySellSignal(int nBuySell)
        {
            if (nBuySell == 12)
            {
                return "Buy";
            }
            return "Sell";
        }

        /// <summary>
        /// Pairs each entry row of m_colBackTestResults with the exit row after it to form one
        /// printed trade, sums the profit of the trades, and sets the initial capital, ending
        /// capital and profit of the summary row. It needs the contract counts and starting equity
        /// from CalculateCashNeutrality, and the multipliers from CalculateBackTest.
        /// </summary>
        private void CalculateEndingCapital()
        {
            if (m_objBTResultsForAllSymbols.CorrelationBT == 0.0)
            {
                return;
            }
            int nCounter = 0;
            int nSerial = 1;
            m_dAccumulatedProfitLoss = 0;
            m_colBTDataToPrint.Clear();
            BackTestDataToPrint objPrint = new BackTestDataToPrint();
            bool bFirstBuySell = true;
            int nPreSignal = 0;
            int nRowsSkip = nCounter;
            foreach (var btr in m_colBackTestResults.Skip(nRowsSkip))
            {
                nPreSignal++;
                BackTestDataToPrint t = new BackTestDataToPrint();
                // Odd serials are entries and even serials are exits, because the simulation
                // always writes an exit right after its entry. An entry with no exit is built but
                // never added.
                if (btr.SNo % 2 != 0)
                {
                    t.S1 = m_strActiveSymbolOne;
                    t.S2 = m_strActiveSymbolTwo;
                    // Leg two always takes the opposite action to leg one. bFirstBuySell records
                    // whether leg one was sold, which picks the profit formula below.
                    t.S1Signal = GetBuySellSignal(btr.BuySellSignal);
                    if (t.S1Signal == "Sell")
                    {
                        bFirstBuySell = true;
                        t.S2Signal = "Buy";
                    }
                    else
                    {
                        bFirstBuySell = false;
                        t.S2Signal = "Sell";
                    }
                    if (strContractsTradedOneValue != "")
                    {
                        t.S1Lot = Convert.ToInt32(strContractsTradedOneValue);
                    }
                    if (strContractsTradedTwoValue != "")
                    {
                        t.S2Lot = Convert.ToInt32(strContractsTradedTwoValue);
                    }
                    t.TransactionDate = btr.TransactionDate;
                    t.S1Price = btr.LTPOne;
                    t.S2Price = btr.LTPTwo;
                    t.EntryCorreal = (btr.Correlation * 100);
                    t.EntrySpread = btr.Spread;
                    t.EntryRatio = btr.Ratio;
                    t.EntryZScore = 0;
                    t.EntrySTDDeviation = btr.StdDev;
                    objPrint = t;
                }
                else
                {
                    // An exit completes the entry held in objPrint; the printed serial counts
                    // trades, not rows.
                    objPrint.SNo = nSerial++;
                    objPrint.ExitTransactionDate = btr.TransactionDate;
                    objPrint.ExitS1Price = btr.LTPOne;
                    objPrint.ExitS2Price = btr.LTPTwo;
                    objPrint.ExitCorreal = (btr.Correlation * 100);
                    objPrint.ExitSpread = btr.Spread;
                    objPrint.ExitRatio = btr.Ratio;
                    objPrint.ExitZScore = 0;
                    objPrint.ExitSTDDeviation = btr.StdDev;
                    objPrint.ProfitLoss = btr.ProfitLoss;
                    objPrint.HoldingPeriod = (objPrint.ExitTransactionDate - objPrint.TransactionDate).Days.ToString();
                    m_colBTDataToPrint.Add(objPrint);
                    double dValue = 0;
                    // When leg one was sold, it gains as its price falls, and leg two gains as its
                    // price rises. Selling leg one at 100 and buying it back at 95, with
                    // multiplier 50 and 1 contract, gives 250. Buying leg two at 200 and selling
                    // at 202, with multiplier 25 and 2 contracts, gives 100. The trade adds 350.
                    if (bFirstBuySell)
                    {
                        dValue = (objPrint.S1Price - objPrint.ExitS1Price) * Convert.ToInt32(strMultiplierOneValue) * Convert.ToInt32(strContractsTradedOneValue) +
                            (objPrint.ExitS2Price - objPrint.S2Price) * Convert.ToInt32(strMultiplierTwoValue) * Convert.ToInt32(strContractsTradedTwoValue);
                    }
                    else
                    {
                        dValue = (objPrint.ExitS1Price - objPrint.S1Price) * Convert.ToInt32(strMultiplierOneValue) * Convert.ToInt32(strContractsTradedOneValue) +
                            (objPrint.S2Price - objPrint.ExitS2Price) * Convert.ToInt32(strMultiplierTwoValue) * Convert.ToInt32(strContractsTradedTwoValue);
                    }
                    m_dAccumulatedProfitLoss += dValue;
                }
            }
            // The ending equity text is the starting equity plus the accumulated profit, in 00.00
            // format.
            if (strStartingEquityValue != "")
            {
                double dAmt = Convert.ToDouble(strStartingEquityValue);
                double dValue = m_dAccumulatedProfitLoss + dAmt;
                strEndingEquityValue = string.Format("{0:00.00}", dValue);
            }
            m_objBTResultsForAllSymbols.InitialCapital = Convert.ToDouble(strStartingEquityValue);
            m_objBTResultsForAllSymbols.EndingCapital = m_dAccumulatedProfitLoss + Convert.ToDouble(strStartingEquityValue);
            // The profit text uses the invariant #,# format. It rounds to whole units with
            // thousands separators, and gives an empty string for a result that rounds to 0, a
            // case that sets the profit to 0.
            strProfitOrLossValue = (Convert.ToDouble(strEndingEquityValue) - Convert.ToDouble(strStartingEquityValue)).ToString("#,#", CultureInfo.InvariantCulture);
            if (strProfitOrLossValue == "" || strProfitOrLossValue == null)
            {
                m_objBTResultsForAllSymbols.ProfitLoss = 0;
                return;
            }
            m_objBTResultsForAllSymbols.ProfitLoss = Convert.ToDouble(strProfitOrLossValue);
        }

        /// <summary>
        /// Simulates one position at a time over m_lstBTD, oldest first, from the price-ratio
        /// recommendations, adding an entry row and later an exit row to m_colBackTestResults.
        /// Codes 1 and 2 open trade 12, which by the profit formula below is long leg one and short
        /// leg two; codes 3 and 4 open trade 34, the reverse. Rows with code 0 are skipped
        /// outright, and -1 never opens a trade.
        /// </summary>
        private void PerformBackTestUsingPriceRatio(bool bIsVirtualTrade = false)
        {
            if (m_objBTResultsForAllSymbols.CorrelationBT == 0.0)
            {
                return;
            }
            m_colBackTestResults.Clear();
            int nCounter = m_lstBTD.Count();
            int nSerial = 1;
            bool bOpenTransaction = false;
            int nPreSignal = 0;
            double dFirstLTPOne = 0;
            double dFirstLTPTwo = 0;
            for (int i = 0; i < nCounter; i++)
            {

                var objBD = m_lstBTD.ElementAt(i);
                int nSignal = objBD.PriceRatioRecommendation;
                int nActualSignal = 0;
                switch (nSignal)
                {
                    case 0:
                        continue;
                    case 1:
                    case 2:
                        nActualSignal = 12;
                        m_nLastRecommendation = 1;
                        break;
                    case 3:
                    case 4:
                        nActualSignal = 34;
                        m_nLastRecommendation = 2;
                        break;
                    default:
                        nActualSignal = -1;
                        break;
                }
                // An entry records the opening prices of both legs, and the exit profit is
                // measured against them. With bIsVirtualTrade true no exit is ever taken, so only
                // the first entry row is written.
                if ((!bOpenTransaction) && (nActualSignal != -1))
                {
                    BackTestResults t = new BackTestResults();
                    bOpenTransaction = true;
                    nPreSignal = nActualSignal;
                    dFirstLTPOne = objBD.LTPOne;
                    dFirstLTPTwo = objBD.LTPTwo;
                    t.SNo = nSerial++;
                    t.TransactionDate = objBD.TransactionDate;
                    t.LTPOne = objBD.LTPOne;
                    t.LTPTwo = objBD.LTPTwo;
                    t.PriceRatioRecommendation = objBD.PriceRatioRecommendation;
                    t.BuySellSignal = nActualSignal;
                    t.IsSignalOpen = true;
                    t.Correlation = objBD.Correlation;
                    t.Spread = objBD.CurrentSpread;
                    t.Ratio = objBD.CurrentRatio;
                    t.ZScore = objBD.ZScore;
                    t.StdDev = objBD.PriceRatioSTD;
                    m_colBackTestResults.Add(t);
                }
                else if (!bIsVirtualTrade & bOpenTransaction)
                {
                    // A close needs a signal different from the opening one, including -1 inside
                    // the band. It also needs the ratio to have reverted to its rolling mean: up
                    // to it after a low entry (12), down to it after a high entry (34).
                    if (nPreSignal != nActualSignal)
                    {
                        bool bEligible = false;
                        if (nPreSignal == 12 && objBD.CurrentRatio >= objBD.PriceRatioMean)
                        {
                            bEligible = true;
                        }
                        else if (nPreSignal == 34 && objBD.CurrentRatio <= objBD.PriceRatioMean)
                        {
                            bEligible = true;
                        }
                        if (bEligible)
                        {
                            Double dDifferenceOne = 0;
                            Double dDifferenceTwo = 0;
                            BackTestResults t = new BackTestResults();
                            t.SNo = nSerial++;
                            t.TransactionDate = objBD.TransactionDate;
                            t.LTPOne = objBD.LTPOne;
                            t.LTPTwo = objBD.LTPTwo;
                            t.PriceRatioRecommendation = objBD.PriceRatioRecommendation;
                            t.BuySellSignal = nActualSignal;
                            t.Correlation = GenerateCompleteCorrelation(m_strActiveSymbolOne, m_strActiveSymbolTwo);
                            t.IsSignalOpen = false;
                            t.Correlation = objBD.Correlation;
                            t.Spread = objBD.CurrentSpread;
                            t.Ratio = objBD.CurrentRatio;
                            t.ZScore = objBD.ZScore;
                            t.StdDev = objBD.PriceRatioSTD;

                            // Trade 12 gains as leg one rises and leg two falls. Entry at 100 and
                            // 200, exit at 104 and 199, multipliers 50 and 25 and one contract
                            // each give 4 × 50 + 1 × 25 = 225, recorded with WinLoss 1; a negative
                            // result gives 2.
                            if (nPreSignal == 12)
                            {
                                Double dFirstDifferenceOne = objBD.LTPOne - dFirstLTPOne;
                                dDifferenceTwo = dFirstLTPTwo - objBD.LTPTwo;
                                dDifferenceOne = dFirstDifferenceOne * Convert.ToInt32(strMultiplierOneValue) * Convert.ToInt32(strContractsTradedOneValue) +
                                  dDifferenceTwo * Convert.ToInt32(strMultiplierTwoValue) * Convert.ToInt32(strContractsTradedTwoValue);
                                if (dDifferenceOne < 0)
                                {
                                    t.WinLoss = 2;
                                }
                                else
                                {
                                    t.WinLoss = 1;
                                }
                            }
                            else
                            {
                                // Trade 34 is the mirror image. WinLoss is 3 for a result of 0 or
                                // more and 4 for a loss.
                                Double dFirstDifferenceOne = dFirstLTPOne - objBD.LTPOne;
                                dDifferenceTwo = objBD.LTPTwo - dFirstLTPTwo;
                                dDifferenceOne = dFirstDifferenceOne * Convert.ToInt32(strMultiplierOneValue) * Convert.ToInt32(strContractsTradedOneValue) +
                                     dDifferenceTwo * Convert.ToInt32(strMultiplierTwoValue) * Convert.ToInt32(strContractsTradedTwoValue);

                                if (dDifferenceOne < 0)
                                {
                                    t.WinLoss = 4;
                                }
                                else
                                {
                                    t.WinLoss = 3;
                                }
                            }
                            // The position closes here, so the next row with a code from 1 to 4
                            // can open a new one.
                            t.ProfitLoss = dDifferenceOne;
                            bOpenTransaction = false;
                            m_colBackTestResults.Add(t);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The same simulation as the price-ratio mode, driven by SpreadRecommendation and closing
        /// once the spread has returned to SpreadMean. The rows carry SpreadSTD as their deviation.
        /// </summary>
        private void PerformBackTestUsingSpread(bool bIsVirtualTrade = false)
        {
            if (m_objBTResultsForAllSymbols.CorrelationBT == 0.0)
            {
                return;
            }
            m_colBackTestResults.Clear();
            int nCounter = m_lstBTD.Count();
            int nSerial = 1;
            bool bOpenTransaction = false;
            int nPreSignal = 0;
            double dFirstLTPOne = 0;
            double dFirstLTPTwo = 0;
            for (int i = 0; i < nCounter; i++)
            {
                var objBD = m_lstBTD.ElementAt(i);
                int nSignal = objBD.SpreadRecommendation;
                int nActualSignal = 0;
                switch (nSignal)
                {
                    case 0:
                        continue;
                    case 1:
                    case 2:
                        nActualSignal = 12;
                        m_nLastRecommendation = 1;
                        break;
                    case 3:
                    case 4:
                        nActualSignal = 34;
                        m_nLastRecommendation = 2;
                        break;
                    default:
                        nActualSignal = -1;
                        break;
                }
                // While no position is open, any code but -1 opens one. m_lstBTD must be oldest
                // first, which PerformBackTest(bool) ensures.
                if ((!bOpenTransaction) && (nActualSignal != -1))
                {
                    BackTestResults t = new BackTestResults();
                    bOpenTransaction = true;
                    nPreSignal = nActualSignal;
                    dFirstLTPOne = objBD.LTPOne;
                    dFirstLTPTwo = objBD.LTPTwo;
                    t.SNo = nSerial++;
                    t.TransactionDate = objBD.TransactionDate;
                    t.LTPOne = objBD.LTPOne;
                    t.LTPTwo = objBD.LTPTwo;
                    t.SpreadRecommendation = objBD.SpreadRecommendation;
                    t.BuySellSignal = nActualSignal;
                    t.IsSignalOpen = true;
                    t.Correlation = objBD.Correlation;
                    t.Spread = objBD.CurrentSpread;
                    t.Ratio = objBD.CurrentRatio;
                    t.ZScore = objBD.ZScore;
                    t.StdDev = objBD.SpreadSTD;
                    m_colBackTestResults.Add(t);
                }
                else if (bOpenTransaction & !bIsVirtualTrade)
                {
                    // Closing needs a code other than the opening one: a trade opened at 12 can
                    // close on -1 or 34, but not on a second low-band day.
                    if (nPreSignal != nActualSignal)
                    {
                        bool bEligible = false;
                        // As with the ratio, the spread must have reverted to its rolling mean.
                        if (nPreSignal == 12 && objBD.CurrentSpread >= objBD.SpreadMean)
                        {
                            bEligible = true;
                        }
                        else if (nPreSignal == 34 && objBD.CurrentSpread <= objBD.SpreadMean)
                        {
                            bEligible = true;
                        }
                        if (bEligible)
                        {
                            Double dDifferenceOne = 0;
                            Double dDifferenceTwo = 0;
                            BackTestResults t = new BackTestResults();
                            t.SNo = nSerial++;
                            t.TransactionDate = objBD.TransactionDate;
                            t.LTPOne = objBD.LTPOne;
                            t.LTPTwo = objBD.LTPTwo;
                            t.SpreadRecommendation = objBD.SpreadRecommendation;
                            t.BuySellSignal = nActualSignal;
                            t.IsSignalOpen = false;
                            t.Correlation = objBD.Correlation;
                            t.Spread = objBD.CurrentSpread;
                            t.Ratio = objBD.CurrentRatio;
                            t.ZScore = objBD.ZScore;
                            t.StdDev = objBD.SpreadSTD;
                            if (nPreSignal == 12)
                            {
                                Double dFirstDifferenceOne = objBD.LTPOne - dFirstLTPOne;
                                dDifferenceTwo = dFirstLTPTwo - objBD.LTPTwo;
                                // As in price-ratio mode, each leg's move is scaled by its lot
                                // multiplier and contracts, the same sum CalculateEndingCapital
                                // adds up.
                                dDifferenceOne = dFirstDifferenceOne * Convert.ToInt32(strMultiplierOneValue) * Convert.ToInt32(strContractsTradedOneValue) +
                                    dDifferenceTwo * Convert.ToInt32(strMultiplierTwoValue) * Convert.ToInt32(strContractsTradedTwoValue);
                                if (dDifferenceOne < 0)
                                {
                                    t.WinLoss = 2;
                                }
                                else
                                {
                                    t.WinLoss = 1;
                                }
                            }
                            else
                            {
                                // For trade 34, leg one gains as it falls and leg two as it rises.
                                // WinLoss 3 marks a result of 0 or more, and 4 marks a loss.
                                Double dFirstDifferenceOne = dFirstLTPOne - objBD.LTPOne;
                                dDifferenceTwo = objBD.LTPTwo - dFirstLTPTwo;
                                dDifferenceOne = dFirstDifferenceOne * Convert.ToInt32(strMultiplierOneValue) * Convert.ToInt32(strContractsTradedOneValue) +
                                    dDifferenceTwo * Convert.ToInt32(strMultiplierTwoValue) * Convert.ToInt32(strContractsTradedTwoValue);
                                if (dDifferenceOne < 0)
                                {
                                    t.WinLoss = 4;
                                }
                                else
                                {
                                    t.WinLoss = 3;
                                }
                            }
                            t.ProfitLoss = dDifferenceOne;
                            bOpenTransaction = false;
                            m_colBackTestResults.Add(t);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Trades only on days when the spread and price-ratio codes agree; every other day is
        /// skipped, for closing as well as opening. A position closes on the first agreeing day
        /// whose code differs from the opening one, with no check against either mean.
        /// </summary>
        private void PerformBackTestUsingBoth(bool bIsVirtualTrade = false)
        {
            if (m_objBTResultsForAllSymbols.CorrelationBT == 0.0)
            {
                return;
            }
            m_colBackTestResults.Clear();
            int nCounter = m_lstBTD.Count();
            int nSerial = 1;
            bool bOpenTransaction = false;
            int nPreSignal = 0;
            double dFirstLTPOne = 0;
            double dFirstLTPTwo = 0;
            for (int i = 0; i < nCounter; i++)
            {
                var objBD = m_lstBTD.ElementAt(i);
                if (objBD.SpreadRecommendation != objBD.PriceRatioRecommendation) continue;
                int nSignal = objBD.SpreadRecommendation;
                int nActualSignal = 0;
                switch (nSignal)
                {
                    case 0:
                        continue;
                    case 1:
                    case 2:
                        nActualSignal = 12;
                        m_nLastRecommendation = 1;
                        break;
                    case 3:
                    case 4:
                        nActualSignal = 34;
                        m_nLastRecommendation = 2;
                        break;
                    default:
                        nActualSignal = -1;
                        break;
                }
                if ((!bOpenTransaction) && (nActualSignal != -1))
                {
                    BackTestResults t = new BackTestResults();
                    bOpenTransaction = true;
                    nPreSignal = nActualSignal;
                    dFirstLTPOne = objBD.LTPOne;
                    dFirstLTPTwo = objBD.LTPTwo;
                    t.SNo = nSerial++;
                    t.TransactionDate = objBD.TransactionDate;
                    t.LTPOne = objBD.LTPOne;
                    t.LTPTwo = objBD.LTPTwo;
                    t.PriceRatioRecommendation = objBD.PriceRatioRecommendation;
                    t.SpreadRecommendation = objBD.SpreadRecommendation;
                    t.BuySellSignal = nActualSignal;
                    t.IsSignalOpen = true;
                    t.Correlation = objBD.Correlation;
                    t.Spread = objBD.CurrentSpread;
                    t.Ratio = objBD.CurrentRatio;
                    t.ZScore = objBD.ZScore;
                    t.StdDev = objBD.PriceRatioSTD;
                    m_colBackTestResults.Add(t);
                }
                else if (bOpenTransaction & !bIsVirtualTrade)
                {
                    if ((nPreSignal != nActualSignal) && (nPreSignal != nActualSignal))
                    {
                        Double dDifferenceTwo = 0;
                        Double dDifferenceOne = 0;
                        BackTestResults t = new BackTestResults();
                        t.SNo = nSerial++;
                        t.TransactionDate = objBD.TransactionDate;
                        t.LTPOne = objBD.LTPOne;
                        t.LTPTwo = objBD.LTPTwo;
                        t.PriceRatioRecommendation = objBD.PriceRatioRecommendation;
                        t.SpreadRecommendation = objBD.SpreadRecommendation;
                        t.BuySellSignal = nActualSignal;
                        t.IsSignalOpen = false;
                        t.Correlation = objBD.Correlation;
                        t.Spread = objBD.CurrentSpread;
                        t.Ratio = objBD.CurrentRatio;
                        t.ZScore = objBD.ZScore;
                        t.StdDev = objBD.SpreadSTD;
                        // Profit and WinLoss follow the same rules as in the other two modes.
                        if (nPreSignal == 12)
                        {
                            Double dFirstDifferenceOne = objBD.LTPOne - dFirstLTPOne;
                            dDifferenceTwo = dFirstLTPTwo - objBD.LTPTwo;
                            dDifferenceOne = dFirstDifferenceOne * Convert.ToInt32(strMultiplierOneValue) * Convert.ToInt32(strContractsTradedOneValue) +
                                dDifferenceTwo * Convert.ToInt32(strMultiplierTwoValue) * Convert.ToInt32(strContractsTradedTwoValue);
                            if (dDifferenceOne < 0)
                            {
                                t.WinLoss = 2;
                            }
                            else
                            {
                                t.WinLoss = 1;
                            }
                        }
                        else
                        {
                            Double dFirstDifferenceOne = dFirstLTPOne - objBD.LTPOne;
                            dDifferenceTwo = objBD.LTPTwo - dFirstLTPTwo;
                            dDifferenceOne = dFirstDifferenceOne * Convert.ToInt32(strMultiplierOneValue) * Convert.ToInt32(strContractsTradedOneValue) +
                                dDifferenceTwo * Convert.ToInt32(strMultiplierTwoValue) * Convert.ToInt32(strContractsTradedTwoValue);
                            if (dDifferenceOne < 0)
                            {
                                t.WinLoss = 4;
                            }
                            else
                            {
                                t.WinLoss = 3;
                            }
                        }
                        t.ProfitLoss = dDifferenceOne;
                        bOpenTransaction = false;
                        m_colBackTestResults.Add(t);
                    }
                }
            }
        }

        /// <summary>
        /// Runs the simulation chosen by RatioToCalculateForBT on m_lstBTD, after making sure the
        /// rows are oldest first.
        /// </summary>
        private void PerformBackTest(bool bIsVirtualTrade = false)
        {
            m_colBackTestResults.Clear();
            if (m_lstBTD == null || m_lstBTD.Count < 1)
            {
                return;
            }
            int nCount = m_lstBTD.Count;
            // With fewer than three rows, no trades are produced; the previous pair's trades
            // were cleared above.
            if (nCount < 3)
            {
                return;
            }
            // CalculateBackTest leaves m_lstBTD newest first, so this reversal normally runs, and
            // the simulations then step forward in time.
            if (m_lstBTD[0].TransactionDate > m_lstBTD[nCount - 1].TransactionDate)
            {
                m_lstBTD.Reverse();
            }
            m_nRatioToCalculate = PairTradeAnalyser.Properties.Settings.Default.RatioToCalculateForBT;
            // Settings value 1 means price ratio, 2 means spread, and 3 means both must agree. Any
            // other value produces no trades.
            switch (m_nRatioToCalculate)
            {
                case 1:
                    PerformBackTestUsingPriceRatio(bIsVirtualTrade);
                    break;
                case 2:
                    PerformBackTestUsingSpread(bIsVirtualTrade);
                    break;
                case 3:
                    PerformBackTestUsingBoth(bIsVirtualTrade);
                    break;
                default:
                    return;
            }
        }

        private Double GenerateCompleteCorrelation(string strSymbolOne, string strSymbolTwo)
        {
            var dictSymbolOne = m_dictSymbols.SingleOrDefault(so => so.Key == strSymbolOne).Value;
            if (dictSymbolOne == null || dictSymbolOne.Count() < 1)
            {
                return 0.0;
            }
            List<Symbol> collContractOne = new List<Symbol>(dictSymbolOne);
            var dictSymbolTwo = m_dictSymbols.SingleOrDefault(st => st.Key == strSymbolTwo).Value;
            if (dictSymbolTwo == null || dictSymbolTwo.Count() < 1)
            {
                return 0.0;
            }
            List<Symbol> collContractTwo = new List<Symbol>(dictSymbolTwo);

            if (collContractOne.Count < 2 || collContractTwo.Count < 2 || collContractOne.Count != collContractTwo.Count)
            {
                return 0.0;
            }
            int nMaxElements = collContractOne.Count();
            if (collContractOne[0].SymbolDate < collContractOne[nMaxElements - 1].SymbolDate)
            {
                collContractOne.Reverse();
            }
            if (collContractTwo[0].SymbolDate < collContractTwo[nMaxElements - 1].SymbolDate)
            {
                collContractTwo.Reverse();
            }
            int nStdDeviation = PairTradeAnalyser.Properties.Settings.Default.StdDevPeriodForBT;
            Double dCorrelation = 0;
            for (int i = nMaxElements - 1; i >= 0; i--)
            {
                var item = collContractOne.ElementAt(i);
                DateTime dtCur = item.SymbolDate;
                var foundItem = collContractTwo.Where(b => b.SymbolDate == dtCur).FirstOrDefault();
                if (foundItem != null)
                {
                    Double[] xs1 = collContractOne.Skip(i).Take(nStdDeviation).Select(o => o.Close).ToArray();
                    Double[] xs2 = collContractTwo.Skip(i).Take(nStdDeviation).Select(t => t.Close).ToArray();
                    if (xs1.Count() >= nStdDeviation)
                        dCorrelation = CalculatorEx.ComputeCoeff(xs1, xs2);
                }
            }
            return dCorrelation;
        }

        private void CalculateZScores()
        {
            if (m_objBTResultsForAllSymbols.CorrelationBT == 0.0)
            {
                return;
            }
            int nStdDeviation = PairTradeAnalyser.Properties.Settings.Default.StdDevPeriodForBT;
            int nCount = 0;
            if (m_nRatioToCalculate == 1)
            {
                nCount = m_lstPriceRatio.Count;
                for (int i = 0; i < nCount; i++)
                {
                    ChartData objData = m_lstPriceRatio.ElementAt(i);
                    List<double> queryData = m_lstPriceRatio.Skip(i).Take(nStdDeviation).Select(c => c.SpreadValue).ToList();
                    Double sdev = CalculatorEx.StandardDeviation(queryData);
                    if (queryData.Count < 20)
                    {
                        sdev = 0;
                    }
                    Double average = queryData.Average();
                }
            }
            else
            {
                nCount = m_lstSpreads.Count;
                for (int i = 0; i < nCount; i++)
                {
                    ChartData objData = m_lstSpreads.ElementAt(i);
                    List<double> queryData = m_lstSpreads.Skip(i).Take(nStdDeviation).Select(c => c.SpreadValue).ToList();
                    Double sdev = CalculatorEx.StandardDeviation(queryData);
                    if (queryData.Count < 20)
                    {
                        sdev = 0;
                    }
                    Double average = queryData.Average();
                }
            }
        }

        /// <summary>
        /// Copies the back-test settings into the summary row for export. Any RatioToCalculateForBT
        /// value other than 1 or 2 is labelled Both.
        /// </summary>
        private void LoadAllBTControls()
        {
            if (m_objBTResultsForAllSymbols.CorrelationBT == 0.0)
            {
                return;
            }
            int nValue = PairTradeAnalyser.Properties.Settings.Default.RatioToCalculateForBT;
            if (nValue == 1)
            {
                m_objBTResultsForAllSymbols.SignalBasedOn = "Price Ratio";
            }
            else if (nValue == 2)
            {
                m_objBTResultsForAllSymbols.SignalBasedOn = "Spread Ratio";
            }
            else
            {
                m_objBTResultsForAllSymbols.SignalBasedOn = "Both";
            }
            m_objBTResultsForAllSymbols.StdDevPeriod = PairTradeAnalyser.Properties.Settings.Default.StdDevPeriodForBT;
            m_objBTResultsForAllSymbols.Correlation = PairTradeAnalyser.Properties.Settings.Default.CorrelationForBT;
            m_objBTResultsForAllSymbols.StdDevMean = PairTradeAnalyser.Properties.Settings.Default.StdDevLevelFromMeanForBT;
            m_objBTResultsForAllSymbols.Commission = PairTradeAnalyser.Properties.Settings.Default.Commission;
            // The ZScoreForBT flag is stored as the text true or false.
            if (PairTradeAnalyser.Properties.Settings.Default.ZScoreForBT)
            {
                m_objBTResultsForAllSymbols.ZScore = "true";
            }
            else
            {
                m_objBTResultsForAllSymbols.ZScore = "false";
            }
        }

        /// <summary>
        /// Picks, from seven fixed mixes, the lot mix that brings the money values of the two legs
        /// closest to equal, and derives the starting equity from it. The value of one lot of a leg
        /// is its latest close times its multiplier.
        /// </summary>
        private void CalculateCashNeutrality(bool IsWithCorrelation = true)
        {
            if (m_objBTResultsForAllSymbols.CorrelationBT == 0.0)
            {
                return;
            }
            m_lstLotMixes.Clear();
            if (m_dictSymbols.Count() < 1)
            {
                return;
            }
            var collSymbolOne = m_dictSymbols.SingleOrDefault(st => st.Key == m_strActiveSymbolOne).Value;
            var collSymbolTwo = m_dictSymbols.SingleOrDefault(st => st.Key == m_strActiveSymbolTwo).Value;
            if (collSymbolOne == null || collSymbolOne.Count() < 1 || collSymbolTwo == null || collSymbolTwo.Count() < 1)
            {
                return;
            }
            var reversedCollSymbolOne = collSymbolOne.OrderByDescending(o => o.SymbolDate).Select(o => o.Close);
            var reversedCollSymbolTwo = collSymbolTwo.OrderByDescending(o => o.SymbolDate).Select(o => o.Close);
            if (reversedCollSymbolOne == null || reversedCollSymbolOne.Count() < 1 || reversedCollSymbolTwo == null || reversedCollSymbolTwo.Count() < 1)
            {
                return;
            }
            // The first item of each descending list is the latest close of that leg.
            Double dSymbolOneClose = reversedCollSymbolOne.First();
            Double dSymbolTwoClose = reversedCollSymbolTwo.First();
            Double multiplier1 = 0;
            Double multiplier2 = 0;
            // Multipliers follow the same rule as in CalculateBackTest: the lot sizes, or entries
            // 4 and 12 of m_lstValues.
            if (m_lstValues == null || m_lstValues.Count < 1)
            {
                multiplier1 = m_objCFutureOne.LotSize;
                multiplier2 = m_objCFutureTwo.LotSize;
            }
            else
            {
                multiplier1 = Convert.ToDouble(m_lstValues[4]);
                multiplier2 = Convert.ToDouble(m_lstValues[12]);
            }
            double dValue1 = dSymbolOneClose * multiplier1;
            double dValue2 = dSymbolTwoClose * multiplier2;
            double dSumValue1 = 0;
            double dSumValue2 = 0;
            // The seven mixes of leg one lots to leg two lots are 1:1, 1:2, 1:3, 2:1, 2:3, 3:1 and
            // 3:2.
            for (int nCounter = 1; nCounter < 8; nCounter++)
            {
                if (nCounter == 1)
                {
                    m_nLotQty1 = 1;
                    m_nLotQty2 = 1;
                    dSumValue1 = dValue1 * m_nLotQty1;
                    dSumValue2 = dValue2 * m_nLotQty2;
                }
                if (nCounter == 2)
                {
                    m_nLotQty1 = 1;
                    m_nLotQty2 = 2;
                    dSumValue1 = dValue1 * m_nLotQty1;
                    dSumValue2 = dValue2 * m_nLotQty2;
                }
                if (nCounter == 3)
                {
                    m_nLotQty1 = 1;
                    m_nLotQty2 = 3;
                    dSumValue1 = dValue1 * m_nLotQty1;
                    dSumValue2 = dValue2 * m_nLotQty2;
                }
                if (nCounter == 4)
                {
                    m_nLotQty1 = 2;
                    m_nLotQty2 = 1;
                    dSumValue1 = dValue1 * m_nLotQty1;
                    dSumValue2 = dValue2 * m_nLotQty2;
                }
                if (nCounter == 5)
                {
                    m_nLotQty1 = 2;
                    m_nLotQty2 = 3;
                    dSumValue1 = dValue1 * m_nLotQty1;
                    dSumValue2 = dValue2 * m_nLotQty2;
                }
                if (nCounter == 6)
                {
                    m_nLotQty1 = 3;
                    m_nLotQty2 = 1;
                    dSumValue1 = dValue1 * m_nLotQty1;
                    dSumValue2 = dValue2 * m_nLotQty2;
                }
                if (nCounter == 7)
                {
                    m_nLotQty1 = 3;
                    m_nLotQty2 = 2;
                    dSumValue1 = dValue1 * m_nLotQty1;
                    dSumValue2 = dValue2 * m_nLotQty2;
                }
                // Leg one's value as a percentage of leg two's, rounded to two decimals through
                // the 00.00 format and parsed back in the same culture. A lot worth 5000 against
                // one worth 10000 gives 50 for 1:1 and 100 for 2:1.
                double dValue = Convert.ToDouble(string.Format("{0:00.00}", (dSumValue1 / dSumValue2) * 100));
                m_lstLotMixes.Add(new Tuple<double, int, int>(dValue, m_nLotQty1, m_nLotQty2));
            }
            // The mix nearest 100 percent wins. OrderBy keeps list order among ties, so the
            // earlier mix wins a tie; in the example, 2:1 is chosen.
            var objBestMix = m_lstLotMixes.OrderBy(x => Math.Abs(x.Item1 - 100)).First();
            if (!IsWithCorrelation)
            {
                // With IsWithCorrelation false, only the quantities are stored, and the contract
                // counts below keep their earlier values.
                m_nQuantity1 = objBestMix.Item2;
                m_nQuantity2 = objBestMix.Item3;
            }
            else
            {
                strContractsTradedOneValue = objBestMix.Item2.ToString();
                strContractsTradedTwoValue = objBestMix.Item3.ToString();
                // Starting equity is 15 percent of the combined value of the chosen mix: 2 × 5000
                // plus 1 × 10000 is 20000, which gives 3000.
                double dValue = (((objBestMix.Item2 * dSymbolOneClose * multiplier1) + (objBestMix.Item3 * dSymbolTwoClose * multiplier2)) * 15 / 100);
                strStartingEquityValue = string.Format("{0:00.00}", dValue);
            }
            m_objBTResultsForAllSymbols.ContractsTradedOne = Convert.ToInt32(strContractsTradedOneValue);
            m_objBTResultsForAllSymbols.ContractsTradedTwo = Convert.ToInt32(strContractsTradedTwoValue);
        }

        private void btnExport_Click(object sender, RoutedEventArgs e)
        {

        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // Closes the window hosting this control, if there is one.
            var parentWindow = Window.GetWindow(this);
            if (parentWindow != null)
            {
                parentWindow.Close();
            }
        }
    }
}
