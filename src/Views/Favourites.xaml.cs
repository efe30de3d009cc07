/*
 * Lets the user pick favourite futures and stores them through the service as one comma-separated
 * string of future ids. On load it fetches sectors, the stored list and all futures, sorts the
 * futures by name and ticks those whose id is in the list. The main grid shows a filtered view of
 * the same CFutures objects, chosen by search text or sector, and the favourites grid shows the
 * stored list. Ticks and row numbers written on one object therefore show in both grids. Save
 * writes every ticked future, a hyperlink removes one stored id, and both reload the stored list
 * afterward.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using PairTradeAnalyser.PTAService;
using PairTradeAnalyser.Library;

namespace PairTradeAnalyser.Views
{
    /// <summary>
    /// Interaction logic for Favourites.xaml
    /// </summary>
    public partial class Favourites : UserControl
    {
        /// <summary>
        /// Used for every service call below; each call returns its result directly on the UI
        /// thread, so the screen waits until the service answers or throws.
        /// </summary>
        Service1Client m_TransactionController = new Service1Client();

        // For bindingto main and favourites grid 
        private ObservableCollection<CFutures> m_Futures;
        /// <summary>
        /// Cleared and refilled in place by PopulateFavouritesGrid rather than replaced, and it
        /// holds the same objects as m_Futures.
        /// </summary>
        private ObservableCollection<CFutures> m_colAllFavourites = new ObservableCollection<CFutures>();

        /// <summary>
        /// Filled from the service on load, then given two leading sentinel entries by
        /// PopulateSectors.
        /// </summary>
        private ObservableCollection<CSectors> m_Sectors;

        // User's favourites list
        private CFavourites m_objFavourites;
        // The stored list the main grid's ticks already account for
        private CFavourites m_objTickedFavourites;

        // Save menu changes
        public Boolean m_IsDirty = false;

        // To save sectors id
        Int32 m_nSelectedSectorID = 0;
        public Favourites()
        {
            InitializeComponent();
        }
        #region database
        #region Saving Data

        /// <summary>
        /// SaveData builds the list from all of m_Futures, so ticks on futures filtered out of the
        /// main grid are saved too.
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            SaveData();            
        }
        #endregion
        #endregion
        #region Controls
        private void dgvAllFavourite_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Cleared first so the main grid falls back to sector filtering; clearing also raises
            // TextChanged, which refreshes the grid once already.
            txtFuture.Clear();
            
            if (dgvAllFavourite.SelectedItems.Count < 1)
                return;

            CFutures objFutures = (CFutures)dgvAllFavourite.SelectedItem;
            // Setting the combo raises SelectionChanged, which repopulates by sector. When that
            // sector is already selected no event fires, so the id is also stored directly below
            // before the final refresh.
            cboSectors.SelectedValue = objFutures.SectorId;

            m_nSelectedSectorID = objFutures.SectorId;
            
            lblResult.Visibility = Visibility.Hidden;            

            // Passing the id makes the refresh select that row; the row is found because the grid
            // now shows the favourite's own sector.
            PopulateMainGrid(objFutures.FutureId);
        }
        private void dgvFutureList_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            // Sets the public flag; it is reset after a successful save or removal, and on service
            // errors during load or save.
            m_IsDirty = true;
        }
        private void chkSelectAll_Checked(object sender, RoutedEventArgs e)
        {
            lblResult.Content = "";

            // Only the rows shown in the main grid are ticked, not all futures. While a refresh
            // has set DataContext to null nothing changes, which is why refreshes clear it before
            // setting IsChecked.
            if (dgvFutureList.DataContext != null)
            {
                foreach (CFutures objFutures in dgvFutureList.DataContext as ObservableCollection<CFutures>)
                {
                    objFutures.Favourites = true;
                }
            }
        }
        private void chkSelectAll_Unchecked(object sender, RoutedEventArgs e)
        {
            lblResult.Content = "";

            // Unticks only the shown rows, with the same null guard as the Checked handler.
            if (dgvFutureList.DataContext != null)
            {
                foreach (CFutures objFutures in dgvFutureList.DataContext as ObservableCollection<CFutures>)
                {
                    objFutures.Favourites = false;
                }
            }
        }
        private void txtFuture_LostFocus(object sender, RoutedEventArgs e)
        {
            // Typed text overrides the sector filter in PopulateMainGrid, so the combo is disabled
            // while any text is present.
            if (txtFuture.Text != "")
            {                
                cboSectors.IsEnabled = false;
            }
            else
            {                
                cboSectors.IsEnabled = true;
            }

            lblResult.Visibility = Visibility.Hidden;
            PopulateMainGrid(); 
        }
        private void txtFuture_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Refreshes on every keystroke, using the same enable rule as on losing focus.
            if (txtFuture.Text != "")
            {
                cboSectors.IsEnabled = false;
            }
            else
            {
                cboSectors.IsEnabled = true;
            }

            lblResult.Visibility = Visibility.Hidden;
            PopulateMainGrid(); 
        }
        #endregion
        #region populate data
        private void FuturesScreen_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Sectors is bind to the combo box
                m_Sectors = m_TransactionController.GetAllSectors(Utility.m_strSession);
                // Stopping here happens before futures load, which leaves m_Futures null; both
                // grids then stay empty and SaveData does nothing.
                if (m_Sectors == null || (m_Sectors.Count() < 1))
                {
                    MessageBox.Show("Sectors are not available", "Sectors", MessageBoxButton.OK);
                    return;
                }

                // For displaying Favourites grid with back colour ''
                m_objFavourites = m_TransactionController.GetFavourites(Properties.Settings.Default.user, Utility.m_strSession);
                // A null result means no list is stored for the configured user.
                if (m_objFavourites == null)
                {
                    m_objFavourites = m_TransactionController.GetFavourites("User", Utility.m_strSession);// default favourites
                }
                
                // change to string array
                string[] arrFavourites = m_objFavourites.Favourites.Split(',');
                

                // Futures is bind to the main grid
                ObservableCollection<CFutures> colFutures = m_TransactionController.GetFuturesList(Utility.m_strSession);
                // With no futures returned, m_Futures stays null and the grids stay empty.
                if (colFutures != null && colFutures.Count > 0)
                {
                    // Name order set here is the order of both grids and of the id string that
                    // SaveData builds.
                    var sortedFutures = from s in colFutures
                                        orderby s.FutureName
                                        select s;

                    m_Futures = new ObservableCollection<CFutures>(sortedFutures);

                    foreach (CFutures objFutures in m_Futures)
                    {
                        Int32 nFutureId = objFutures.FutureId;

                        // Ids are matched as exact strings: with a stored list "3,13", future 3 is
                        // ticked but future 1 is not.
                        if (arrFavourites.Contains(nFutureId.ToString()))
                        {
                            // Change the font and background colour
                            objFutures.Favourites = true;
                        }

                    }
                }

                // PopulateSectors selects the "--Select--" entry, which raises SelectionChanged
                // and leaves the main grid empty until a sector or a search is chosen.
                PopulateSectors();
                PopulateFavouritesGrid();
            }
            catch (System.Net.WebException)
            {
                // Only these three exception kinds are caught; any other failure propagates out of
                // the handler.
                MessageBox.Show(Utility.NetworkErrorMessage(), "Favourites", MessageBoxButton.OK);
                m_IsDirty = false;
            }
            catch (System.ServiceModel.FaultException)
            {
                MessageBox.Show(Utility.TimedOutErrorMessage(), "Favourites", MessageBoxButton.OK);
                m_IsDirty = false;
            }
            catch (System.TimeoutException)
            {
                MessageBox.Show(Utility.TimedOutErrorMessage(), "Favourites", MessageBoxButton.OK);
                m_IsDirty = false;
            }
        }
        #endregion

        #region populate Sectors Combo box
        private void cboSectors_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // DataContext is cleared before Select All is unticked, so its Unchecked handler finds
            // no rows and leaves every future's tick as it was.
            dgvFutureList.DataContext = null;

            lblResult.Visibility = Visibility.Hidden;

            chkSelectAll.Visibility = Visibility.Hidden;
            chkSelectAll.IsChecked = false;

            // A null SelectedValue converts to 0.
            m_nSelectedSectorID = Convert.ToInt32(cboSectors.SelectedValue);

            // Index 0 is the "--Select--" entry added by PopulateSectors; for it the grid stays
            // empty.
            if (cboSectors.SelectedIndex == 0)
                return;

            PopulateMainGrid();
        }
        #endregion

        #region Save Data
        public void SaveData()
        {
            // Returns without saving when loading stopped before any futures were fetched.
            if (m_Futures == null)
                return;                

            try
            {
                String strFavourites = String.Empty;

                // Every future in m_Futures counts, not just the rows shown. With futures 3 and 12
                // ticked, the loop yields "3,12," and the trim below gives "3,12".
                foreach (CFutures objFutures in m_Futures)
                {
                    if (objFutures.Favourites)
                    {
                        // form favourites string
                        strFavourites = strFavourites + objFutures.FutureId;
                        strFavourites = strFavourites + ",";
                    }
                }

                // To remove last , 
                if (strFavourites.Length > 1)
                    strFavourites = strFavourites.Remove(strFavourites.Length - 1);


                CFavourites objFavourites = new CFavourites();

                objFavourites.User = Properties.Settings.Default.user;
                objFavourites.Favourites = strFavourites;
                objFavourites.FirstInserted = DateTime.Now;
                objFavourites.LastUpdated = DateTime.Now;

                // SaveFavourites takes whether the user is new, so whether the user exists is
                // passed negated.
                Boolean bIsUserExisted = m_TransactionController.IsUserExisted(Properties.Settings.Default.user, Utility.m_strSession);

                // An empty list asks for confirmation first; Cancel returns before any save or
                // reload.
                if (objFavourites == null || objFavourites.Favourites == "")
                {
                    MessageBoxResult result = MessageBox.Show("You are about to clear your Favourites List?", "Favourites", MessageBoxButton.OKCancel);

                    if (result == MessageBoxResult.Cancel)
                        return;
                }                

                // A false return skips the success steps but still reaches the reload below.
                if (m_TransactionController.SaveFavourites(objFavourites, Utility.m_strSession, !bIsUserExisted))
                {
                    m_IsDirty = false;
                    MessageBox.Show("Saved Successfully", "Favourites", MessageBoxButton.OK);
                    
                    // To update Price monitor
                    Properties.Settings.Default.FavouritesChanged = true;
                    // Save persists the flag in the user settings.
                    Properties.Settings.Default.Save();


                }

                // Reloads from the service so the favourites grid shows what was stored, whether
                // the save succeeded or not; the main grid's ticks stay as the user left them.
                m_objFavourites = m_objTickedFavourites = m_TransactionController.GetFavourites(Properties.Settings.Default.user, Utility.m_strSession);
                PopulateFavouritesGrid();
            }
            catch (System.Net.WebException)
            {
                MessageBox.Show(Utility.NetworkErrorMessage(), "Favourites", MessageBoxButton.OK);
                m_IsDirty = false;
            }
            catch (System.ServiceModel.FaultException)
            {
                MessageBox.Show(Utility.TimedOutErrorMessage(), "Favourites", MessageBoxButton.OK);
                m_IsDirty = false;
            }
            catch (System.TimeoutException)
            {
                MessageBox.Show(Utility.TimedOutErrorMessage(), "Favourites", MessageBoxButton.OK);
                m_IsDirty = false;
            }
        }
        #endregion

        #region Populate data        
        #region Populate Favourites Grid
        private void PopulateFavouritesGrid()
        {
            dgvAllFavourite.DataContext = null;
            m_colAllFavourites.Clear();

            // The grid stays empty when loading stopped early or no stored list object exists.
            if (m_objFavourites == null || m_Futures == null)
                return;

            if (String.IsNullOrWhiteSpace(m_objFavourites.Favourites))
            {
                // only new user will fire this
                lblFavCount.Content = "Favourites List (" + m_colAllFavourites.Count + " )";
                return;
            }

            string[] arrFavourites = m_objFavourites.Favourites.Split(',');

            // Rows appear in m_Futures name order, not in the stored id order.
            foreach (CFutures objFutures in m_Futures)
            {
                Int32 nFutureId = objFutures.FutureId;
                
                objFutures.SectorName = "X";

                if (arrFavourites.Contains(nFutureId.ToString()))
                {                    
                    m_colAllFavourites.Add(objFutures); // The object is added by reference
                    
                }
            }
            dgvAllFavourite.DataContext = m_colAllFavourites;

            // The count covers only ids that match a loaded future, so a stored id with no such
            // future is not counted.
            lblFavCount.Content = "Favourites List (" + m_colAllFavourites.Count + " )";
        }
        #endregion
        #region Populate Sectors Combo
        private void PopulateSectors()
        {
            if (m_Sectors == null)
                return;

            // Sentinel ids: 0 means nothing is chosen and -1 means every future.
            // cboSectors_SelectionChanged and PopulateMainGrid check these values.
            CSectors objSelectSector = new CSectors()
            {
                SectorId = 0,
                SectorName = "--Select--"
            };
            CSectors objAllSymbols = new CSectors()
            {
                SectorId = -1,
                SectorName = "All Symbols"
            };
            m_Sectors.Insert(0, objSelectSector);
            m_Sectors.Insert(1, objAllSymbols);
            cboSectors.ItemsSource = m_Sectors;
            cboSectors.DisplayMemberPath = "SectorName";
            cboSectors.SelectedValuePath = "SectorId";
            // Selecting index 0 raises SelectionChanged, which clears the main grid.
            if (cboSectors.HasItems)
                cboSectors.SelectedIndex = 0;
        }
        #endregion
        #region Populate Main Grid
        /// <summary>
        /// nFavourite is a future id to select after the refresh; the default 0 selects nothing.
        /// </summary>
        private void PopulateMainGrid(Int32 nFavourite = 0)
        {
            // Cleared first so that the Select All handlers, which fire when IsChecked is set
            // below, touch no rows.
            dgvFutureList.DataContext = null;

            List<CFutures> sortedFutures = new List<CFutures>();

            // With no futures loaded nothing is rebound, and the grid stays empty.
            if (m_Futures != null)
            {
                string[] arrFavourites = m_objFavourites.Favourites.Split(',');

                foreach (CFutures objFutures in m_Futures)
                {
                    Int32 nFutureId = objFutures.FutureId;

                    // Ticks are taken from the stored list only once; after that they hold the
                    // user's unsaved changes, which a search or sector change keeps.
                    if (m_objTickedFavourites != m_objFavourites && arrFavourites.Contains(nFutureId.ToString()))
                    {
                        // Change the font and background colour
                        objFutures.Favourites = true;
                    }

                }
                m_objTickedFavourites = m_objFavourites;
                // Search text takes priority. "*" lists every future; other text keeps futures
                // whose symbol contains it, ignoring case, so "es" matches "ES" and "MES".
                if (txtFuture.Text == "*")
                {
                    sortedFutures = m_Futures.ToList();
                }
                else if (txtFuture.Text != "")
                {
                    sortedFutures = m_Futures.Where(f => f.Symbol.ToUpper().Contains(txtFuture.Text.ToUpper())).ToList();
                }
                // Only with empty text does the sector apply: -1 lists all futures, and any other
                // id lists futures with that SectorId, so 0 lists those whose SectorId is 0.
                if (txtFuture.Text == "")
                {

                    if (m_nSelectedSectorID == -1)// all symbols = -1
                    {
                        
                        sortedFutures = m_Futures.ToList();
                    }
                    else
                    {              
                        sortedFutures = m_Futures.Where(f => f.SectorId == m_nSelectedSectorID).ToList();
                    }
                }
                ObservableCollection<CFutures> colFutures = new ObservableCollection<CFutures>(sortedFutures);

                // SNo is written onto the shared objects, so row numbers follow the current filter
                // and run from 1 to the shown count.
                Int32 sno = 1;
                chkSelectAll.IsChecked = true;
                foreach (CFutures objFutures in colFutures)
                {
                    objFutures.SNo = sno++;

                    // To make chkSelectAll: it stays ticked only when every shown row is ticked
                    if (!objFutures.Favourites)
                        chkSelectAll.IsChecked = false;
                }
                // Bound only after IsChecked has its final value, so setting it above changed no
                // tick.
                dgvFutureList.DataContext = colFutures;

                // For Select All / UnSelect All
                if (dgvFutureList.DataContext != null && (colFutures.Count != 0))
                    chkSelectAll.Visibility = Visibility.Visible;
                else
                    chkSelectAll.Visibility = Visibility.Hidden;
                
                // Select the seleted element
                if (nFavourite > 0)
                {
                    // Selects the first shown row with the given id; if the filter hides it,
                    // nothing is selected.
                    foreach (CFutures objFutures in colFutures)
                    {
                        if (objFutures.FutureId == nFavourite)
                        {                            
                            dgvFutureList.SelectedItem = objFutures;
                            break;
                        }
                    }
                    
                }
            }
        }
        #endregion
        #endregion
        #region Hyper Link
        private void DG_Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The clicked id is removed from the stored list, not from the current ticks, so
                // other unsaved tick changes are not written by this save.
                string[] arrFavourites = m_objFavourites.Favourites.Split(',');

                // The row whose link was clicked; a link click does not select its row.
                CFutures objFutures = (CFutures)((FrameworkElement)sender).DataContext;

                List<string> lstIds = arrFavourites.ToList();

                // Removes the first matching id: from "3,13,7", removing future 13 gives "3,7".
                lstIds.Remove(objFutures.FutureId.ToString());

                String strFavourites = String.Empty;

                foreach (String strId in lstIds)
                {
                    // form favourites string
                    strFavourites = strFavourites + strId;
                    strFavourites = strFavourites + ",";
                }

                // To remove last , and build favourites string
                if (strFavourites.Length > 1)
                    strFavourites = strFavourites.Remove(strFavourites.Length - 1);

                CFavourites objFavourites = new CFavourites();

                objFavourites.User = Properties.Settings.Default.user;
                objFavourites.Favourites = strFavourites;
                objFavourites.FirstInserted = DateTime.Now;
                objFavourites.LastUpdated = DateTime.Now;

                Boolean bIsUserExisted = m_TransactionController.IsUserExisted(Properties.Settings.Default.user, Utility.m_strSession);

                // Removing the last stored id leaves an empty string, which asks for confirmation
                // first.
                if (objFavourites == null || objFavourites.Favourites == "")
                {
                    MessageBoxResult result = MessageBox.Show("You are about to clear your Favourites List?", "Favourites", MessageBoxButton.OKCancel);

                    if (result == MessageBoxResult.Cancel)
                        return;
                }

                // The user-exists flag is passed negated, as in SaveData.
                if (m_TransactionController.SaveFavourites(objFavourites, Utility.m_strSession, !bIsUserExisted))
                {
                    m_IsDirty = false;
                    // Unticked on the shared row too, so the next Save does not write it back.
                    objFutures.Favourites = false;
                    MessageBox.Show("Removed Successfully", "Favourites", MessageBoxButton.OK);
                                
                    Properties.Settings.Default.FavouritesChanged = true;
                    Properties.Settings.Default.Save();


                }
                // Reloaded whether or not the save succeeded, so the favourites grid matches what
                // is stored.
                m_objFavourites = m_objTickedFavourites = m_TransactionController.GetFavourites(Properties.Settings.Default.user, Utility.m_strSession);
                PopulateFavouritesGrid();
            }
            catch (System.Net.WebException)
            {
                MessageBox.Show(Utility.NetworkErrorMessage(), "Favourites", MessageBoxButton.OK);
            }
            catch (System.ServiceModel.FaultException)
            {
                MessageBox.Show(Utility.TimedOutErrorMessage(), "Favourites", MessageBoxButton.OK);
            }
            catch (System.TimeoutException)
            {
                MessageBox.Show(Utility.TimedOutErrorMessage(), "Favourites", MessageBoxButton.OK);
            }
        }
        #endregion

    }
}
