/*
 * Runs a pairs-trading back test for two symbols and shows, charts and prints what it finds.
 * Prices come either from the service, for the two symbols chosen in the combo boxes over the
 * chosen dates, or from two files read through the upload dialog. ExecuteBackTestOnClick trims
 * both price lists to the dates they share and hands them to the shared BTStrongSymbols. Its
 * result lists then feed the statistics labels, the trades grid, the static Utility chart fields
 * that the view model reads, and the print preview. Each option control writes its change to the
 * stored application settings and, once loading is over, runs the test again on the current
 * source, which m_IsExternalData selects. When the screen unloads, the stored settings are sent
 * back to the service.
 */
namespace PairTradeAnalyser.Views
{
    #region Namespaces
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO.Compression;
    using System.Linq;
    using System.Net;
    using System.ServiceModel;
    using System.Text.RegularExpressions;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Shapes;

    using Abt.Controls.SciChart.Model.DataSeries;
    using Abt.Controls.SciChart.Visuals.RenderableSeries;

    using PairTradeAnalyser.Library;
    using PairTradeAnalyser.Models;
    using PairTradeAnalyser.PTAService;
    using PairTradeAnalyser.Support;
    using PairTradeAnalyser.Views.Backtest;

    #endregion
    //
    // Docs: http://msdn.microsoft.com/en-us/library/e56aedtz.aspx
    // API:  http://msdn.microsoft.com/en-us/library/system.windows.controls.usercontrol.aspx

    
    /// <summary>
    /// Interaction logic for BackTest.xaml
    /// </summary>

    #region Actions

    public partial class BackTest : UserControl
    {
        #region Variables
        /// <summary>
        /// Service proxy for the settings, the symbol and futures lists, the daily prices and the
        /// saving of settings. Every call on it here passes Utility.m_strSession and catches web,
        /// fault and timeout errors with a message box.
        /// </summary>
        Service1Client m_TransactionController = new Service1Client();
        /// <summary>
        /// The back test of all pairs, whose computation also tests the pair of this screen.
        /// </summary>
        BTStrongSymbols m_objBTStrongSymbols = new BTStrongSymbols();
        /// <summary>
        /// Holds the settings from the service after Loaded, or a new instance when the service
        /// returns none. The option handlers keep it in step with the stored settings, but
        /// SaveSettings builds its own instance from the stored values instead.
        /// </summary>
        Settings _objSettings = new Settings();
        /// <summary>
        /// Background of the level button that matches the stored level; m_Resetclr is the
        /// background given to the other two.
        /// </summary>
        Brush m_ButtonTop = Brushes.LightSkyBlue;
        Brush m_Resetclr = SystemColors.ControlBrush;
        /// <summary>
        /// Date range of the last back test, read by the print header and the Utility chart fields.
        /// For uploaded prices it equals the earliest and latest date across the two files.
        /// </summary>
        DateTime dtStartDate;
        DateTime dtLastDate;
        /// <summary>
        /// Trimmed symbols of the last back test, used in the messages, the chart fields and the
        /// print title.
        /// </summary>
        string m_strActiveSymbolOne = string.Empty;
        string m_strActiveSymbolTwo = string.Empty;
        /// <summary>
        /// Set while the uploaded prices are the ones tested: an option change tests them again,
        /// and the BackTest button goes back to the chosen pair.
        /// </summary>
        bool m_IsExternalData;
        /// <summary>
        /// Earliest and latest date over both uploaded files taken together, before the shared-date
        /// step narrows the prices that are actually compared.
        /// </summary>
        DateTime m_ExternalData_StartDate;
        DateTime m_ExternalData_EndDate;
        /// <summary>
        /// UserDataUpload.GetExternalData of the last upload: symbol, path, close, date, lot size,
        /// open, high and low of symbol one, then the same of symbol two from index 8.
        /// </summary>
        List<string> m_lstValues = new List<string>();
        /// <summary>
        /// Prices read from the two uploaded files, kept so that an option change can test them
        /// again without reading the files a second time.
        /// </summary>
        ObservableCollection<Symbol> m_colExternalSymbolOne;
        ObservableCollection<Symbol> m_colExternalSymbolTwo;
        #endregion

        #region Constructor
        public BackTest()
        {
            InitializeComponent();
        }
        #endregion

        #region BackTest
        /// <summary>
        /// Sets the default dates, loads the user's settings and the symbol list from the service,
        /// then shows the stored back-test options. A network, fault or timeout error shows a
        /// message and still goes on to the options, which leaves the combo boxes without items.
        /// </summary>
        private void BackTestScreen_Loaded(object sender, RoutedEventArgs e)
        {
            // The last year, as in BTStrongSymbols.
            dtcStartdate.SelectedDate = DateTime.Now.AddYears(-1);
            dtcLastDate.SelectedDate = DateTime.Now;
            try
            {
                // A non-null answer replaces the empty default instance; a null one keeps it.
                Settings objSettings = m_TransactionController.GetSettings(PairTradeAnalyser.Properties.Settings.Default.userId, Utility.m_strSession);
                if (objSettings != null)
                    _objSettings = objSettings;
                // One list backs both combo boxes, so either box can pick any symbol;
                // ExecuteBackTestOnClick rejects the same symbol picked twice.
                ObservableCollection<CFutures> colSymbols = m_TransactionController.GetSymbolList(Utility.m_strSession);
                cboSymbolOne.ItemsSource = colSymbols;
                cboSymbolTwo.ItemsSource = colSymbols;
            }
            catch (System.Net.WebException)
            {
                MessageBox.Show(Utility.NetworkErrorMessage(), "BackTest", MessageBoxButton.OK);
            }
            catch (System.ServiceModel.FaultException)
            {
                MessageBox.Show(Utility.TimedOutErrorMessage(), "BackTest", MessageBoxButton.OK);
            }
            catch (System.TimeoutException)
            {
                MessageBox.Show(Utility.TimedOutErrorMessage(), "BackTest", MessageBoxButton.OK);
            }
            // The option handlers fired while the stored options are shown would each run a back
            // test; with the button disabled they only save.
            btnBacktest.IsEnabled = false;
            PopulateSettingsOptions();
            btnBacktest.IsEnabled = true;
        }

        private void btnBacktest_Click(object sender, RoutedEventArgs e)
        {
            // The button tests the chosen pair; uploaded prices are tested from their own button.
            m_IsExternalData = false;
            // With the flag cleared, later option changes also test the chosen pair again, not the
            // last upload.
            ExecuteBackTestOnClick();
        }

        /// <summary>
        /// Back test of the chosen pair over the chosen dates, or of the uploaded prices while
        /// m_IsExternalData is set, with the computation of BTStrongSymbols; then shows the
        /// statistics, the trades and the charts.
        /// </summary>
        private void ExecuteBackTestOnClick()
        {
            // Filled either from the upload fields or from the service; both paths meet at the
            // shared-date trimming below.
            ObservableCollection<Symbol> colSymbolOne;
            ObservableCollection<Symbol> colSymbolTwo;
            // These stay null for uploaded prices, whose values go to BackTestPair in lstValues
            // instead.
            CFutures objFutureOne = null;
            CFutures objFutureTwo = null;
            // Stays an empty list for the chosen pair; only the upload branch fills it.
            List<string> lstValues = new List<string>();
            // Uploaded prices: every value comes from the fields that btnExternalData_Click
            // filled. The date pickers are ignored, and neither the service nor the date check
            // runs.
            if (m_IsExternalData)
            {
                colSymbolOne = m_colExternalSymbolOne;
                colSymbolTwo = m_colExternalSymbolTwo;
                dtStartDate = m_ExternalData_StartDate;
                dtLastDate = m_ExternalData_EndDate;
                // Indexes 0 and 8 hold the symbol names of the first and second file, as
                // m_lstValues lays them out.
                m_strActiveSymbolOne = m_lstValues[0].Trim();
                m_strActiveSymbolTwo = m_lstValues[8].Trim();
                lstValues = m_lstValues;
            }
            else
            {
                // If either date is blank, the range falls back to the last year.
                if (!dtcStartdate.SelectedDate.HasValue || !dtcLastDate.SelectedDate.HasValue)
                {
                    dtcStartdate.SelectedDate = DateTime.Now.AddYears(-1);
                    dtcLastDate.SelectedDate = DateTime.Now;
                }
                // An invalid range returns before anything is fetched, so the results of the
                // previous run stay on screen.
                if (!BTStrongSymbols.IsValidDateRange(dtcStartdate.SelectedDate.Value, dtcLastDate.SelectedDate.Value))
                    return;
                // The as cast gives null when nothing is selected, which leads to the message
                // below.
                CFutures objSymbolOne = cboSymbolOne.SelectedItem as CFutures;
                CFutures objSymbolTwo = cboSymbolTwo.SelectedItem as CFutures;
                if (objSymbolOne == null || objSymbolTwo == null)
                {
                    MessageBox.Show("Please select both symbols", "BackTest", MessageBoxButton.OK);
                    return;
                }
                // The names are compared after trimming, so two names that differ only in padding
                // count as the same symbol.
                if (objSymbolOne.Symbol.Trim() == objSymbolTwo.Symbol.Trim())
                {
                    MessageBox.Show("Please select different symbols", "BackTest", MessageBoxButton.OK);
                    return;
                }
                dtStartDate = dtcStartdate.SelectedDate.Value;
                dtLastDate = dtcLastDate.SelectedDate.Value;
                m_strActiveSymbolOne = objSymbolOne.Symbol.Trim();
                m_strActiveSymbolTwo = objSymbolTwo.Symbol.Trim();
                try
                {
                    // Both lists cover the same range. An error on either call shows a message and
                    // returns, leaving the earlier results in place.
                    colSymbolOne = m_TransactionController.GetSymbolData(m_strActiveSymbolOne, dtStartDate, dtLastDate, Utility.m_strSession);
                    colSymbolTwo = m_TransactionController.GetSymbolData(m_strActiveSymbolTwo, dtStartDate, dtLastDate, Utility.m_strSession);
                    // The lot sizes come from the futures list, as in the back test of all pairs;
                    // a symbol missing from it keeps the lot size of the symbol list.
                    ObservableCollection<CFutures> colFutures = m_TransactionController.GetFuturesList(Utility.m_strSession) ?? new ObservableCollection<CFutures>();
                    // The match is on the trimmed symbol, so padding in either list does not
                    // matter. With no match, the combo item itself is passed.
                    objFutureOne = colFutures.FirstOrDefault(f => f.Symbol.Trim() == m_strActiveSymbolOne) ?? objSymbolOne;
                    objFutureTwo = colFutures.FirstOrDefault(f => f.Symbol.Trim() == m_strActiveSymbolTwo) ?? objSymbolTwo;
                }
                catch (System.Net.WebException)
                {
                    MessageBox.Show(Utility.NetworkErrorMessage(), "BackTest", MessageBoxButton.OK);
                    return;
                }
                catch (System.ServiceModel.FaultException)
                {
                    MessageBox.Show(Utility.TimedOutErrorMessage(), "BackTest", MessageBoxButton.OK);
                    return;
                }
                catch (System.TimeoutException)
                {
                    MessageBox.Show(Utility.TimedOutErrorMessage(), "BackTest", MessageBoxButton.OK);
                    return;
                }
            }

            // Only the days that both symbols have, oldest first: the correlation over the whole
            // range compares the two lists of closes position by position.
            colSymbolOne = colSymbolOne ?? new ObservableCollection<Symbol>();
            colSymbolTwo = colSymbolTwo ?? new ObservableCollection<Symbol>();
            // Hash sets make each membership test constant-time. Example: symbol one has 2, 3 and
            // 4 January and symbol two has 3, 4 and 5 January; both lists keep 3 and 4 January, in
            // that order.
            HashSet<DateTime> setDatesOne = new HashSet<DateTime>(colSymbolOne.Select(s => s.SymbolDate));
            HashSet<DateTime> setDatesTwo = new HashSet<DateTime>(colSymbolTwo.Select(s => s.SymbolDate));
            colSymbolOne = new ObservableCollection<Symbol>(colSymbolOne.Where(s => setDatesTwo.Contains(s.SymbolDate)).OrderBy(s => s.SymbolDate));
            colSymbolTwo = new ObservableCollection<Symbol>(colSymbolTwo.Where(s => setDatesOne.Contains(s.SymbolDate)).OrderBy(s => s.SymbolDate));
            // With no shared date both lists are empty, so checking one of them is enough. The
            // previous results stay on screen.
            if (colSymbolOne.Count < 1)
            {
                MessageBox.Show("There are no prices of both " + m_strActiveSymbolOne + " and " + m_strActiveSymbolTwo + " between these dates", "BackTest", MessageBoxButton.OK);
                return;
            }

            // BackTestPair refills the lists of m_objBTStrongSymbols that the three calls below
            // read, so it has to run first. A false result is reported to the user as a
            // correlation under CorrelationForBT.
            bool bTested = m_objBTStrongSymbols.BackTestPair(m_strActiveSymbolOne, m_strActiveSymbolTwo, colSymbolOne, colSymbolTwo,
                objFutureOne, objFutureTwo, lstValues, dtStartDate, dtLastDate);
            // The results, charts and view model are refreshed even when nothing was tested, so
            // the screen does not keep the trades of an earlier pair.
            ShowBackTestResults(bTested);
            SetBackTestChartData(colSymbolOne, colSymbolTwo);
            // Lets the view model redraw from the Utility fields that SetBackTestChartData has
            // just set.
            viewModel.SelectionChanged();
            if (!bTested)
            {
                // m_strCorrelationText is the correlation that BackTestPair worked out over the
                // whole shared range, already formatted for this message.
                MessageBox.Show("The correlation of " + m_strActiveSymbolOne + " and " + m_strActiveSymbolTwo + " between these dates is "
                    + m_objBTStrongSymbols.m_strCorrelationText + ", under the back-test correlation of "
                    + PairTradeAnalyser.Properties.Settings.Default.CorrelationForBT + "%: no trade is tested.", "BackTest", MessageBoxButton.OK);
            }
        }

        /// <summary>
        /// The statistics labels and the trades grid from the last back test: WinLoss 1 and 2 are
        /// long wins and losses, 3 and 4 short ones. The capitals stay blank when nothing was
        /// tested.
        /// </summary>
        private void ShowBackTestResults(bool bTested)
        {
            // The counts come from m_colBackTestResults, while the grid shows m_colBTDataToPrint.
            // A WinLoss value outside 1 to 4 counts in the total but in none of the four columns.
            ObservableCollection<BackTestResults> colResults = m_objBTStrongSymbols.m_colBackTestResults;
            int nLongWins = colResults.Count(r => r.WinLoss == 1);
            int nLongLosses = colResults.Count(r => r.WinLoss == 2);
            int nShortWins = colResults.Count(r => r.WinLoss == 3);
            int nShortLosses = colResults.Count(r => r.WinLoss == 4);

            txtTotalEntriesAndExitsValue.Text = colResults.Count.ToString();
            txtLongWinsValue.Text = nLongWins.ToString();
            txtLongLossesValue.Text = nLongLosses.ToString();
            txtLongPercentageWinsValue.Text = GetWinsPercentage(nLongWins, nLongLosses);
            txtShortWinsValue.Text = nShortWins.ToString();
            txtShortLossesValue.Text = nShortLosses.ToString();
            txtShortPercentageWinsValue.Text = GetWinsPercentage(nShortWins, nShortLosses);
            txtStartingEquityValue.Text = bTested ? m_objBTStrongSymbols.strStartingEquityValue : string.Empty;
            txtEndingEquityValue.Text = bTested ? m_objBTStrongSymbols.strEndingEquityValue : string.Empty;
            // A copy, as the next back test refills the same list.
            dgBackTestResults.ItemsSource = m_objBTStrongSymbols.m_colBTDataToPrint.ToList();
        }

        /// <summary>
        /// Share of wins among wins and losses, with two decimals in the current culture. Example:
        /// 3 wins and 1 loss give 3 * 100.0 / 4 = 75.00. No trades give 0 instead of a division by
        /// zero.
        /// </summary>
        private static string GetWinsPercentage(int nWins, int nLosses)
        {
            if (nWins + nLosses == 0)
                return "0";
            return (nWins * 100.0 / (nWins + nLosses)).ToString("0.00");
        }

        /// <summary>
        /// Keeps the pair, the dates, the prices and the ratio and spread lists of the last back
        /// test in Utility, where BacktestViewModel draws them from.
        /// </summary>
        private void SetBackTestChartData(ObservableCollection<Symbol> colSymbolOne, ObservableCollection<Symbol> colSymbolTwo)
        {
            // Static fields. Each run overwrites all of them together, so the charts do not mix
            // two runs.
            Utility._SymbolOneBT = m_strActiveSymbolOne;
            Utility._SymbolTwoBT = m_strActiveSymbolTwo;
            Utility._FromDateBT = dtStartDate;
            Utility._ToDateBT = dtLastDate;
            // Price bars for the shared dates only, so both price charts cover the same days.
            Utility.m_PriceSOne_BT = GetPriceSeries(colSymbolOne);
            Utility.m_PriceSTwo_BT = GetPriceSeries(colSymbolTwo);

            // Copies, as the next back test refills the same lists.
            Utility.m_lstPriceRatio_BT = new List<ChartData>(m_objBTStrongSymbols.m_lstPriceRatio);
            Utility.m_lstSpreads_BT = new List<ChartData>(m_objBTStrongSymbols.m_lstSpreads);
            // Fourteen band lines: the mean and three levels above and below it, once for the
            // ratio and once for the spread. Each is read from the same rows of m_lstBTD, so all
            // fourteen have the same dates.
            Utility.m_lstPriceRatioChartLevelsMean_BT = GetChartLevels(b => b.PriceRatioMean);
            Utility.m_lstPriceRatioChartLevelsU3_BT = GetChartLevels(b => b.PUP3);
            Utility.m_lstPriceRatioChartLevelsU2_BT = GetChartLevels(b => b.PUP2);
            Utility.m_lstPriceRatioChartLevelsU1_BT = GetChartLevels(b => b.PUP1);
            Utility.m_lstPriceRatioChartLevelsL1_BT = GetChartLevels(b => b.PLB1);
            Utility.m_lstPriceRatioChartLevelsL2_BT = GetChartLevels(b => b.PLB2);
            Utility.m_lstPriceRatioChartLevelsL3_BT = GetChartLevels(b => b.PLB3);
            Utility.m_lstSpreadChartLevelsMean_BT = GetChartLevels(b => b.SpreadMean);
            Utility.m_lstSpreadChartLevelsU3_BT = GetChartLevels(b => b.SUP3);
            Utility.m_lstSpreadChartLevelsU2_BT = GetChartLevels(b => b.SUP2);
            Utility.m_lstSpreadChartLevelsU1_BT = GetChartLevels(b => b.SUP1);
            Utility.m_lstSpreadChartLevelsL1_BT = GetChartLevels(b => b.SLB1);
            Utility.m_lstSpreadChartLevelsL2_BT = GetChartLevels(b => b.SLB2);
            Utility.m_lstSpreadChartLevelsL3_BT = GetChartLevels(b => b.SLB3);
            // Left empty: BacktestViewModel works the z-scores out from the ratios and spreads
            // above over StdDevPeriodForBT (PrepareRatioZScoreData).
            Utility.m_lstPriceRatioZScore_BT = new List<ChartData>();
            Utility.m_lstSpreadZScore_BT = new List<ChartData>();
        }

        /// <summary>
        /// One level of the bands of the last back test, a point a day.
        /// </summary>
        private List<ChartData> GetChartLevels(Func<BackTestData, double> funcLevel)
        {
            // One ChartData for each row of m_lstBTD, in its order. The selector picks which band
            // field becomes the value; for example, b => b.PUP2 gives the second upper ratio level
            // of each day. An empty m_lstBTD gives an empty line.
            return m_objBTStrongSymbols.m_lstBTD.Select(b => new ChartData { SpreadDate = b.TransactionDate, SpreadValue = funcLevel(b) }).ToList();
        }

        /// <summary>
        /// Sorts by date again, so the series is ascending whatever order the caller passes. Each
        /// Symbol maps field for field onto a PriceBar.
        /// </summary>
        private static PriceSeries GetPriceSeries(IEnumerable<Symbol> colSymbols)
        {
            PriceSeries objSeries = new PriceSeries();
            objSeries.AddRange(colSymbols.OrderBy(s => s.SymbolDate).Select(s => new PriceBar
            {
                DateTime = s.SymbolDate,
                Open = s.Open,
                High = s.High,
                Low = s.Low,
                Close = s.Close,
                Volume = s.Volume
            }));
            return objSeries;
        }

        /// <summary>
        /// Runs the view model's selection command, with no parameter, each time a chart choice
        /// changes.
        /// </summary>
        private void cboChart_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The SelectedItem bindings have already passed the choice to the view model.
            viewModel.SelectionChangedCommand.Execute(null);
        }
        #endregion

        #region External Data
        /// <summary>
        /// Shows UserDataUpload; on its Backtest, reads the two files chosen there and tests their
        /// prices with the lot sizes given.
        /// </summary>
        private void btnExternalData_Click(object sender, RoutedEventArgs e)
        {
            // The dialog becomes the content of a new modal window owned by this screen's window,
            // so it opens centred over that window and blocks it until closed.
            UserDataUpload dlgUpload = new UserDataUpload();
            Window objWindow = new Window
            {
                Title = "Upload External Data",
                Content = dlgUpload,
                SizeToContent = SizeToContent.WidthAndHeight,
                ResizeMode = ResizeMode.NoResize,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                Owner = Window.GetWindow(this)
            };
            // ShowDialog returns a nullable bool. Only true goes on; false or null return with no
            // field changed.
            if (objWindow.ShowDialog() != true)
                return;

            // The values follow the layout described at m_lstValues; the entries for the second
            // file start at index 8.
            List<string> lstValues = dlgUpload.GetExternalData();
            string strSymbolOne = lstValues[0].Trim();
            string strSymbolTwo = lstValues[8].Trim();
            // Compared on the trimmed names, before either file is opened.
            if (strSymbolOne == strSymbolTwo)
            {
                MessageBox.Show("Please give different symbols", "Upload External Data", MessageBoxButton.OK);
                return;
            }
            ObservableCollection<Symbol> colSymbolOne;
            ObservableCollection<Symbol> colSymbolTwo;
            try
            {
                // The arguments follow the m_lstValues layout: path 1, symbol 0, then date 3, open
                // 5, high 6, low 7 and close 2. The second call uses the same indexes plus 8. The
                // lot-size entries 4 and 12 are not read here; they reach BackTestPair through
                // lstValues.
                colSymbolOne = ExternalDataFile.ReadPrices(lstValues[1], strSymbolOne, lstValues[3], lstValues[5], lstValues[6], lstValues[7], lstValues[2]);
                colSymbolTwo = ExternalDataFile.ReadPrices(lstValues[9], strSymbolTwo, lstValues[11], lstValues[13], lstValues[14], lstValues[15], lstValues[10]);
            }
            catch (Exception ex) when (ex is System.IO.IOException || ex is UnauthorizedAccessException || ex is ExcelDataReader.Exceptions.ExcelReaderException)
            {
                // The filter catches only I/O, access and spreadsheet-reader errors. Any other
                // exception from ReadPrices leaves this handler.
                MessageBox.Show("The file could not be read: " + ex.Message, "Upload External Data", MessageBoxButton.OK);
                return;
            }
            // A file that yields no row stops the upload here. The message names the first such
            // file, so the second file is named only when the first one read something.
            if (colSymbolOne.Count < 1 || colSymbolTwo.Count < 1)
            {
                MessageBox.Show("No prices were read from " + (colSymbolOne.Count < 1 ? lstValues[1] : lstValues[9])
                    + ". Please check its date and close columns.", "Upload External Data", MessageBoxButton.OK);
                return;
            }

            // The upload fields change only once both files have been read, so a failed upload
            // leaves the previous upload and the flag as they were.
            m_lstValues = lstValues;
            m_colExternalSymbolOne = colSymbolOne;
            m_colExternalSymbolTwo = colSymbolTwo;
            // Range over both files together. Example: one file from 1 March to 30 June and the
            // other from 1 April to 31 July give 1 March to 31 July. The shared-date step then
            // compares only 1 April to 30 June, but the printed range stays 1 March to 31 July.
            m_ExternalData_StartDate = colSymbolOne.Concat(colSymbolTwo).Min(s => s.SymbolDate);
            m_ExternalData_EndDate = colSymbolOne.Concat(colSymbolTwo).Max(s => s.SymbolDate);
            // Set last, just before the run, so that ExecuteBackTestOnClick and any later option
            // change take the upload branch.
            m_IsExternalData = true;
            ExecuteBackTestOnClick();
        }
        #endregion

        #region Print
        /// <summary>
        /// Shows the results of the last back test in a print preview: the statistics, then the
        /// header and a row a trade, on landscape pages (1056 by 816 at 96 dpi).
        /// </summary>
        private void btnPrint_Click(object sender, RoutedEventArgs e)
        {
            // Device-independent units at 96 per inch: 1056 by 816 is 11 by 8.5 inches, landscape.
            const double dPageWidth = 1056;
            const double dPageHeight = 816;
            FixedDocument objDocument = new FixedDocument();
            objDocument.DocumentPaginator.PageSize = new Size(dPageWidth, dPageHeight);

            FixedPage page = new FixedPage { Width = dPageWidth, Height = dPageHeight };
            // Only the first page carries the statistics; each later page starts with the column
            // header alone.
            AddStatisticsToPrint(ref page);
            // The statistics end at 240.
            int yPos = 250;
            AddHeaderToPrint(yPos, ref page);
            // The header is 60 high, so the first row starts at 310.
            yPos += 60;
            // Rows come from the same list as the grid, so the preview follows the last run.
            // Example: rows start at 310, 340 and so on. The row at 730 ends at 760, within the
            // limit of 768, but one at 760 would end at 790. Page one therefore holds 15 rows, and
            // each later page, with rows from 108 to 738, holds 22.
            foreach (BackTestDataToPrint objTrade in m_objBTStrongSymbols.m_colBTDataToPrint)
            {
                // A row that would pass the bottom margin of 48 starts a new page under its own
                // header.
                if (yPos + 30 > dPageHeight - 48)
                {
                    // The full page is added before a new one is made, so the pages keep the order
                    // of the trades.
                    objDocument.Pages.Add(new PageContent { Child = page });
                    page = new FixedPage { Width = dPageWidth, Height = dPageHeight };
                    yPos = 48;
                    AddHeaderToPrint(yPos, ref page);
                    yPos += 60;
                }
                AddTradeToPrint(yPos, ref page, objTrade);
                yPos += 30;
            }
            // The last page is always added, so a run without trades still gives one page with the
            // statistics and an empty header.
            objDocument.Pages.Add(new PageContent { Child = page });

            // Shown modally over this screen, with the finished document.
            Window objWindow = new Window
            {
                Title = "Print Preview",
                Content = new PrintPreview { Document = objDocument },
                Width = 1100,
                Height = 850,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                Owner = Window.GetWindow(this)
            };
            objWindow.ShowDialog();
        }
        #endregion

        #region Methods
        ////////////////// Printing //////////////////////

        private void AddHeaderToPrint(int YPos, ref FixedPage page)
        {
            // Draws the two-level column header at YPos, 60 high. Its columns are SNo, pair, trade
            // and lots; then Entry and Exit groups of seven columns each, split under a rule at
            // half height; then holding period and profit or loss. The column edges sit at xPos
            // plus fixed offsets that AddTradeToPrint repeats, so the two methods must change
            // together.
            Brush brushStroke = Brushes.Blue;

            // Base
            AddRectangleToPrintPage(ref page, brushStroke, 0.25, 960, 48, YPos, 0, 0, 3);

            int xPos;
            int YLabels = 30;

            xPos = 48;

            // A stroke of 3 makes this an outline 990 wide and 60 high: the frame around the whole
            // header.
            AddRectangleToPrintPage(ref page, brushStroke, YLabels * 2, 990, 48, YPos, 0, 0, 3);
            // Full-height separators, 60 high, at the left edge, between SNo, pair, trade and
            // lots, and at the start of the Entry group.
            AddRectangleToPrintPage(ref page, brushStroke, YLabels * 2, 0.25, xPos, YPos);
            AddRectangleToPrintPage(ref page, brushStroke, YLabels * 2, 0.25, xPos + 40, YPos);
            AddRectangleToPrintPage(ref page, brushStroke, YLabels * 2, 0.25, xPos + 120, YPos);
            AddRectangleToPrintPage(ref page, brushStroke, YLabels * 2, 0.25, xPos + 160, YPos);
            AddRectangleToPrintPage(ref page, brushStroke, YLabels * 2, 0.25, xPos + 200, YPos);

            // Half-height separators from YPos + 30 divide the Entry group into its seven columns
            // below the group title.
            AddRectangleToPrintPage(ref page, brushStroke, YLabels, 0.25, xPos + 280, YPos + 30);
            AddRectangleToPrintPage(ref page, brushStroke, YLabels, 0.25, xPos + 320, YPos + 30);
            AddRectangleToPrintPage(ref page, brushStroke, YLabels, 0.25, xPos + 360, YPos + 30);
            AddRectangleToPrintPage(ref page, brushStroke, YLabels, 0.25, xPos + 400, YPos + 30);
            AddRectangleToPrintPage(ref page, brushStroke, YLabels, 0.25, xPos + 440, YPos + 30);
            AddRectangleToPrintPage(ref page, brushStroke, YLabels, 0.25, xPos + 480, YPos + 30);

            // Full-height edge between the Entry and Exit groups, at offset 520.
            AddRectangleToPrintPage(ref page, brushStroke, YLabels * 2, 0.25, xPos + 520, YPos);

            // The same half-height split for the seven Exit columns, from offset 600 to 800.
            AddRectangleToPrintPage(ref page, brushStroke, YLabels, 0.25, xPos + 600, YPos + 30);
            AddRectangleToPrintPage(ref page, brushStroke, YLabels, 0.25, xPos + 640, YPos + 30);
            AddRectangleToPrintPage(ref page, brushStroke, YLabels, 0.25, xPos + 680, YPos + 30);
            AddRectangleToPrintPage(ref page, brushStroke, YLabels, 0.25, xPos + 720, YPos + 30);
            AddRectangleToPrintPage(ref page, brushStroke, YLabels, 0.25, xPos + 760, YPos + 30);
            AddRectangleToPrintPage(ref page, brushStroke, YLabels, 0.25, xPos + 800, YPos + 30);

            // Full-height separators before holding period, at 840, and before profit or loss, at
            // 890.
            AddRectangleToPrintPage(ref page, brushStroke, YLabels * 2, 0.25, xPos + 840, YPos);
            AddRectangleToPrintPage(ref page, brushStroke, YLabels * 2, 0.25, xPos + 890, YPos);

            // Rules at half height under the two group titles. Each is 320 wide to span its group:
            // 200 to 520 for Entry and 520 to 840 for Exit.
            AddRectangleToPrintPage(ref page, brushStroke, 0.25, 320, xPos + 200, YPos + YLabels);
            AddRectangleToPrintPage(ref page, brushStroke, 0.25, 320, xPos + 520, YPos + YLabels);

            // Rule along the bottom of the header, where the first trade row begins.
            AddRectangleToPrintPage(ref page, brushStroke, 0.25, 960, 48, YPos + 60);//2nd line 
            // Labels

            AddTextToPrintPage(ref page, "SNo", 12, xPos + 10, YPos + 20);
            AddTextToPrintPage(ref page, "Pair", 12, xPos + 60, YPos + 20);
            AddTextToPrintPage(ref page, "Trade", 12, xPos + 125, YPos + 20);
            // The \r\n breaks the label onto two lines so that it fits the 40-wide column.
            AddTextToPrintPage(ref page, "No.Of \r\n Lots", 12, xPos + 165, YPos + 20);

            // Header Entry
            AddTextToPrintPage(ref page, "Entry", 12, xPos + 345, YPos + 5);

            // Column labels sit at YPos + 40, in the lower half under the rule; the group titles
            // sit at YPos + 5 in the upper half.
            AddTextToPrintPage(ref page, "Date", 12, xPos + 220, YPos + 40);
            AddTextToPrintPage(ref page, "Price", 10, xPos + 285, YPos + 40);
            AddTextToPrintPage(ref page, "Correl", 10, xPos + 325, YPos + 40);
            AddTextToPrintPage(ref page, "Spread", 10, xPos + 360, YPos + 40);
            AddTextToPrintPage(ref page, "Ratio", 10, xPos + 405, YPos + 40);
            AddTextToPrintPage(ref page, "Z-Score", 10, xPos + 440, YPos + 40);
            AddTextToPrintPage(ref page, "StdDev.", 10, xPos + 480, YPos + 40);

            // Header Exit

            AddTextToPrintPage(ref page, "Exit", 12, xPos + 660, YPos + 5);


            AddTextToPrintPage(ref page, "Date", 12, xPos + 540, YPos + 40);
            AddTextToPrintPage(ref page, "Price", 10, xPos + 610, YPos + 40);
            AddTextToPrintPage(ref page, "Correl", 10, xPos + 645, YPos + 40);
            AddTextToPrintPage(ref page, "Spread", 10, xPos + 685, YPos + 40);
            AddTextToPrintPage(ref page, "Ratio", 10, xPos + 725, YPos + 40);
            AddTextToPrintPage(ref page, "Z-Score", 10, xPos + 760, YPos + 40);
            AddTextToPrintPage(ref page, "StdDev.", 10, xPos + 805, YPos + 40);

            // Two lines again, placed at YPos + 30 so that both fit inside the 60-high header.
            AddTextToPrintPage(ref page, "Holding\r\nPeriod.", 10, xPos + 850, YPos + 30);

            AddTextToPrintPage(ref page, "Profit/Loss.", 13, xPos + 900, YPos + 20);


        }

        /// <summary>
        /// Draws the title, the date range, the pair, a rule and the statistics at the top of a
        /// page, ending near y 240. The values are copied from the on-screen text boxes, so the
        /// print shows what ShowBackTestResults last wrote, including blank capitals when nothing
        /// was tested.
        /// </summary>
        private void AddStatisticsToPrint(ref FixedPage page)
        {
            int yPos = 48;
            int xPos = 48;
            // Local copy of the page width. The rule below spans it minus two 48 margins, which is
            // 960.
            double dPageWidth = 1056;

            TextBlock txtHeader = new TextBlock();
            txtHeader.Text = "BackTest Results";
            txtHeader.FontWeight = FontWeights.Bold;
            txtHeader.Margin = new Thickness(xPos + 384, yPos, 0, 0);
            txtHeader.TextAlignment = TextAlignment.Center;
            txtHeader.FontSize = 20;
            page.Children.Add(txtHeader);

            yPos += 30;

            TextBlock txtDateRange = new TextBlock();
            // After an upload run both branches give the same dates, because
            // ExecuteBackTestOnClick copies the upload range into dtStartDate and dtLastDate.
            if (m_IsExternalData == true)
                txtDateRange.Text = "( From :   " + m_ExternalData_StartDate.ToString("dd-MMM-yyyy") + " To : " + m_ExternalData_EndDate.ToString("dd-MMM-yyyy") + " )";
            else
                txtDateRange.Text = "( From :   " + dtStartDate.ToString("dd-MMM-yyyy") + " To : " + dtLastDate.ToString("dd-MMM-yyyy") + " )";


            txtDateRange.FontWeight = FontWeights.Bold;
            txtDateRange.Margin = new Thickness(xPos + 322, yPos, 0, 0);
            txtDateRange.TextAlignment = TextAlignment.Center;
            txtDateRange.FontSize = 15;
            page.Children.Add(txtDateRange);

            yPos += 20;

            TextBlock txtActiveSymbol = new TextBlock();
            txtActiveSymbol.Text = "Between the Pairs : " + m_strActiveSymbolOne + " & "
                + m_strActiveSymbolTwo;
            txtActiveSymbol.Margin = new Thickness(xPos, yPos, 0, 0);
            txtActiveSymbol.TextAlignment = TextAlignment.Center;
            txtActiveSymbol.FontSize = 15;
            page.Children.Add(txtActiveSymbol);

            yPos += 20;

            Rectangle rectLine = new Rectangle();
            rectLine.Fill = Brushes.Black;
            rectLine.Height = 0.25;
            rectLine.Width = dPageWidth - 96;
            rectLine.Margin = new Thickness(xPos, yPos, 0, 0);
            page.Children.Add(rectLine);


            yPos += 20;

            TextBlock txtTotalEntriesAndExits = new TextBlock();
            txtTotalEntriesAndExits.Text = "Total Entries and Exits  : ";
            txtTotalEntriesAndExits.Margin = new Thickness(xPos, yPos, 0, 0);
            txtTotalEntriesAndExits.TextAlignment = TextAlignment.Center;
            txtTotalEntriesAndExits.FontSize = 15;
            page.Children.Add(txtTotalEntriesAndExits);

            TextBlock txtTotalEntriesAndExitsValue = new TextBlock();
            // this. names the screen's text box, which the local variable of the same name hides
            // inside this method.
            txtTotalEntriesAndExitsValue.Text = this.txtTotalEntriesAndExitsValue.Text;
            txtTotalEntriesAndExitsValue.Margin = new Thickness(xPos + 162, yPos, 0, 0);
            txtTotalEntriesAndExitsValue.TextAlignment = TextAlignment.Center;
            txtTotalEntriesAndExitsValue.FontSize = 15;
            page.Children.Add(txtTotalEntriesAndExitsValue);

            // The long block: labels at x 348 from y 158, with their values 150 to the right from
            // y 160. The short block repeats this layout at x 700 and 850.
            xPos += 300;
            yPos += 20;

            TextBlock txtLongWins = new TextBlock();
            txtLongWins.Text = "Long Wins : ";
            txtLongWins.Margin = new Thickness(xPos, yPos, 0, 0);
            txtLongWins.TextAlignment = TextAlignment.Center;
            txtLongWins.FontSize = 15;
            page.Children.Add(txtLongWins);
            yPos += 20;

            TextBlock txtLongLosses = new TextBlock();
            txtLongLosses.Text = "Long Losses : ";
            txtLongLosses.Margin = new Thickness(xPos, yPos, 0, 0);
            txtLongLosses.TextAlignment = TextAlignment.Center;
            txtLongLosses.FontSize = 15;
            page.Children.Add(txtLongLosses);
            yPos += 20;

            TextBlock txtLongPercentageWins = new TextBlock();
            txtLongPercentageWins.Text = "% Wins : ";
            txtLongPercentageWins.Margin = new Thickness(xPos, yPos, 0, 0);
            txtLongPercentageWins.TextAlignment = TextAlignment.Center;
            txtLongPercentageWins.FontSize = 15;
            page.Children.Add(txtLongPercentageWins);
            yPos += 20;

            TextBlock txtStartingEquity = new TextBlock();
            txtStartingEquity.Text = "Initial Capital : ";
            txtStartingEquity.Margin = new Thickness(xPos, yPos, 0, 0);
            txtStartingEquity.TextAlignment = TextAlignment.Center;
            txtStartingEquity.FontSize = 15;
            page.Children.Add(txtStartingEquity);


            // Values start again at y 160, two below the labels at 158, one value per label row.
            xPos += 150;
            yPos = 160;

            TextBlock txtLongWinsValue = new TextBlock();
            txtLongWinsValue.Text = this.txtLongWinsValue.Text;
            txtLongWinsValue.Margin = new Thickness(xPos, yPos, 0, 0);
            txtLongWinsValue.TextAlignment = TextAlignment.Center;
            txtLongWinsValue.FontSize = 15;
            page.Children.Add(txtLongWinsValue);
            yPos += 20;

            TextBlock txtLongLossesValue = new TextBlock();
            txtLongLossesValue.Text = this.txtLongLossesValue.Text;
            txtLongLossesValue.Margin = new Thickness(xPos, yPos, 0, 0);
            txtLongLossesValue.TextAlignment = TextAlignment.Center;
            txtLongLossesValue.FontSize = 15;
            page.Children.Add(txtLongLossesValue);
            yPos += 20;

            TextBlock txtLongPercentageWinsValue = new TextBlock();
            txtLongPercentageWinsValue.Text = this.txtLongPercentageWinsValue.Text;
            txtLongPercentageWinsValue.Margin = new Thickness(xPos, yPos, 0, 0);
            txtLongPercentageWinsValue.TextAlignment = TextAlignment.Center;
            txtLongPercentageWinsValue.FontSize = 15;
            page.Children.Add(txtLongPercentageWinsValue);
            yPos += 20;

            TextBlock txtStartingEquityValue = new TextBlock();
            txtStartingEquityValue.Text = this.txtStartingEquityValue.Text;
            txtStartingEquityValue.Margin = new Thickness(xPos, yPos, 0, 0);
            txtStartingEquityValue.TextAlignment = TextAlignment.Center;
            txtStartingEquityValue.FontSize = 15;
            page.Children.Add(txtStartingEquityValue);


            // A fixed x of 700, not an offset from xPos.
            xPos = 700;
            yPos = 158;

            TextBlock txtShortWins = new TextBlock();
            txtShortWins.Text = "Short Wins : ";
            txtShortWins.Margin = new Thickness(xPos, yPos, 0, 0);
            txtShortWins.TextAlignment = TextAlignment.Center;
            txtShortWins.FontSize = 15;
            page.Children.Add(txtShortWins);
            yPos += 20;

            TextBlock txtShortLosses = new TextBlock();
            txtShortLosses.Text = "Short Losses : ";
            txtShortLosses.Margin = new Thickness(xPos, yPos, 0, 0);
            txtShortLosses.TextAlignment = TextAlignment.Center;
            txtShortLosses.FontSize = 15;
            page.Children.Add(txtShortLosses);
            yPos += 20;

            TextBlock txtShortPercentageWins = new TextBlock();
            txtShortPercentageWins.Text = "% Wins : ";
            txtShortPercentageWins.Margin = new Thickness(xPos, yPos, 0, 0);
            txtShortPercentageWins.TextAlignment = TextAlignment.Center;
            txtShortPercentageWins.FontSize = 15;
            page.Children.Add(txtShortPercentageWins);
            yPos += 20;

            TextBlock txtEndingEquity = new TextBlock();
            txtEndingEquity.Text = "Ending Capital : ";
            txtEndingEquity.Margin = new Thickness(xPos, yPos, 0, 0);
            txtEndingEquity.TextAlignment = TextAlignment.Center;
            txtEndingEquity.FontSize = 15;
            page.Children.Add(txtEndingEquity);


            // The short values sit 150 to the right of their labels, as the long ones do.
            xPos += 150;
            yPos = 160;

            TextBlock txtShortWinsValue = new TextBlock();
            txtShortWinsValue.Text = this.txtShortWinsValue.Text;
            txtShortWinsValue.Margin = new Thickness(xPos, yPos, 0, 0);
            txtShortWinsValue.TextAlignment = TextAlignment.Center;
            txtShortWinsValue.FontSize = 15;
            page.Children.Add(txtShortWinsValue);
            yPos += 20;

            TextBlock txtShortLossesValue = new TextBlock();
            txtShortLossesValue.Text = this.txtShortLossesValue.Text;
            txtShortLossesValue.Margin = new Thickness(xPos, yPos, 0, 0);
            txtShortLossesValue.TextAlignment = TextAlignment.Center;
            txtShortLossesValue.FontSize = 15;
            page.Children.Add(txtShortLossesValue);
            yPos += 20;

            TextBlock txtShortPercentageWinsValue = new TextBlock();
            txtShortPercentageWinsValue.Text = this.txtShortPercentageWinsValue.Text;
            txtShortPercentageWinsValue.Margin = new Thickness(xPos, yPos, 0, 0);
            txtShortPercentageWinsValue.TextAlignment = TextAlignment.Center;
            txtShortPercentageWinsValue.FontSize = 15;
            page.Children.Add(txtShortPercentageWinsValue);
            yPos += 20;

            TextBlock txtEndingEquityValue = new TextBlock();
            txtEndingEquityValue.Text = this.txtEndingEquityValue.Text;
            txtEndingEquityValue.Margin = new Thickness(xPos, yPos, 0, 0);
            txtEndingEquityValue.TextAlignment = TextAlignment.Center;
            txtEndingEquityValue.FontSize = 15;
            page.Children.Add(txtEndingEquityValue);


        }

        /// <summary>
        /// One trade under the header, in the header's columns: leg one on the upper line of the
        /// 30-high row and leg two on the lower one.
        /// </summary>
        private void AddTradeToPrint(int YPos, ref FixedPage page, BackTestDataToPrint objTrade)
        {
            // Values that differ per leg go on two lines, at YPos + 2 and YPos + 15. Values shared
            // by both legs sit once at YPos + 8, midway between them.
            Brush brushStroke = Brushes.Blue;
            int xPos = 48;
            int yLegTwo = YPos + 15;

            // The header's column separators, the right border and the rule under the row.
            foreach (int nOffset in new[] { 0, 40, 120, 160, 200, 280, 320, 360, 400, 440, 480, 520, 600, 640, 680, 720, 760, 800, 840, 890, 990 })
                AddRectangleToPrintPage(ref page, brushStroke, 30, 0.25, xPos + nOffset, YPos);
            // The bottom rule at YPos + 30 is also the top of the next row, which is why
            // btnPrint_Click moves down 30 for each row.
            AddRectangleToPrintPage(ref page, brushStroke, 0.25, 990, xPos, YPos + 30);

            // SNo sits midway because it covers both legs.
            AddTextToPrintPage(ref page, objTrade.SNo.ToString(), 10, xPos + 10, YPos + 8);
            AddTextToPrintPage(ref page, objTrade.S1, 9, xPos + 45, YPos + 2);
            AddTextToPrintPage(ref page, objTrade.S2, 9, xPos + 45, yLegTwo);
            AddTextToPrintPage(ref page, objTrade.S1Signal, 9, xPos + 125, YPos + 2);
            AddTextToPrintPage(ref page, objTrade.S2Signal, 9, xPos + 125, yLegTwo);
            AddTextToPrintPage(ref page, objTrade.S1Lot.ToString(), 9, xPos + 175, YPos + 2);
            AddTextToPrintPage(ref page, objTrade.S2Lot.ToString(), 9, xPos + 175, yLegTwo);

            // Entry
            AddTextToPrintPage(ref page, objTrade.TransactionDate.ToString("dd-MMM-yyyy"), 9, xPos + 205, YPos + 8);
            // Prices, correlations, spreads and z-scores use two decimals; ratios and standard
            // deviations use three. All follow the current culture's decimal separator.
            AddTextToPrintPage(ref page, objTrade.S1Price.ToString("0.00"), 8, xPos + 282, YPos + 2);
            AddTextToPrintPage(ref page, objTrade.S2Price.ToString("0.00"), 8, xPos + 282, yLegTwo);
            AddTextToPrintPage(ref page, objTrade.EntryCorreal.ToString("0.00"), 8, xPos + 322, YPos + 8);
            AddTextToPrintPage(ref page, objTrade.EntrySpread.ToString("0.00"), 8, xPos + 362, YPos + 8);
            AddTextToPrintPage(ref page, objTrade.EntryRatio.ToString("0.000"), 8, xPos + 402, YPos + 8);
            AddTextToPrintPage(ref page, objTrade.EntryZScore.ToString("0.00"), 8, xPos + 442, YPos + 8);
            AddTextToPrintPage(ref page, objTrade.EntrySTDDeviation.ToString("0.000"), 8, xPos + 482, YPos + 8);

            // Exit
            AddTextToPrintPage(ref page, objTrade.ExitTransactionDate.ToString("dd-MMM-yyyy"), 9, xPos + 525, YPos + 8);
            AddTextToPrintPage(ref page, objTrade.ExitS1Price.ToString("0.00"), 8, xPos + 602, YPos + 2);
            AddTextToPrintPage(ref page, objTrade.ExitS2Price.ToString("0.00"), 8, xPos + 602, yLegTwo);
            AddTextToPrintPage(ref page, objTrade.ExitCorreal.ToString("0.00"), 8, xPos + 642, YPos + 8);
            AddTextToPrintPage(ref page, objTrade.ExitSpread.ToString("0.00"), 8, xPos + 682, YPos + 8);
            AddTextToPrintPage(ref page, objTrade.ExitRatio.ToString("0.000"), 8, xPos + 722, YPos + 8);
            AddTextToPrintPage(ref page, objTrade.ExitZScore.ToString("0.00"), 8, xPos + 762, YPos + 8);
            AddTextToPrintPage(ref page, objTrade.ExitSTDDeviation.ToString("0.000"), 8, xPos + 802, YPos + 8);

            // HoldingPeriod is already text and is printed as given.
            AddTextToPrintPage(ref page, objTrade.HoldingPeriod, 9, xPos + 850, YPos + 8);
            AddTextToPrintPage(ref page, objTrade.ProfitLoss.ToString("0.00"), 9, xPos + 895, YPos + 8);
        }

        /// <summary>
        /// A rectangle with its top left corner at (dX, dY). Without a stroke thickness it is
        /// filled with the brush, which draws the thin rules and separators; with one it is an
        /// outline of that thickness and those corner radii.
        /// </summary>
        private void AddRectangleToPrintPage(ref FixedPage page, Brush brushStroke, double dHeight, double dWidth, double dX, double dY,
            double dRadiusX = 0, double dRadiusY = 0, double dStrokeThickness = 0)
        {
            // The margin from the top left of the FixedPage places the shape, as it does for every
            // element these helpers add.
            Rectangle rect = new Rectangle();
            rect.Height = dHeight;
            rect.Width = dWidth;
            // Example: height 0.25 and width 960 with no stroke give a filled hairline rule. The
            // same sizes with a stroke of 3 give a 3-thick outline around a box of almost no
            // height.
            if (dStrokeThickness > 0)
            {
                rect.Stroke = brushStroke;
                rect.StrokeThickness = dStrokeThickness;
                rect.RadiusX = dRadiusX;
                rect.RadiusY = dRadiusY;
            }
            else
            {
                rect.Fill = brushStroke;
            }
            rect.Margin = new Thickness(dX, dY, 0, 0);
            page.Children.Add(rect);
        }

        /// <summary>
        /// The text with its top left corner at (dX, dY).
        /// </summary>
        private void AddTextToPrintPage(ref FixedPage page, string strText, double dFontSize, double dX, double dY)
        {
            // Font family and colour stay at their defaults; only the size and position are set.
            TextBlock txtText = new TextBlock();
            txtText.Text = strText;
            txtText.FontSize = dFontSize;
            txtText.Margin = new Thickness(dX, dY, 0, 0);
            page.Children.Add(txtText);
        }

        #endregion

        #region  Properties Control Methods
        ////////////////// Properties Control Methods /////////////////////

        private void PerformOptionsAction()
        {
            // btnBacktest.IsEnabled doubles as the guard that PopulateSettingsOptions clears while
            // it shows the options. After loading, each saved option change tests the last source
            // again; before both symbols are chosen, this shows the selection message.
            if (btnBacktest.IsEnabled)
                ExecuteBackTestOnClick();
        }

        /// <summary>
        /// Shows the stored back-test options. Setting IsChecked raises the Checked handlers, which
        /// save the same values and call PerformOptionsAction, so this must run while btnBacktest
        /// is disabled.
        /// </summary>
        private void PopulateSettingsOptions()
        {
            txtBTCorrelation.Text = PairTradeAnalyser.Properties.Settings.Default.CorrelationForBT.ToString();
            // A stored 1 selects ratio; any other stored value shows spread.
            if (PairTradeAnalyser.Properties.Settings.Default.RatioToCalculateForBT == 1)
                rbRatio.IsChecked = true;
            else
                rbSpread.IsChecked = true;

            if (PairTradeAnalyser.Properties.Settings.Default.IsCashAllotment)
            {
                txtCashAllotment.IsEnabled = true;
                rbCashAllotment.IsChecked = true;
            }
            else
            {
                txtCashAllotment.IsEnabled = false;
                rbLotSize.IsChecked = true;
            }

            // A stored period outside 20 to 75 in steps of 5 leaves no period button checked.
            SetRadioButtons(PairTradeAnalyser.Properties.Settings.Default.StdDevPeriodForBT);

            SetLevelButtonSelected(PairTradeAnalyser.Properties.Settings.Default.StdDevLevelFromMeanForBT);

            txtCommission.Text = PairTradeAnalyser.Properties.Settings.Default.Commission.ToString();

            txtStopLossInBT.Text = PairTradeAnalyser.Properties.Settings.Default.StopLossInBT.ToString();

            // Setting Text raises no KeyUp, so the text boxes show their values without saving
            // anything.
            txtCashAllotment.Text = PairTradeAnalyser.Properties.Settings.Default.CashAllotmentInBT.ToString();

            // Repeats the choice made above; false leaves the lot-size button checked as it was
            // set there.
            rbCashAllotment.IsChecked = PairTradeAnalyser.Properties.Settings.Default.IsCashAllotment;

        }
        /// <summary>
        /// Shared by the three level buttons. It highlights the chosen one, stores the level in the
        /// application settings and in _objSettings, saves, and then runs the back test again once
        /// loading is over.
        /// </summary>
        private void PerformSTDLevelAction(int nLevel)
        {
            SetLevelButtonSelected(nLevel);
            PairTradeAnalyser.Properties.Settings.Default.StdDevLevelFromMeanForBT = nLevel;
            _objSettings.BTStdDevFromMean = nLevel;
            PairTradeAnalyser.Properties.Settings.Default.Save();
            PerformOptionsAction();

        }
        private void btnL1_Click(object sender, RoutedEventArgs e)
        {
            PerformSTDLevelAction(1);
        }

        private void btnL2_Click(object sender, RoutedEventArgs e)
        {
            PerformSTDLevelAction(2);
        }

        private void btnL3_Click(object sender, RoutedEventArgs e)
        {
            PerformSTDLevelAction(3);
        }

        /// <summary>
        /// Only text exactly two characters long is stored. Typing 8 then 5 saves once, at 85; a
        /// single digit or a third digit leaves the stored value unchanged. Every key release
        /// checks again, so pressing an arrow key in a two-digit box also runs the test again.
        /// </summary>
        private void txtBTCorrelation_KeyUp(object sender, KeyEventArgs e)
        {
            if (Utility.IsNumeric(txtBTCorrelation.Text))
            {
                if (txtBTCorrelation.Text.Length == 2)
                {
                    int nCorrelation = Convert.ToInt32(txtBTCorrelation.Text);
                    PairTradeAnalyser.Properties.Settings.Default.CorrelationForBT = nCorrelation;
                    PairTradeAnalyser.Properties.Settings.Default.Save();
                    _objSettings.BTCorrelation = nCorrelation;
                    PerformOptionsAction();
                }
            }
        }

        /// <summary>
        /// Marks the input as handled, which drops it, when the typed text holds any character
        /// outside 0 to 9. Example: 5 passes, while a dot or a minus sign is dropped.
        /// </summary>
        private void NumberValidationTextBox(object sender, TextCompositionEventArgs e)
        {
            Regex regex = new Regex("[^0-9]+");
            e.Handled = regex.IsMatch(e.Text);
        }

        /// <summary>
        /// This also fires from PopulateSettingsOptions while loading; then the save runs but the
        /// test is skipped.
        /// </summary>
        private void rbCashAllotment_Checked(object sender, RoutedEventArgs e)
        {
            txtCashAllotment.IsEnabled = true;
            PairTradeAnalyser.Properties.Settings.Default.IsCashAllotment = true;
            PairTradeAnalyser.Properties.Settings.Default.Save();
            _objSettings.IsCashAllotment = true;
            PerformOptionsAction();

        }

        private void rbLotSize_Checked(object sender, RoutedEventArgs e)
        {
            txtCashAllotment.IsEnabled = false;
            PairTradeAnalyser.Properties.Settings.Default.IsCashAllotment = false;
            PairTradeAnalyser.Properties.Settings.Default.Save();
            _objSettings.IsCashAllotment = false;
            PerformOptionsAction();
        }

        /// <summary>
        /// 1 and 2 are the codes that PopulateSettingsOptions maps back to the ratio and spread
        /// buttons.
        /// </summary>
        private void rbRatio_Checked(object sender, RoutedEventArgs e)
        {
            PairTradeAnalyser.Properties.Settings.Default.RatioToCalculateForBT = 1;
            PairTradeAnalyser.Properties.Settings.Default.Save();
            _objSettings.BTRatioToCalculate = 1;
            PerformOptionsAction();
        }

        private void rbSpread_Checked(object sender, RoutedEventArgs e)
        {
            PairTradeAnalyser.Properties.Settings.Default.RatioToCalculateForBT = 2;
            PairTradeAnalyser.Properties.Settings.Default.Save();
            _objSettings.BTRatioToCalculate = 2;
            PerformOptionsAction();
        }

        /// <summary>
        /// Only values above 999 are stored and tested. While 1500 is typed, 1, 15 and 150 leave
        /// the stored stop loss unchanged, and only 1500 is saved.
        /// </summary>
        private void txtStopLossInBT_KeyUp(object sender, KeyEventArgs e)
        {
            if (Utility.IsNumeric(txtStopLossInBT.Text))
            {
                int nStopLossInBT = Convert.ToInt32(txtStopLossInBT.Text);
                if (nStopLossInBT > 999)
                {

                    PairTradeAnalyser.Properties.Settings.Default.StopLossInBT = nStopLossInBT;
                    PairTradeAnalyser.Properties.Settings.Default.Save();
                    _objSettings.StopLossInBT = nStopLossInBT;
                    PerformOptionsAction();
                }

            }

        }

        private void txtCommission_KeyUp(object sender, KeyEventArgs e)
        {
            if (Utility.IsDouble(txtCommission.Text))
            {
                // Only values above 100 are stored, as text in both places. Example: typing 250
                // saves at 250, not at 2 or 25.
                double dCommission = Convert.ToDouble(txtCommission.Text);
                if (dCommission > 100)
                {

                    PairTradeAnalyser.Properties.Settings.Default.Commission = dCommission.ToString();
                    PairTradeAnalyser.Properties.Settings.Default.Save();
                    _objSettings.BTCommission = dCommission.ToString();
                    PerformOptionsAction();
                }

            }

        }

        #endregion

        #region Save Settings

        /// <summary>
        /// Sends the stored settings to the service when the screen unloads.
        /// </summary>
        private void BackTestScreen_Unloaded(object sender, RoutedEventArgs e)
        {
            SaveSettings();
        }

        /// <summary>
        /// To save the changed settings without restarting the application
        /// </summary>
        public void SaveSettings()
        {
            // Sends every stored option, including those of the other screens and not only the
            // back-test ones, with LastUpdated set to now.
            try
            {
                PairTradeAnalyser.Properties.Settings.Default.user.ToUpper();
                // A new Settings, not the field that the option handlers update: every value sent
                // here is read back from the stored application settings.
                Settings objSettings = new Settings();
                objSettings.UserId = PairTradeAnalyser.Properties.Settings.Default.userId;
                objSettings.Correlation = PairTradeAnalyser.Properties.Settings.Default.Correlation;
                objSettings.StdDevPeriod = PairTradeAnalyser.Properties.Settings.Default.StdDevPeriod;
                objSettings.RatiosToCalculate = PairTradeAnalyser.Properties.Settings.Default.RatioToCalculate;
                objSettings.StopLoss = PairTradeAnalyser.Properties.Settings.Default.StopLoss;
                objSettings.Profit = PairTradeAnalyser.Properties.Settings.Default.Profit;
                objSettings.ProfitAlert = PairTradeAnalyser.Properties.Settings.Default.ProfitAlert;
                objSettings.StopLossAlert = PairTradeAnalyser.Properties.Settings.Default.StopLossAlert;
                objSettings.StdDevFromMean = PairTradeAnalyser.Properties.Settings.Default.StdDevLevelFromMean;
                objSettings.BTCorrelation = PairTradeAnalyser.Properties.Settings.Default.CorrelationForBT;
                objSettings.BTStdDevPeriod = PairTradeAnalyser.Properties.Settings.Default.StdDevPeriodForBT;
                objSettings.BTRatioToCalculate = PairTradeAnalyser.Properties.Settings.Default.RatioToCalculateForBT;
                objSettings.BTStdDevFromMean = PairTradeAnalyser.Properties.Settings.Default.StdDevLevelFromMeanForBT;
                objSettings.BTCommission = PairTradeAnalyser.Properties.Settings.Default.Commission;
                objSettings.StopLossInBT = PairTradeAnalyser.Properties.Settings.Default.StopLossInBT;
                objSettings.CashAllotment = PairTradeAnalyser.Properties.Settings.Default.CashAllotmentInBT;
                objSettings.IsCashAllotment = PairTradeAnalyser.Properties.Settings.Default.IsCashAllotment;
                objSettings.IsLotSize = PairTradeAnalyser.Properties.Settings.Default.IsLotSize;
                // The chained assignment writes 0 into both the stored DataToAnalise and the value
                // that is sent.
                objSettings.DataToAnalise = PairTradeAnalyser.Properties.Settings.Default.DataToAnalise = 0;
                objSettings.IDStdDevPeriod = PairTradeAnalyser.Properties.Settings.Default.StdDevPeriodForID;
                objSettings.IsRecommended = PairTradeAnalyser.Properties.Settings.Default.IsRemocommended;
                objSettings.IsCustom = PairTradeAnalyser.Properties.Settings.Default.IsCustom;
                objSettings.IDStdDevFromMean = PairTradeAnalyser.Properties.Settings.Default.StdDevLevelFromMeanForID;
                objSettings.UserName = PairTradeAnalyser.Properties.Settings.Default.user;
                objSettings.LastUpdated = DateTime.Now;

                m_TransactionController.SaveSettings(objSettings, Utility.m_strSession, false);
            }

            catch (System.Net.WebException)
            {
                MessageBox.Show(Utility.NetworkErrorMessage(), "Options", MessageBoxButton.OK);
            }
            catch (System.ServiceModel.FaultException)
            {
                MessageBox.Show(Utility.TimedOutErrorMessage(), "Options", MessageBoxButton.OK);
            }
            catch (System.TimeoutException)
            {
                MessageBox.Show(Utility.TimedOutErrorMessage(), "Options", MessageBoxButton.OK);
            }
        }


        #endregion

        /// <summary>
        /// Stores the value and runs the test again on each key release whose text
        /// Utility.IsNumeric accepts. Unlike the stop-loss and commission boxes, it has no lower
        /// limit.
        /// </summary>
        private void txtCashAllotment_KeyUp(object sender, KeyEventArgs e)
        {
            if (Utility.IsNumeric(txtCashAllotment.Text))
            {
                double dCashAllotment = Convert.ToDouble(txtCashAllotment.Text);
                PairTradeAnalyser.Properties.Settings.Default.CashAllotmentInBT = dCashAllotment;
                PairTradeAnalyser.Properties.Settings.Default.Save();
                _objSettings.CashAllotment = dCashAllotment;
                PerformOptionsAction();
            }

        }

        /// <summary>
        /// Shared by the period buttons. Each button's Content is its number of days, for example
        /// 35, and Convert.ToInt32 throws on any content that is not a whole number.
        /// </summary>
        private void RadioButton_Click(object sender, RoutedEventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            if (rb == null) { return; }

            int nNoOfDays = Convert.ToInt32(rb.Content.ToString());


            PairTradeAnalyser.Properties.Settings.Default.StdDevPeriodForBT = nNoOfDays;
            PairTradeAnalyser.Properties.Settings.Default.Save();
            _objSettings.BTStdDevPeriod = nNoOfDays;

            PerformOptionsAction();
        }

        /// <summary>
        /// Checks the button whose period matches; any other value changes nothing.
        /// </summary>
        private void SetRadioButtons(int nPeriod)
        {
            switch (nPeriod)
            {
                case 20:
                    rb20.IsChecked = true;
                    break;
                case 25:
                    rb25.IsChecked = true;
                    break;
                case 30:
                    rb30.IsChecked = true;
                    break;
                case 35:
                    rb35.IsChecked = true;
                    break;
                case 40:
                    rb40.IsChecked = true;
                    break;
                case 45:
                    rb45.IsChecked = true;
                    break;
                case 50:
                    rb50.IsChecked = true;
                    break;
                case 55:
                    rb55.IsChecked = true;
                    break;
                case 60:
                    rb60.IsChecked = true;
                    break;
                case 65:
                    rb65.IsChecked = true;
                    break;
                case 70:
                    rb70.IsChecked = true;
                    break;
                case 75:
                    rb75.IsChecked = true;
                    break;
            }
        }

        /// <summary>
        /// All three buttons are reset first, so at most one stays highlighted; a level outside 1
        /// to 3 leaves none highlighted.
        /// </summary>
        private void SetLevelButtonSelected(int nLevel)
        {
            ResetLevelButtons();

            switch (nLevel)
            {
                case 1:
                    btnL1.Background = m_ButtonTop;
                    break;
                case 2:
                    btnL2.Background = m_ButtonTop;
                    break;
                case 3:
                    btnL3.Background = m_ButtonTop;
                    break;
                default:
                    break;
            }
        }

        private void ResetLevelButtons()
        {
            btnL1.Background = m_Resetclr;
            btnL2.Background = m_Resetclr;
            btnL3.Background = m_Resetclr;
        }

    }


    #endregion
}
