/*
 * Shows a day-by-day profit and loss log for one pair trade in a grid. SetVTData must supply the
 * trade before the Loaded handler runs. That handler splits the pair name into the two leg
 * symbols, fetches the logged rows for them from the service and calls LoadVTD. For a trade opened
 * today, ShowLogForToday builds a single row from live prices. Otherwise a progress-dialog worker
 * walks each day from the trade date to today, pricing past days from the logged rows and today
 * from live prices, and dataGrid1 is then rebound to a fresh collection.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using PairTradeAnalyser.Library;
using PairTradeAnalyser.Support;
using PairTradeAnalyser.PTAService;
using System.ComponentModel;



namespace PairTradeAnalyser
{
    /// <summary>
    /// User control to display a log of trade data  held YTD.
    /// </summary>
    public partial class VTLogData : UserControl
    {
        #region members

        /// <summary>
        /// Service client used to fetch trade data and latest prices.
        /// </summary>
        private Service1Client m_TransactionController = new Service1Client() ;

        /// <summary>
        /// Collection of VirtualDatas for Log
        /// </summary>
        private ObservableCollection<VirtualData> m_lstVTD;

        /// <summary>
        /// Collection of VirtualDatas for Datagrid
        /// </summary>
        private ObservableCollection<Models.VirtualData> m_vtdData = new ObservableCollection<Models.VirtualData>() ; 
        
        /// <summary>
        /// VirtualData variable to store selected trade data
        /// </summary>
        private VirtualData m_objVT = new VirtualData();


        //Strings to store the active symbol of each stock in the pair.
        public string m_strActiveSymbolOne = string.Empty; 
        /// <summary>
        /// Both leg symbols are set by the Loaded handler from the pair name. They are then used
        /// for the service lookups and for each row's symbol columns.
        /// </summary>
        public string m_strActiveSymbolTwo = string.Empty;

        #endregion members

        #region constructor

        /// <summary>
        /// Default constructor
        /// </summary>
        public VTLogData()
        {
            // Only builds the XAML controls; no data is loaded until SetVTData has run and the
            // Loaded event fires.
            InitializeComponent();
        }

        #endregion constructor


        #region public methods

        /// <summary>
        /// Method to assign the passed object to the module's repository object
        /// </summary>
        /// <param name="objVT">VirtualData object to assign</param>
        public void SetVTData(VirtualData objVT)
        {
            // Must run before the control is loaded, since the Loaded handler reads PairItem,
            // TradeDate and the entry values from this object.
            m_objVT = objVT;
        }

        #endregion public methods

        #region events
        /// <summary>
        /// Event to load the VirtualMoney Trade data log.
        /// </summary>
        private void VTLogScreen_Loaded(object sender, RoutedEventArgs e)
        {
            
            // Either Split below replaces this four-element array, so its size does not limit how
            // many parts the pair name may have.
            string[] arrSymbol = new string[4];
            //Fetch log of data.
            if (m_objVT.PairItem.Where(f => f == '-').Count() > 1)
            {
                // Both branches split on every hyphen and give the same parts. A name with no
                // hyphen gives one part, which none of the cases below match, so the symbols keep
                // their previous values.
                arrSymbol = m_objVT.PairItem.Split(new string[] { "-" }, StringSplitOptions.None);
            }
            else
            {
                arrSymbol = m_objVT.PairItem.Split('-');
            }

            // Some symbols contain a hyphen themselves, and the BAJAJ and MCDOWELL markers show
            // which part begins such a symbol so that the hyphen is put back. For example, with
            // three parts and the marker in the first part, "BAJAJ-X-Y" gives leg one "BAJAJ-X"
            // and leg two "Y".
            if (arrSymbol.Length == 3 && (arrSymbol[0].Contains("BAJAJ") || arrSymbol[0].Contains("MCDOWELL")))
            {
                m_strActiveSymbolOne = arrSymbol[0].Trim() + "-" + arrSymbol[1].Trim();
                m_strActiveSymbolTwo = arrSymbol[2].Trim();                   
            }
            else if (arrSymbol.Length == 3 && (arrSymbol[1].Contains("BAJAJ") || arrSymbol[1].Contains("MCDOWELL")))
            {
                // With the marker in the middle part, "Y-BAJAJ-X" gives leg one "Y" and leg two
                // "BAJAJ-X". Three parts with no marker in the first or second part leave both
                // symbols unchanged.
                m_strActiveSymbolOne = arrSymbol[0].Trim();
                m_strActiveSymbolTwo = arrSymbol[1].Trim() + "-" + arrSymbol[2].Trim();
            }

            // Four parts are read as two hyphenated symbols of two parts each. Both branches give
            // the same result, so a marker in either the first or the third part is enough; four
            // parts without one leave the symbols unchanged.
            if (arrSymbol.Length == 4 && (arrSymbol[0].Contains("BAJAJ") || arrSymbol[0].Contains("MCDOWELL")))
            {
                m_strActiveSymbolOne = arrSymbol[0].Trim() + "-" + arrSymbol[1].Trim();
                m_strActiveSymbolTwo = arrSymbol[2].Trim() + "-" + arrSymbol[3].Trim();
            }
            else if (arrSymbol.Length == 4 && (arrSymbol[2].Contains("BAJAJ") || arrSymbol[2].Contains("MCDOWELL")))
            {
                m_strActiveSymbolOne = arrSymbol[0].Trim() + "-" + arrSymbol[1].Trim();
                m_strActiveSymbolTwo = arrSymbol[2].Trim() + "-" + arrSymbol[3].Trim();
            }
            else if (arrSymbol.Length == 2)
            {
                // A plain two-part name such as "A-B" maps straight to the two legs.
                m_strActiveSymbolOne = arrSymbol[0].Trim();
                m_strActiveSymbolTwo = arrSymbol[1].Trim();  
            }

            // The service call uses the date part of the trade date and the shared session string.
            // Its result is kept in m_lstVTD, which LoadVTD reads next.
            m_lstVTD = m_TransactionController.GetVTDataForLog(m_strActiveSymbolOne, m_strActiveSymbolTwo,m_objVT.TradeDate.Date,Utility.m_strSession);
            LoadVTD() ;  
        }
        #endregion events


        #region methods

        
        /// <summary>
        /// Requires m_lstVTD to be set, since its Count is read before any other step. A trade
        /// opened today goes to ShowLogForToday. Otherwise rows are built inside the worker action,
        /// one per calendar day from the trade date up to today, and the grid is then bound to
        /// them.
        /// </summary>
        public void LoadVTD()
        {
            int nCount = 0;
            // Serial numbers advance only for rows added to the grid, including weekend rows;
            // skipped days take no number.
            int nSNo = 1 ; 
            int nRows = m_lstVTD.Count;
            bool bIsCancelled = false;

            ObservableCollection<Models.VirtualData> vtdDataSource = new ObservableCollection<Models.VirtualData>();
            ObservableCollection<string> vtdActiveSym = new ObservableCollection<string>() ; 
            

            // Only the date parts are compared, so a trade with any timestamp on today's date
            // takes the single live-price row.
            if(m_objVT.TradeDate.Date == DateTime.Now.Date)
            {
                ShowLogForToday() ;
                return;
            }
            Action<BackgroundWorker, DoWorkEventArgs> moveProgress = (BackgroundWorker bw, DoWorkEventArgs we) =>
            {
                // When the dialog reports cancellation, the action returns before building any
                // row.
                if (ProgressDialog.ReportWithCancellationCheck(bw, we, "Fetching data"))
                {
                    bIsCancelled = true;
                    return;
                }
                

                bIsCancelled = false;

                // Counts whole days from the trade date to today. A trade three days back gives 3,
                // so the loop starts with day offsets 0 to 3.
                TimeSpan nSpan = DateTime.Now.Date - m_objVT.TradeDate.Date;
                int nSpanCount = nSpan.Days;

                //This loop is to get the symbols with respect to Trade date and display in the table.
                for (nCount = 0; nCount <= nSpanCount; nCount++)
                {
                    // ToArray runs the filter at once, so the captured nCount is the current
                    // offset. Rows match on the date part only.
                    PTAService.VirtualData[] arrVirtual = m_lstVTD.Where(r => r.TradeDate.Date == m_objVT.TradeDate.Date.AddDays(nCount)).ToArray();
                    if (arrVirtual.Count() < 2)
                    {
                        // Days without a row for each leg, other than today, are skipped. The span
                        // grows by one each time, but the loop never passes today, whose branch
                        // ends it.
                        if (m_objVT.TradeDate.AddDays(nCount).Date != DateTime.Now.Date)
                        {
                            nSpanCount += 1;
                            continue;
                        }
                    }

                    // Each row copies the entry side of the trade from m_objVT; only the date, the
                    // leg prices and the profit change from row to row.
                    Models.VirtualData objVTD = new Models.VirtualData();

                    double nSymABlc = 0;
                    double nSymbA = 0;
                    double nSymbB = 0;
                    double nSymBBlc = 0;
                    double nLTPOne = 0;
                    double nLTPTwo = 0;

                    
                    objVTD.SNo = nSNo++;
                    objVTD.SymbolOne = m_strActiveSymbolOne;
                    objVTD.SymbolTwo = m_strActiveSymbolTwo;
                    // The legs are always taken in opposite directions: a true Recommendation buys
                    // leg one and sells leg two, and false does the reverse.
                    objVTD.RecOne = m_objVT.Recommendation ? "Buy" : "Sell";
                    objVTD.RecTwo = m_objVT.Recommendation ? "Sell" : "Buy";
                    // Formatting the date part keeps the displayed time at 00:00.
                    objVTD.TradeDateDisplay = m_objVT.TradeDate.AddDays(nCount).Date.ToString("dd-MMM-yyyy HH:mm");
                    objVTD.TradePriceOne = m_objVT.TradePriceOne;
                    objVTD.TradePriceTwo = m_objVT.TradePriceTwo;
                    objVTD.LotSizeOne = m_objVT.LotSizeOne;
                    objVTD.LotSizeTwo = m_objVT.LotSizeTwo;
                    objVTD.QuantityOne = m_objVT.QuantityOne;
                    objVTD.QuantityTwo = m_objVT.QuantityTwo;
                    // Investment is 15 percent of the combined value of both legs. For example,
                    // leg one at 100 with lot 50 and quantity 2 is 10000, and leg two at 200 with
                    // lot 25 and quantity 1 is 5000. Then 15000 * 15 / 100 displays as 2250.00.
                    objVTD.InvestmentDisplay = string.Format("{0:0.00}", (((objVTD.TradePriceOne * objVTD.LotSizeOne * objVTD.QuantityOne) +
                        (objVTD.TradePriceTwo * objVTD.LotSizeTwo * objVTD.QuantityTwo)) * 15.0) / 100.0);

                    objVTD.EntryRatio = m_objVT.EntryRatio ;
                    objVTD.EntrySpread = m_objVT.EntrySpread ;

                    // Weekend rows before today show zero prices and zero profit, and the log
                    // goes on with the next day. Today, even on a weekend, takes the live-price
                    // branch below, whose return ends the loop.
                    if ((m_objVT.TradeDate.AddDays(nCount).Date.DayOfWeek == DayOfWeek.Saturday || m_objVT.TradeDate.AddDays(nCount).Date.DayOfWeek == DayOfWeek.Sunday)
                        && m_objVT.TradeDate.AddDays(nCount).Date != DateTime.Now.Date)
                    {
                        // Weekend rows set the numeric ProfitLoss, while priced rows set
                        // ProfitLossDisplay instead.
                        objVTD.LTPOne = 0;
                        objVTD.LTPTwo = 0;
                        objVTD.ProfitLoss = 0;
                        vtdDataSource.Add(objVTD);
                        continue;
                    }

                    

                    
                    if (m_objVT.TradeDate.AddDays(nCount).Date == System.DateTime.Now.Date)
                    {
                        // The live price is read from element 1 of the service's list and
                        // converted to double. A null or empty list counts as a price of 0, which
                        // still enters the profit below.
                        vtdActiveSym = m_TransactionController.GetLatestLTPForSymbol(objVTD.SymbolOne, Utility.m_strSession);
                        if (vtdActiveSym != null && vtdActiveSym.Count > 0)
                        {
                            nLTPOne = Convert.ToDouble(vtdActiveSym[1]);
                        }
                        else
                        {
                            nLTPOne = 0;
                        }

                        vtdActiveSym = m_TransactionController.GetLatestLTPForSymbol(objVTD.SymbolTwo, Utility.m_strSession);
                        if (vtdActiveSym != null && vtdActiveSym.Count > 0)
                        {
                            nLTPTwo = Convert.ToDouble(vtdActiveSym[1]);
                        }
                        else
                        {
                            nLTPTwo = 0;
                        }

                        objVTD.LTPOne = nLTPOne;
                        objVTD.LTPTwo = nLTPTwo;
                        
                        // A bought leg gains when the price rises above its entry price, and a
                        // sold leg gains when the price falls below it.
                        if (objVTD.RecOne == "Buy")
                        {
                            nSymbA = (objVTD.LTPOne - m_objVT.TradePriceOne);
                        }
                        else
                        {
                            nSymbA = (m_objVT.TradePriceOne - objVTD.LTPOne);
                        }

                        if (objVTD.RecTwo == "Buy")
                        {
                            nSymbB = objVTD.LTPTwo - m_objVT.TradePriceTwo;
                        }
                        else
                        {
                            nSymbB = m_objVT.TradePriceTwo - objVTD.LTPTwo;
                        }

                        // Each leg's per-unit move is scaled by lot size and quantity, and the two
                        // results are summed. For example, leg one bought at 100 and now at 105
                        // with lot 50 and quantity 2 gives 500. Leg two sold at 200 and now at 202
                        // with lot 25 and quantity 1 gives -50. The row shows 450.00.
                        nSymABlc = nSymbA * objVTD.LotSizeOne * objVTD.QuantityOne;

                        nSymBBlc = nSymbB * objVTD.LotSizeTwo * objVTD.QuantityTwo;
                        objVTD.ProfitLossDisplay = string.Format("{0:0.00}", (nSymABlc + nSymBBlc));
                        vtdDataSource.Add(objVTD);
                        // Returning here ends the whole action, so today's row is always the last
                        // one added.
                        return;
                    }
                    else
                    {
                        // For past days the first matching row is taken as leg one and the second
                        // as leg two; days with fewer than two rows were skipped above.
                        objVTD.LTPOne = arrVirtual[0].TradePriceOne;
                        // Each logged row's TradePriceOne serves as that leg's price for the day,
                        // both for display and for the profit below.
                        objVTD.LTPTwo = arrVirtual[1].TradePriceOne;

                        if (objVTD.RecOne == "Buy")
                        {
                            nSymbA = (arrVirtual[0].TradePriceOne - m_objVT.TradePriceOne);
                        }
                        else
                        {
                            nSymbA = (m_objVT.TradePriceOne - arrVirtual[0].TradePriceOne);
                        }

                        if (objVTD.RecTwo == "Buy")
                        {
                            nSymbB = arrVirtual[1].TradePriceOne - m_objVT.TradePriceTwo;
                        }
                        else
                        {
                            nSymbB = m_objVT.TradePriceTwo - arrVirtual[1].TradePriceOne;
                        }

                        nSymABlc = nSymbA * objVTD.LotSizeOne * objVTD.QuantityOne;

                        nSymBBlc = nSymbB * objVTD.LotSizeTwo * objVTD.QuantityTwo;
                        objVTD.ProfitLossDisplay = string.Format("{0:0.00}", (nSymABlc + nSymBBlc));
                        vtdDataSource.Add(objVTD);
                        continue;
                    }
                }
            };
            // The worker action runs through the progress dialog with a sub-label and a cancel
            // button. It shares vtdDataSource, the serial counter and the symbol list with this
            // method through the closure.
            ProgressDialog.Execute(null, "Loading Data", moveProgress, ProgressDialogSettings.WithSubLabelAndCancel);
            m_vtdData = vtdDataSource;
            // The DataContext is cleared and then set to the collection built by the worker
            // action, so the grid binds afresh to the new rows.
            dataGrid1.DataContext = null;
            dataGrid1.DataContext = vtdDataSource;
        }

        /// <summary>
        /// Builds the single row for a trade opened today, using the same fields, 15 percent
        /// investment and profit rule as the live-price branch of LoadVTD. Its own date check means
        /// it adds nothing for any other date.
        /// </summary>
        private void ShowLogForToday()
        {
            int nSno = 1 ;

            ObservableCollection<Models.VirtualData> objVTList = new ObservableCollection<Models.VirtualData>() ; 
            if (m_objVT.TradeDate.Date == System.DateTime.Now.Date)
            {
                Models.VirtualData objVTResult = new Models.VirtualData() ;
                double nSymABlc = 0;
                double nSymbA = 0;
                double nSymbB = 0;
                double nSymBBlc = 0;
                double nLTPOne = 0;
                double nLTPTwo = 0;
                ObservableCollection<string> vtdActiveSym = new ObservableCollection<string>() ;

                objVTResult.SNo = nSno++;
                objVTResult.SymbolOne = m_strActiveSymbolOne;
                objVTResult.SymbolTwo = m_strActiveSymbolTwo;
                objVTResult.RecOne = m_objVT.Recommendation ? "Buy" : "Sell";
                objVTResult.RecTwo = m_objVT.Recommendation ? "Sell" : "Buy";
                objVTResult.TradeDateDisplay = m_objVT.TradeDate.Date.ToString("dd-MMM-yyyy HH:mm");
                objVTResult.TradePriceOne = m_objVT.TradePriceOne;
                objVTResult.TradePriceTwo = m_objVT.TradePriceTwo;
                objVTResult.LotSizeOne = m_objVT.LotSizeOne;
                objVTResult.LotSizeTwo = m_objVT.LotSizeTwo;
                objVTResult.QuantityOne = m_objVT.QuantityOne;
                objVTResult.QuantityTwo = m_objVT.QuantityTwo;
                objVTResult.InvestmentDisplay = string.Format("{0:0.00}", (((objVTResult.TradePriceOne * objVTResult.LotSizeOne * objVTResult.QuantityOne) +
                    (objVTResult.TradePriceTwo * objVTResult.LotSizeTwo * objVTResult.QuantityTwo)) * 15.0) / 100.0);

                objVTResult.EntryRatio = m_objVT.EntryRatio;
                objVTResult.EntrySpread = m_objVT.EntrySpread;

                // As in LoadVTD, element 1 of each returned list is the price, and a null or empty
                // list gives 0.
                vtdActiveSym = m_TransactionController.GetLatestLTPForSymbol(objVTResult.SymbolOne, Utility.m_strSession);
                if (vtdActiveSym != null && vtdActiveSym.Count > 0)
                {
                    nLTPOne = Convert.ToDouble(vtdActiveSym[1]);
                }
                else
                {
                    nLTPOne = 0;
                }

                vtdActiveSym = m_TransactionController.GetLatestLTPForSymbol(objVTResult.SymbolTwo, Utility.m_strSession);
                if (vtdActiveSym != null && vtdActiveSym.Count > 0)
                {
                    nLTPTwo = Convert.ToDouble(vtdActiveSym[1]);
                }
                else
                {
                    nLTPTwo = 0;
                }

                objVTResult.LTPOne = nLTPOne;
                objVTResult.LTPTwo = nLTPTwo;

                if (objVTResult.RecOne == "Buy")
                {
                    nSymbA = (objVTResult.LTPOne - m_objVT.TradePriceOne);
                }
                else
                {
                    nSymbA = (m_objVT.TradePriceOne - objVTResult.LTPOne);
                }

                if (objVTResult.RecTwo == "Buy")
                {
                    nSymbB = objVTResult.LTPTwo - m_objVT.TradePriceTwo;
                }
                else
                {
                    nSymbB = m_objVT.TradePriceTwo - objVTResult.LTPTwo;
                }

                nSymABlc = nSymbA * objVTResult.LotSizeOne * objVTResult.QuantityOne;

                nSymBBlc = nSymbB * objVTResult.LotSizeTwo * objVTResult.QuantityTwo;
                objVTResult.ProfitLossDisplay = string.Format("{0:0.00}", (nSymABlc + nSymBBlc));
                objVTList.Add(objVTResult);

                // The grid is bound only inside the date check, so a trade from another day leaves
                // the grid as it was.
                dataGrid1.DataContext = null;
                dataGrid1.DataContext = objVTList;
            }

        }

        /// <summary>
        /// Restores the main window's opacity to 1 and closes the window hosting this control.
        /// GetWindow returns null when the control is not in a window; in that case only the
        /// opacity changes.
        /// </summary>
        private void lblClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Application.Current.MainWindow.Opacity = 1;
            Window VTWindow = Window.GetWindow(this);
            if (VTWindow != null)
            {
                VTWindow.Close();
            }
        }

        #endregion methods
    }
}
