/*
 * Drives the end-of-day pairs screen. On load it makes sure the day's .mdb files are in a temp
 * folder, downloading and unzipping them when the service flag or the saved download date says
 * they are stale. It then loads the co-integration rows from those files, or from the service when
 * the files can't be had. The pairs for the saved period, correlation and standard-deviation level
 * are read, filtered by the chosen sectors, given their co-integration p-values and bound to the
 * grid, and changing any of those settings saves it and reads the pairs again. Selecting a row
 * fetches two years of prices for both symbols and fills the lot sizes, quantities, signal-date
 * closes and history that the profit and loss dialog and the intraday view read later, so a row
 * must be selected before either is used.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Microsoft.Win32;
using PairTradeAnalyser;
using PairTradeAnalyser.Library;
using PairTradeAnalyser.Models;
using PairTradeAnalyser.PTAService;
using PairTradeAnalyser.Support;
using PairTradeAnalyser.Views;

namespace PairTradeAnalyser.Views
{
    /// <summary>
    /// Interaction logic for EOD.xaml
    /// </summary>
    public partial class EOD : UserControl
    {
        #region Variables
        /// <summary>
        /// Service client behind the download status, the fallback co-integration rows, the symbol
        /// histories, the futures list and the latest prices.
        /// </summary>
        Service1Client m_TransactionController = new Service1Client();
        /// <summary>
        /// Holds the intraday view only while it is shown; HideIntraday sets it back to null.
        /// </summary>
        Intraday m_Intraday;
        /// <summary>
        /// Trimmed symbols of the selected row, set in dgvPairData_SelectionChanged and read by the
        /// intraday view and the profit and loss inputs.
        /// </summary>
        string m_strActiveSymbolOne;
        string m_strActiveSymbolTwo;
        /// <summary>
        /// The folder of the day's .mdb files, the one DataAccessBase.MDBConnectionString reads.
        /// </summary>
        string m_StrFileDirectory;
        /// <summary>
        /// Co-integration rows from CI.mdb or from the service; it stays null when loading fails,
        /// and FilterAndOrder copes with that.
        /// </summary>
        ObservableCollection<PairTradeAnalyser.Support.CoIntegration> m_colCoIntegration;
        /// <summary>
        /// Every pair read for the current settings, before the sector filter; FilterAndOrder binds
        /// a filtered copy to the grid.
        /// </summary>
        ObservableCollection<EODPairsData> m_colPairsData;
        /// <summary>
        /// Upper-case sector names to keep; an empty list keeps every pair.
        /// </summary>
        List<string> m_lstSelSectors = new List<string>();
        /// <summary>
        /// The grid row that the lot labels, the signal-date closes and m_lstSTD were last filled
        /// for.
        /// </summary>
        EODPairsData m_objSelected;
        /// <summary>
        /// The daily history of the selected pair, oldest first.
        /// </summary>
        List<BackTestData> m_lstSTD = new List<BackTestData>();
        /// <summary>
        /// The two closes on the price-ratio signal date (_dPS) and on the spread signal date
        /// (_dSS) of the selected pair.
        /// </summary>
        double _dPSOne, _dPSTwo, _dSSOne, _dSSTwo;
        /// <summary>
        /// True while the results grid is shown and false while the summary is shown;
        /// SetNavigationRect keeps it in step with the toggle.
        /// </summary>
        bool _IsResultsView = true;
        /// <summary>
        /// Background of the selected standard-deviation level button; m_Resetclr is the background
        /// of the other two.
        /// </summary>
        SolidColorBrush m_ButtonTop = new SolidColorBrush(Colors.OrangeRed);
        SolidColorBrush m_Resetclr = new SolidColorBrush(Color.FromArgb(255, 221, 221, 221));
        #endregion

        #region Constructor
        public EOD()
        {
            InitializeComponent();
        }
        #endregion

        #region Events
        
        /// <summary>
        /// Swaps the selection grid and scGroup for a new intraday view of the active pair, hosted
        /// in IdControl and stretched to fill it.
        /// </summary>
        private void btnIntraday_Click(object sender, RoutedEventArgs e)
        {
            m_Intraday = new Intraday();
            // Uses the active symbols as they stand, so they come from the last row selected and
            // are null if no row has been selected yet.
            m_Intraday.SetPair(m_strActiveSymbolOne, m_strActiveSymbolTwo);
            grdSelectionItems.Visibility = Visibility.Hidden;
            IdControl.Content = m_Intraday;
            IdControl.HorizontalContentAlignment = HorizontalAlignment.Stretch;
            IdControl.VerticalContentAlignment = VerticalAlignment.Stretch;
            IdControl.Visibility = Visibility.Visible;
            btnHideIntraday.Visibility = Visibility.Visible;
            scGroup.Visibility = Visibility.Hidden;
        }

        private void btnHideIntraday_Click(object sender, RoutedEventArgs e)
        {
            HideIntraday();
        }

        #endregion
        
        #region "Supportive Methods"
        /// <summary>
        /// Undoes btnIntraday_Click and drops the intraday view, so the next click builds a fresh
        /// one.
        /// </summary>
        private void HideIntraday()
        {
            grdSelectionItems.Visibility = Visibility.Visible;
            m_Intraday = null;
            IdControl.Content = null;
            IdControl.Visibility = Visibility.Hidden;
            btnHideIntraday.Visibility = Visibility.Hidden;
            scGroup.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Decides whether the day's files can be used. The service flag counts only if the saved
        /// download date is today, and then only if all 13 files are present; otherwise everything
        /// is downloaded again. Co-integration rows come from CI.mdb when files are available, and
        /// from the service otherwise.
        /// </summary>
        private void GetEODFileData()
        {
            bool IsFileDownloaded =m_TransactionController.IsFileDownloaded(Properties.Settings.Default.user);
            if (IsFileDownloaded)
            {
                // A flag left over from an earlier day is treated as not downloaded, so each day's
                // first load fetches new files.
                if (Properties.Settings.Default.DownloadedDate.Date < DateTime.Today)
                    IsFileDownloaded = false;
            }
            if (IsFileDownloaded)
                IsFileDownloaded =CheckFiles();
            if (!IsFileDownloaded)
                IsFileDownloaded=DownloadTotalZip(true);
            if (IsFileDownloaded)
                m_colCoIntegration = new PairTradeAnalyser.Support.CoIntegrationData().GetCoIntegrationDataFromMDB();
            else
            {
                // Fallback path: the service's rows are copied field by field into the local
                // CoIntegration type that the rest of the screen uses.
                List<PairTradeAnalyser.Support.CoIntegration> lstCoIntegration = m_TransactionController.GetCoIntegrationData().AsEnumerable().
                    Select(T => new PairTradeAnalyser.Support.CoIntegration()
                        {
                            LagOrder = T.LagOrder,
                            SymbolOne = T.SymbolOne,
                            SymbolTwo = T.SymbolTwo,
                            DFTStatic = T.DFTStatic,
                            Pair = T.Pair,
                            pValue = T.pValue,
                            Id = T.Id
                        }).ToList();
                m_colCoIntegration = new ObservableCollection<PairTradeAnalyser.Support.CoIntegration>(lstCoIntegration);
             } 
           

        }

       

        /// <summary>
        /// Downloads the zip into the temp folder and extracts it into m_StrFileDirectory, each
        /// step behind a cancellable progress dialog. It returns true only when both steps succeed
        /// and neither is cancelled. On success it saves today as the download date and reports the
        /// download to the service, which makes GetEODFileData accept the files on later loads that
        /// day.
        /// </summary>
        private bool DownloadTotalZip(bool bRemoveExistingFile)
        {
            // The folder is removed only when asked and only when it exists; CheckFiles creates it
            // again if needed.
            if(bRemoveExistingFile && System.IO.Directory.Exists(m_StrFileDirectory))
            {
                Utility.DeleteDirectory(m_StrFileDirectory, false);
            }
            bool bIsCancelled = false;
            try
            {
                // The zip path is fixed, so the archive is expected under this name in the temp
                // folder.
                String ZipPath = System.IO.Path.GetTempPath() + "Data.zip";
                bool IsFileDownloaded = false;
                
                ProgressDialog.Execute(null, "Please Wait....", (bw, we) =>
              {
                  // If the user cancels before the work starts, the flag is set and the lambda
                  // returns at once, so the caller sees a cancel and returns false without
                  // downloading.
                  if (ProgressDialog.ReportWithCancellationCheck(bw, we, "Downloading files..."))
                  {
                      bIsCancelled = true;
                      return;
                  }
                  IsFileDownloaded = Utility.DownloadFilesfromFTP();
                  bIsCancelled = false;

              }, ProgressDialogSettings.WithSubLabel);
                // The dialog runs the work before control comes back here, so the flag set inside
                // the lambda is final by this point.
                if (bIsCancelled)
                    return false;
                if (IsFileDownloaded)
                {
                    if (File.Exists(ZipPath))
                    {
                        ProgressDialog.Execute(null, "Please Wait....", (bw, we) =>
                     {
                         if (ProgressDialog.ReportWithCancellationCheck(bw, we, "Extracting files..."))
                         {
                             bIsCancelled = true;
                             return;
                         }
                         // Reuses IsFileDownloaded for the unzip result, so a failed extraction
                         // keeps the date from being saved.
                         IsFileDownloaded = Utility.Unzip(ZipPath, m_StrFileDirectory);
                         bIsCancelled = false;
                     }, ProgressDialogSettings.WithSubLabel);
                        if (bIsCancelled)
                            return false;
                    }
                    if (IsFileDownloaded)
                    {
                        // The saved date is what GetEODFileData compares with today to trust the
                        // service flag.
                        Properties.Settings.Default.DownloadedDate = DateTime.Today;
                        Properties.Settings.Default.Save();
                        m_TransactionController.UpdateDownloadStatus(Properties.Settings.Default.user);
                    }

                }
                return IsFileDownloaded;
            }
            catch (Exception ex)
            {

                // Any other failure is shown as a message and the method returns false, which
                // sends GetEODFileData to the service fallback.
                MessageBox.Show(ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Counts the expected files: twelve numbered databases in steps of 5 from 20 to 75, plus
        /// CI.mdb. It returns true only when all 13 exist, so one missing file starts a full
        /// download.
        /// </summary>
        private bool CheckFiles()
        {
            // Creating the folder here means the later unzip has a target even on a first run.
            if (!Directory.Exists(m_StrFileDirectory))
                Directory.CreateDirectory(m_StrFileDirectory);
            int nFileCount = 0;
            if (System.IO.File.Exists(m_StrFileDirectory + "\\" + 20 + ".mdb"))
                nFileCount++;
            if (System.IO.File.Exists(m_StrFileDirectory + "\\" + 25 + ".mdb"))
                nFileCount++;
            if (System.IO.File.Exists(m_StrFileDirectory + "\\" + 30 + ".mdb"))
                nFileCount++;
            if (System.IO.File.Exists(m_StrFileDirectory + "\\" + 35 + ".mdb"))
                nFileCount++;
            if (System.IO.File.Exists(m_StrFileDirectory + "\\" + 40 + ".mdb"))
                nFileCount++;
            if (System.IO.File.Exists(m_StrFileDirectory + "\\" + 45 + ".mdb"))
                nFileCount++;
            if (System.IO.File.Exists(m_StrFileDirectory + "\\" + 50 + ".mdb"))
                nFileCount++;
            if (System.IO.File.Exists(m_StrFileDirectory + "\\" + 55 + ".mdb"))
                nFileCount++;
            if (System.IO.File.Exists(m_StrFileDirectory + "\\" + 60 + ".mdb"))
                nFileCount++;
            if (System.IO.File.Exists(m_StrFileDirectory + "\\" + 65 + ".mdb"))
                nFileCount++;
            if (System.IO.File.Exists(m_StrFileDirectory + "\\" + 70 + ".mdb"))
                nFileCount++;
            if (System.IO.File.Exists(m_StrFileDirectory + "\\" + 75 + ".mdb"))
                nFileCount++;
            if (System.IO.File.Exists(m_StrFileDirectory + "\\CI.mdb"))
                nFileCount++;

            if (nFileCount == 13)
                return true;

            return false;
        }

        /// <summary>
        /// Exports the grid as CSV by selecting every cell, copying with headers to the clipboard,
        /// reading back the clipboard's comma-separated text and writing it to the chosen file. The
        /// clipboard is overwritten by the export.
        /// </summary>
        private void btnExportData_Click(object sender, RoutedEventArgs e)
        {
            try
            {

                System.Windows.Forms.SaveFileDialog dialog = new System.Windows.Forms.SaveFileDialog();
                // The default file name carries today's date, for example EOD PairData_05Mar2024.
                dialog.FileName = "EOD PairData_" + DateTime.Now.ToString("ddMMMyyyy");
                dialog.Filter = "CSV Files (*.csv)|*.csv";
                if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    return;
                DataGrid dgData = dgvPairData;

                // Extended mode is needed for SelectAllCells to select more than one cell; single
                // selection is put back after the file is written.
                dgData.SelectionMode = DataGridSelectionMode.Extended;
                dgData.SelectAllCells();
                dgData.ClipboardCopyMode = DataGridClipboardCopyMode.IncludeHeader;
                ApplicationCommands.Copy.Execute(null, dgData);
                dgData.UnselectAllCells();


                String result = (string)System.Windows.Clipboard.GetData(System.Windows.DataFormats.CommaSeparatedValue);


                StreamWriter sw = new StreamWriter(dialog.FileName);
                sw.WriteLine(result);
                sw.Close();

                dgData.SelectionMode = DataGridSelectionMode.Single;
                
                
            }
            catch(IOException ex)
            {
                // Only I/O errors are caught, such as the target file being open in another
                // program.
                MessageBox.Show(ex.Message +" Please close the file and try again");
            }
        }

        /// <summary>
        /// Shows the entry editor in a borderless modal window, seeded with the proposed trade
        /// date, direction and entry prices. If the window closes with a true result, the edited
        /// values are written back through the ref parameters and the method returns true;
        /// otherwise the caller's values stay as they were and it returns false.
        /// </summary>
        private bool GetUserData(ref DateTime? dtTradeDate,ref bool Recommendation,ref double LTPOne,ref double LTPTwo)
        {
            ProfitLoss_Init objProfLoss = new ProfitLoss_Init();
            // Dereferences dtTradeDate.Value, so the caller must pass a date that has a value.
            objProfLoss.InitializeData(m_strActiveSymbolOne, m_strActiveSymbolTwo, LTPOne, LTPTwo, dtTradeDate.Value, Recommendation);
            Window wndDialog = new Window()
            {
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                ResizeMode = ResizeMode.NoResize,
                WindowStyle = WindowStyle.None,
                BorderBrush = new SolidColorBrush(Colors.Gray),
                BorderThickness = new Thickness(1),
                Content = objProfLoss,
                SizeToContent = SizeToContent.WidthAndHeight
            };
            if (wndDialog.ShowDialog().Value)
            {

                objProfLoss.GetUserData(ref dtTradeDate,ref Recommendation, ref LTPOne, ref LTPTwo);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds the profit and loss inputs for the selected pair and lets the user confirm or
        /// edit the entry. It then collects the daily closes from the entry date onward, appends
        /// today's live prices during the session, and opens the result in a modal tool window. It
        /// relies on dgvPairData_SelectionChanged having filled the lot and quantity labels, the
        /// signal-date closes and m_lstSTD for the same row.
        /// </summary>
        private void ShowProfitLoss()
        {
            if (m_objSelected == null)
                return;
            QVPLInputs objQVInputs = new QVPLInputs();
            objQVInputs.SymbolOne = m_strActiveSymbolOne;
            objQVInputs.SymbolTwo = m_strActiveSymbolTwo;
            objQVInputs.LotSizeOne = Convert.ToInt32(lblLotSizeOne.Content);
            objQVInputs.LotSizeTwo = Convert.ToInt32(lblLotSizeTwo.Content);
            objQVInputs.QuantityOne = Convert.ToInt32(lblQtyOne.Content);
            objQVInputs.QuantityTwo = Convert.ToInt32(lblQtyTwo.Content);
            // Chooses the entry signal. If only one of Signal_P and Signal_S is positive, that one
            // is used; otherwise the smaller value wins, and a tie above zero goes to the spread
            // signal. For example, Signal_P = 3 and Signal_S = 5 takes the price-ratio date and
            // closes. When both are zero no branch runs and the entry fields keep their defaults.
            if (m_objSelected.Signal_P > 0 && m_objSelected.Signal_S == 0)
            {
                objQVInputs.EntryDate = m_objSelected.Date_P.Value;
                objQVInputs.EntryLTPOne = _dPSOne;
                objQVInputs.EntryLTPTwo = _dPSTwo;
                objQVInputs.IsSell = m_objSelected.PriceRatioSignal.ToUpper().Contains("SELL");
            }
            else if (m_objSelected.Signal_P == 0 && m_objSelected.Signal_S > 0)
            {
                objQVInputs.EntryDate = m_objSelected.Date_S.Value;
                objQVInputs.EntryLTPOne = _dSSOne;
                objQVInputs.EntryLTPTwo = _dSSTwo;
                objQVInputs.IsSell = m_objSelected.SpreadSignal.ToUpper().Contains("SELL");
            }
            else if (m_objSelected.Signal_P < m_objSelected.Signal_S)
            {
                objQVInputs.EntryDate = m_objSelected.Date_P.Value;
                objQVInputs.EntryLTPOne = _dPSOne;
                objQVInputs.EntryLTPTwo = _dPSTwo;
                objQVInputs.IsSell = m_objSelected.PriceRatioSignal.ToUpper().Contains("SELL");
            }
            else if (m_objSelected.Signal_P > m_objSelected.Signal_S)
            {
                objQVInputs.EntryDate = m_objSelected.Date_S.Value;
                objQVInputs.EntryLTPOne = _dSSOne;
                objQVInputs.EntryLTPTwo = _dSSTwo;
                objQVInputs.IsSell = m_objSelected.SpreadSignal.ToUpper().Contains("SELL");
            }
            else if (m_objSelected.Signal_P == m_objSelected.Signal_S && m_objSelected.Signal_P > 0)
            {
                objQVInputs.EntryDate = m_objSelected.Date_S.Value;
                objQVInputs.EntryLTPOne = _dSSOne;
                objQVInputs.EntryLTPTwo = _dSSTwo;
                objQVInputs.IsSell = m_objSelected.SpreadSignal.ToUpper().Contains("SELL");
            }
            DateTime? dtTradeDate = objQVInputs.EntryDate;
            // The dialog's Recommendation is true for a buy, so it is the inverse of IsSell.
            bool Recommendation = !objQVInputs.IsSell;
            double LTPOne = objQVInputs.EntryLTPOne;
            double LTPTwo = objQVInputs.EntryLTPTwo;
            recDimmer.Visibility = Visibility.Visible;
            bool IsUserdataAvailable = GetUserData(ref dtTradeDate, ref Recommendation,ref LTPOne,ref LTPTwo);
            recDimmer.Visibility = Visibility.Hidden;
            
            if (!IsUserdataAvailable)
                return;

            // Entry closes of zero come from a signal date missing in the history, or from the
            // user, and stop the calculation here.
            if (LTPOne == 0 || LTPTwo == 0)
                return;
            if (!dtTradeDate.HasValue)
                return;
            objQVInputs.EntryDate =dtTradeDate.Value;
            objQVInputs.EntryLTPOne =LTPOne;
            objQVInputs.EntryLTPTwo = LTPTwo;
            if (Recommendation)
                objQVInputs.IsSell = false;
            else
                objQVInputs.IsSell = true;
            int iDay = DateTime.Today.Day;
            int iMonth = DateTime.Today.Month;
            int iYear = DateTime.Today.Year;
            // Today's session window runs from 9:30 to 17:30 local time; it gates both today's
            // history row and the live prices.
            DateTime dtMainSession = new DateTime(iYear, iMonth, iDay, 9, 30, 0);
            DateTime dtExtendedSession = new DateTime(iYear, iMonth, iDay, 17, 30, 0);
            List<QVPLData> lstData = new List<QVPLData>();
            var lstMatching = m_lstSTD.Where(d => d.TransactionDate >= objQVInputs.EntryDate);
            if (lstMatching != null)
            {
                foreach (BackTestData objMatching in lstMatching)
                {
                    // Before 17:30 today's row is left out of the history, so a partial day is not
                    // taken as a close; the live prices further down can stand in for it.
                    if (objMatching.TransactionDate.Date == DateTime.Today && DateTime.Now < dtExtendedSession)
                        continue;
                    QVPLData objQVData = new QVPLData()
                    {
                        TDate = objMatching.TransactionDate,
                        Hours = 0,
                        Minutes = 0,
                        LTPOne = objMatching.LTPOne,
                        LTPTwo = objMatching.LTPTwo,
                    };
                    lstData.Add(objQVData);
                }
                objQVInputs.Data = lstData;
            }
            // Each call returns the symbol's latest entry for the current session; the checks
            // below accept it only when it holds exactly two items.
            ObservableCollection<string> arrLatestOne = m_TransactionController.GetLatestLTPForSymbol(m_strActiveSymbolOne,
                                                                            PairTradeAnalyser.Library.Utility.m_strSession);
            
            ObservableCollection<string> arrLatestTwo = m_TransactionController.GetLatestLTPForSymbol(m_strActiveSymbolTwo,
                                                                            PairTradeAnalyser.Library.Utility.m_strSession);


            // Each latest-price entry holds a date string with the day number before the first
            // '-', followed by the price. No entry, or a date without a '-', gives day 0, which
            // matches no day.
            string strDate = arrLatestOne != null && arrLatestOne.Count == 2 ? arrLatestOne[0] : "";
            int iIndex = strDate.IndexOf('-');
            // Only the text before the first '-' is parsed. For example, an entry starting with
            // "14-" gives day 14, which is matched against today's day of the month.
            int iDate = iIndex > 0 ? Convert.ToInt32(strDate.Substring(0, iIndex)) : 0;
            double LatestLTPOne = 0, LatestLTPTwo = 0;
            if (DateTime.Now >= dtMainSession && DateTime.Now <= dtExtendedSession)
            {
                // Only the first symbol's date is checked against today; the second symbol's price
                // is used whenever it also has two items.
                if (DateTime.Today.Day == iDate && arrLatestOne != null && arrLatestOne.Count == 2 && arrLatestTwo != null && arrLatestTwo.Count == 2)
                {
                    LatestLTPOne = Convert.ToDouble(arrLatestOne[1]);
                    LatestLTPTwo = Convert.ToDouble(arrLatestTwo[1]);
                }
            }
            // A live row is added only when both prices are positive, so outside the session, or
            // when the date doesn't match, the series ends at the last accepted close.
            if (LatestLTPOne > 0 && LatestLTPTwo > 0)
            {
                objQVInputs.Data.Add(new QVPLData()
                {
                    TDate = DateTime.Today,
                    Hours = 0,
                    Minutes = 0,
                    LTPOne = LatestLTPOne,
                    LTPTwo = LatestLTPTwo,
                });
            }
            ProfitLoss objPL = new ProfitLoss();
            objPL.SetQVPLInputs(objQVInputs);
            // Empty series: this happens when no history falls on or after the entry date and
            // there is no live row.
            if (objQVInputs.Data.Count < 1)
            {
                MessageBox.Show("No time series found for calculation");
                return;
            }
            Window wndPL = new Window()
            {
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                ResizeMode = ResizeMode.NoResize,
                WindowStyle = WindowStyle.ToolWindow,
                BorderBrush = new SolidColorBrush(Colors.Gray),
                BorderThickness = new Thickness(1),
                Content = objPL,
                SizeToContent = SizeToContent.WidthAndHeight
            };
            wndPL.ShowDialog();
        }

        /// <summary>
        /// Shows any control in a borderless modal window and returns its DialogResult, with false
        /// when the window closes without a result being set.
        /// </summary>
        private bool LaunchDialogue(object Obj)
        {
            Window wndDialog = new Window()
            {
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                ResizeMode = ResizeMode.NoResize,
                WindowStyle = WindowStyle.None,
                BorderBrush = new SolidColorBrush(Colors.Gray),
                BorderThickness = new Thickness(1),
                Content = Obj,
                SizeToContent = SizeToContent.WidthAndHeight
            };
            wndDialog.ShowDialog();
            return wndDialog.DialogResult.GetValueOrDefault();
        }
        /// <summary>
        /// Offers each sector found among the loaded pairs as a checkbox, pre-ticks the saved ones,
        /// and after a confirmed choice of at least one sector saves it and filters the grid again.
        /// Cancelling, or confirming with none ticked, leaves the current filter as it is.
        /// </summary>
        private void btnSectors_Click(object sender, RoutedEventArgs e)
        {

            if (m_colPairsData == null || m_colPairsData.Count < 1)
                return;

            var lstDistinctSectors = (from t in m_colPairsData select t.PairSector).Distinct().ToList();
            if (lstDistinctSectors.Count < 1)
                return;
            // A PairSector can hold several sectors separated by '/'. Joining the distinct values
            // and splitting again yields single names, for example "Bank/IT" and "IT" give Bank
            // and IT.
            string strCsvstring = String.Join("/", lstDistinctSectors);

            var sectors = strCsvstring.Split(new[] { "/" }, StringSplitOptions.RemoveEmptyEntries).Distinct().ToList();

            int Sno = 1;
            // Sno numbers the entries from 1 in the order the names were first met.
            ObservableCollection<FilterSectorModel> colFilterData = new ObservableCollection<FilterSectorModel>(sectors.Select(t => new FilterSectorModel { Sno = Sno++, SectorName = t }).ToList());
            strCsvstring = Properties.Settings.Default.SelSectors.ToUpper();
            List<string> lstSelectedSectors = (strCsvstring.Contains(',') ? strCsvstring.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries).ToList() : null);
            if (lstSelectedSectors != null && lstSelectedSectors.Count > 1)
            {
                foreach (FilterSectorModel objSModel in colFilterData)
                { 
                    if (lstSelectedSectors.Contains(objSModel.SectorName.ToUpper()))
                        objSModel.IsSelected = true;
                }
            }
            FilterSector objFilter = new FilterSector();
            objFilter.SetinitialData(colFilterData);
            if (LaunchDialogue(objFilter))
            {
                if (objFilter.m_lstSelectedSectors.Count < 1)
                    return;
                m_lstSelSectors = objFilter.m_lstSelectedSectors.Select(t => t.ToUpper()).ToList();
                // Saved as a comma-separated, upper-case list, the same form EODScreen_Loaded
                // splits back into m_lstSelSectors.
                Properties.Settings.Default.SelSectors = string.Join(",", m_lstSelSectors);
                Properties.Settings.Default.Save();
                FilterAndOrder();
            }

        }
        
        /// <summary>
        /// Flips between the results and summary grids, keeping exactly one of them visible, and
        /// updates the toggle's glyph, tooltip and view flag to match.
        /// </summary>
        private void recToggle_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Visible results switch to the summary.
            if (grdResults.Visibility == Visibility.Visible)
            {
                grdResults.Visibility = Visibility.Hidden; grdSummary.Visibility = Visibility.Visible;
                SetNavigationRect(true);
            }
            else
            {
                grdResults.Visibility = Visibility.Visible; grdSummary.Visibility = Visibility.Hidden;
                SetNavigationRect(false);
            }
        }

        /// <summary>
        /// Sets the toggle label, its tooltip and _IsResultsView for the view being shown; the
        /// tooltip always names the other view.
        /// </summary>
        private void SetNavigationRect(bool ShowSummary)
        {
            if (ShowSummary)
            {
                lblNav.Content = "\uF037";
                recToggle.ToolTip = "Switch to Results";
                _IsResultsView = false;
            }
            else
            {
                lblNav.Content = "";
                recToggle.ToolTip = "Switch to Summary";
                _IsResultsView = true;

            }
        }

        /// <summary>
        /// Each period radio button's content is its period as a number; choosing one saves it and
        /// reads the pairs again.
        /// </summary>
        private void RadioButton_Click(object sender, RoutedEventArgs e)
        {
            RadioButton rdo = sender as RadioButton;
            if (rdo == null)
                return;
            int iNumber = Convert.ToInt32(rdo.Content.ToString());
            Properties.Settings.Default.StdDevPeriod = iNumber;
            Properties.Settings.Default.Save();
            ExecuteFindPairs();
        }

        /// <summary>
        /// Each level button marks itself as the only selected one, saves its level from 1 to 3 and
        /// reads the pairs again; btnL2 and btnL3 do the same with 2 and 3.
        /// </summary>
        private void btnL1_Click(object sender, RoutedEventArgs e)
        {
            ResetLevelButtons();
            btnL1.Background = m_ButtonTop;
            Properties.Settings.Default.StdDevLevelFromMean = 1;
            Properties.Settings.Default.Save();
            ExecuteFindPairs();
        }

        private void btnL2_Click(object sender, RoutedEventArgs e)
        {
            ResetLevelButtons();
            btnL2.Background = m_ButtonTop;
            Properties.Settings.Default.StdDevLevelFromMean = 2;
            Properties.Settings.Default.Save();
            ExecuteFindPairs();
        }

        private void btnL3_Click(object sender, RoutedEventArgs e)
        {
            ResetLevelButtons();
            btnL3.Background = m_ButtonTop;
            Properties.Settings.Default.StdDevLevelFromMean = 3;
            Properties.Settings.Default.Save();
            ExecuteFindPairs();
        }

        public ICommand CorrelationChangedCommand { get; set; }

        /// <summary>
        /// Shows the correlation box's current text in a message box.
        /// </summary>
        private void CorrelationChanged()
        {
            MessageBox.Show(txtCorrelationSettings.Text);
        }

        #endregion



        /// <summary>
        /// Reacts only to exactly two numeric characters. For example, "85" saves a correlation of
        /// 85 and reads the pairs again, while "8" or "850" is ignored.
        /// </summary>
        private void txtCorrelationSettings_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (!Utility.IsNumeric(txtCorrelationSettings.Text) || txtCorrelationSettings.Text.Length != 2)
                return;
            Properties.Settings.Default.Correlation = Convert.ToInt32(txtCorrelationSettings.Text);
            Properties.Settings.Default.Save();
            ExecuteFindPairs();
        }

        private void btnShowPL_Click(object sender, RoutedEventArgs e)
        {
            // Uses whatever row was last selected and does nothing if none has been.
            this.ShowProfitLoss();
        }

        #region Pairs
        /// <summary>
        /// Gets the day's files, shows the saved period, level, correlation and sectors, and
        /// finds the pairs.
        /// </summary>
        private void EODScreen_Loaded(object sender, RoutedEventArgs e)
        {
            // Must be set before GetEODFileData, because CheckFiles and DownloadTotalZip both work
            // in this folder.
            m_StrFileDirectory = System.IO.Path.GetTempPath() + "PTA";
            try
            {
                // A network, fault or timeout error is shown but does not stop the load; the
                // settings are still shown and the pairs read, and co-integration p-values are
                // then missing.
                GetEODFileData();
            }
            catch (System.Net.WebException)
            {
                MessageBox.Show(Utility.NetworkErrorMessage(), "EOD", MessageBoxButton.OK);
            }
            catch (System.ServiceModel.FaultException)
            {
                MessageBox.Show(Utility.TimedOutErrorMessage(), "EOD", MessageBoxButton.OK);
            }
            catch (TimeoutException)
            {
                MessageBox.Show(Utility.TimedOutErrorMessage(), "EOD", MessageBoxButton.OK);
            }
            txtCorrelationSettings.Text = Properties.Settings.Default.Correlation.ToString();
            foreach (RadioButton rb in pnlPeriods.Children.OfType<RadioButton>())
            {
                // Ticks the radio button whose content matches the saved period; if none matches,
                // none is ticked.
                rb.IsChecked = rb.Content.ToString() == Properties.Settings.Default.StdDevPeriod.ToString();
            }
            SetLevelButtonSelected(Properties.Settings.Default.StdDevLevelFromMean);
            // Empty saved text gives an empty list, which FilterAndOrder treats as no sector
            // filter.
            m_lstSelSectors = Properties.Settings.Default.SelSectors.ToUpper().Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries).ToList();
            ExecuteFindPairs();
        }

        /// <summary>
        /// Reads the pairs of the saved period, correlation and level from the day's files.
        /// </summary>
        private void ExecuteFindPairs()
        {
            // The pairs come straight from the day's files, so they depend on the files
            // GetEODFileData made available.
            m_colPairsData = new DAL.EODPairsDataAccess().GetEODPairsData(Properties.Settings.Default.StdDevPeriod,
                Properties.Settings.Default.Correlation, Properties.Settings.Default.StdDevLevelFromMean);
            FilterAndOrder();
        }

        /// <summary>
        /// Keeps the pairs with a sector among the selected ones (all of them when none is
        /// selected), numbers them from 1, gives each the p-value of its co-integration row and
        /// shows them.
        /// </summary>
        private void FilterAndOrder()
        {
            // The sector text is upper-cased and split on '/' before the comparison. For example,
            // "Bank/IT" is kept when IT is selected, and a null sector is kept only when no filter
            // is set.
            List<EODPairsData> lstPairs = (m_colPairsData ?? new ObservableCollection<EODPairsData>())
                .Where(p => m_lstSelSectors.Count == 0 || (p.PairSector ?? "").ToUpper()
                    .Split(new[] { "/" }, StringSplitOptions.RemoveEmptyEntries).Intersect(m_lstSelSectors).Any())
                .ToList();
            // Matched on the symbols, because CI.mdb leaves Pair empty.
            ILookup<Tuple<string, string>, PairTradeAnalyser.Support.CoIntegration> lkpCoIntegration =
                (m_colCoIntegration ?? new ObservableCollection<PairTradeAnalyser.Support.CoIntegration>())
                .ToLookup(c => Tuple.Create((c.SymbolOne ?? "").Trim(), (c.SymbolTwo ?? "").Trim()));
            // Numbering runs after filtering, so the visible rows are always 1, 2, 3 and so on,
            // with no gaps.
            int nSno = 1;
            foreach (EODPairsData objPair in lstPairs)
            {
                objPair.Sno = nSno++;
                // The lookup keys on the trimmed symbols in the same order, so a CI row listing
                // the pair the other way round does not match. With several matches the first one
                // is used, and with none the pair keeps its existing CI value.
                PairTradeAnalyser.Support.CoIntegration objCI = lkpCoIntegration[Tuple.Create((objPair.SymbolOne ?? "").Trim(), (objPair.SymbolTwo ?? "").Trim())].FirstOrDefault();
                if (objCI != null)
                    objPair.CI = objCI.pValue;
            }
            dgvPairData.ItemsSource = lstPairs;
        }

        /// <summary>
        /// Clears all three level buttons, then marks the button for the saved level; for example,
        /// level 2 maps to index 1 and btnL2. A level outside 1 to 3 leaves none marked.
        /// </summary>
        private void SetLevelButtonSelected(int nLevel)
        {
            ResetLevelButtons();
            Button[] arrLevelButtons = { btnL1, btnL2, btnL3 };
            if (nLevel >= 1 && nLevel <= 3)
                arrLevelButtons[nLevel - 1].Background = m_ButtonTop;
        }

        private void ResetLevelButtons()
        {
            btnL1.Background = m_Resetclr;
            btnL2.Background = m_Resetclr;
            btnL3.Background = m_Resetclr;
        }

        /// <summary>
        /// Makes the selected pair the active one: its lot sizes and cash-neutral lots, its daily
        /// history for the profit and loss, the closes on its signal dates, and the chart lists;
        /// then the charts are drawn.
        /// </summary>
        private void dgvPairData_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_objSelected = dgvPairData.SelectedItem as EODPairsData;
            if (m_objSelected == null)
                return;
            // Also published through Utility for other views that read the active EOD pair.
            m_strActiveSymbolOne = m_objSelected.SymbolOne.Trim();
            m_strActiveSymbolTwo = m_objSelected.SymbolTwo.Trim();
            Utility._SymbolOneEOD = m_strActiveSymbolOne;
            Utility._SymbolTwoEOD = m_strActiveSymbolTwo;
            try
            {
                DateTime dtEnd = DateTime.Today;
                DateTime dtStart = dtEnd.AddYears(-2);
                ObservableCollection<Symbol> colOne = m_TransactionController.GetSymbolData(m_strActiveSymbolOne, dtStart, dtEnd, Utility.m_strSession);
                ObservableCollection<Symbol> colTwo = m_TransactionController.GetSymbolData(m_strActiveSymbolTwo, dtStart, dtEnd, Utility.m_strSession);
                // If either history is missing, the method stops here, and the labels, closes and
                // m_lstSTD keep the previous pair's values.
                if (colOne == null || colTwo == null)
                    return;
                // The history is built with the saved period, so it matches the period the pairs
                // were found with.
                m_lstSTD = PairStatistics.GetPairHistory(colOne, colTwo, Properties.Settings.Default.StdDevPeriod);

                ObservableCollection<CFutures> colFutures = m_TransactionController.GetFuturesList(Utility.m_strSession) ?? new ObservableCollection<CFutures>();
                CFutures objFutureOne = colFutures.FirstOrDefault(f => f.Symbol.Trim() == m_strActiveSymbolOne);
                CFutures objFutureTwo = colFutures.FirstOrDefault(f => f.Symbol.Trim() == m_strActiveSymbolTwo);
                // A symbol not in the futures list gets lot size 0.
                int nLotSizeOne = objFutureOne == null ? 0 : objFutureOne.LotSize;
                int nLotSizeTwo = objFutureTwo == null ? 0 : objFutureTwo.LotSize;
                lblLotSizeOne.Content = nLotSizeOne;
                lblLotSizeTwo.Content = nLotSizeTwo;
                int[] arrLots = { 0, 0 };
                // Lots come from the last closes in the history; an empty history leaves both
                // quantities at 0.
                if (m_lstSTD.Count > 0)
                    arrLots = PairStatistics.GetCashNeutralLots(m_lstSTD.Last().LTPOne, nLotSizeOne, m_lstSTD.Last().LTPTwo, nLotSizeTwo);
                lblQtyOne.Content = arrLots[0];
                lblQtyTwo.Content = arrLots[1];

                // The signal dates are matched exactly by day in the history; a date not found
                // gives closes of 0, which ShowProfitLoss treats as no entry price.
                BackTestData objOnP = m_objSelected.Date_P.HasValue ? m_lstSTD.FirstOrDefault(d => d.TransactionDate == m_objSelected.Date_P.Value.Date) : null;
                BackTestData objOnS = m_objSelected.Date_S.HasValue ? m_lstSTD.FirstOrDefault(d => d.TransactionDate == m_objSelected.Date_S.Value.Date) : null;
                _dPSOne = objOnP == null ? 0 : objOnP.LTPOne;
                _dPSTwo = objOnP == null ? 0 : objOnP.LTPTwo;
                _dSSOne = objOnS == null ? 0 : objOnS.LTPOne;
                _dSSTwo = objOnS == null ? 0 : objOnS.LTPTwo;

                // The chart lists must be filled before SelectionChanged, which draws from them.
                PairStatistics.SetEODChartLists(m_lstSTD);
                viewModel.SelectionChanged();
            }
            catch (System.Net.WebException)
            {
                MessageBox.Show(Utility.NetworkErrorMessage(), "EOD", MessageBoxButton.OK);
            }
            catch (System.ServiceModel.FaultException)
            {
                MessageBox.Show(Utility.TimedOutErrorMessage(), "EOD", MessageBoxButton.OK);
            }
            catch (TimeoutException)
            {
                MessageBox.Show(Utility.TimedOutErrorMessage(), "EOD", MessageBoxButton.OK);
            }
        }

        /// <summary>
        /// Each choice of either chart combo redraws the panes of the selected pair.
        /// </summary>
        private void cboChart_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Without a selected pair there is nothing to redraw.
            if (m_objSelected != null)
                viewModel.SelectionChanged();
        }
        #endregion
    }
}
