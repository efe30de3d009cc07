/*
 * Loads the signed-in user's pair, back-test and intraday analysis settings from the PTA service
 * into this options screen, and writes edits back to both the service and the local
 * Settings.Default cache. On Loaded, LoadSettings fills the controls and the cache first. The
 * combo loaders then rebuild their items, and the LoadAll*Controls methods reselect the cached
 * values. Edit handlers raise m_IsDirty plus a per-group applied flag. SaveData validates every
 * field, writes each value to the cache and the service record in one chained assignment, inserts
 * or updates on the server, publishes the applied flags and closes the host window. Web, fault and
 * timeout errors from the service are caught and shown as message boxes.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using PairTradeAnalyser.Library;
using PairTradeAnalyser.PTAService;
using PairTradeAnalyser.Properties;
using Microsoft.Win32;

namespace PairTradeAnalyser.Views
{
    using Settings = PairTradeAnalyser.Properties.Settings;

    /// <summary>
    /// Interaction logic for Options.xaml
    /// </summary>
    public partial class Options : UserControl
    {
        /// <summary>
        /// Public so code outside this control can tell whether the screen holds edits not yet
        /// written to the server; any edit handler sets it, and only a successful server save or a
        /// caught service error clears it.
        /// </summary>
        public bool m_IsDirty = false;
        /// <summary>
        /// Per-group markers for pairs, back-test and intraday edits; SaveInSettings_OptionsChanged
        /// copies them into Settings.Default after a save and then resets all three.
        /// </summary>
        private bool m_bIsOptionsApplied_Pairs = false;
        private bool m_bIsOptionsApplied_BT = false;
        private bool m_bIsOptionsApplied_ID = false;

        ObservableCollection<PTAService.Settings> m_Settings = new ObservableCollection<PTAService.Settings>();
        Login m_Logins = new Login();
        /// <summary>
        /// One service client is kept for the life of the control and used by both LoadSettings and
        /// SaveData; each call passes Utility.m_strSession.
        /// </summary>
        Service1Client m_TransactionController = new Service1Client();

        bool bIsData = true;
        DateTime dt = DateTime.Now;
        String url = String.Empty;

        String strFileName = String.Empty;

        public Options()
        {
            InitializeComponent();
        }

        private void SettingsScreen_Loaded(object sender, RoutedEventArgs e)
        {
            // Shifts the main window by half the size difference between it and this control, e.g.
            // a 1000-wide window hosting a 600-wide control moves right by (1000 - 600) / 2 = 200.
            Window window = Application.Current.MainWindow;
            window.Left = window.Left + (window.Width - this.ActualWidth) / 2;
            window.Top = window.Top + (window.Height - this.ActualHeight) / 2;
            try
            {
                Settings.Default.Save();
                // Order matters: LoadSettings sets combo selections and caches the values, then
                // each combo loader clears its items and forces index 0, so LoadAllControls,
                // LoadAllBTControls and LoadAllIDControls must run last to reselect the cached
                // values.
                LoadSettings();
                LoadOptionsCombo();
                LoadStdDevMean();

                LoadBTOptionsCombo();
                LoadStdDevMean_BT();

                LoadStdDevMean_ID();

                LoadAllControls();
                LoadAllBTControls();
                LoadAllIDControls();
            }
            catch (WebException)
            {
                // Each catch shows a message and clears m_IsDirty, so a screen that failed to load
                // is not treated as holding unsaved edits; controls keep whatever was filled
                // before the failure.
                MessageBox.Show(Utility.NetworkErrorMessage(), "Options", MessageBoxButton.OK);
                m_IsDirty = false;
                return;
            }
            catch (FaultException)
            {
                MessageBox.Show(Utility.TimedOutErrorMessage(), "Options", MessageBoxButton.OK);
                m_IsDirty = false;
                return;
            }
            catch (TimeoutException)
            {
                MessageBox.Show(Utility.TimedOutErrorMessage(), "Options", MessageBoxButton.OK);
                m_IsDirty = false;
                return;
            }
        }

        private void cboCalcOptions_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedItem can be null, for example while a loader clears the items, and the cast
            // below needs an item.
            if (cboCalcOptions.SelectedItem == null)
                return;

            ComboBoxPairs oComboItem = ((ComboBoxPairs)cboCalcOptions.SelectedItem);
            // Compares against the cached setting, not the previous selection, so reselecting the
            // stored value during load does not mark the screen dirty; choosing Price Spread (2)
            // while the cache holds 1 does.
            if (Settings.Default.RatioToCalculate != oComboItem.Value)
            {
                m_IsDirty = true;
                m_bIsOptionsApplied_Pairs = true;
            }
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            SaveData();
        }

        private void btnBTSave_Click(object sender, RoutedEventArgs e)
        {
            // Checks only the two back-test text boxes; the combo values and the commission text
            // are written without checks.
            if (!Utility.IsNumeric(txtBTCorrelation.Text) || !Utility.IsNumeric(txtBTStdDevPeriod.Text))
            {
                MessageBox.Show("BackTest Correlation and StdDevPeriod should be numeric", "Options", MessageBoxButton.OK);
                return;
            }
            // Writes the back-test values to the local cache only; the service is not called here.
            // Convert.ToInt32 turns a null SelectedValue into 0.
            Settings.Default.CorrelationForBT = Convert.ToInt32(txtBTCorrelation.Text);
            Settings.Default.StdDevPeriodForBT = Convert.ToInt32(txtBTStdDevPeriod.Text);
            Settings.Default.RatioToCalculateForBT = Convert.ToInt32(cboBTCalcOptions.SelectedValue);
            Settings.Default.StdDevLevelFromMeanForBT = Convert.ToInt32(cboBTStdDevMean.SelectedValue);
            Settings.Default.Commission = txtCommission.Text;
            Settings.Default.Save();
        }

        private void txtDays_KeyDown(object sender, KeyEventArgs e)
        {
            // Every key press counts as an edit, including keys that leave the text unchanged,
            // such as arrows or Tab.
            m_IsDirty = true;
            m_bIsOptionsApplied_Pairs = true;
        }

        private void chkZScore_Unchecked(object sender, RoutedEventArgs e)
        {
            m_IsDirty = true;
            m_bIsOptionsApplied_Pairs = true;
        }

        private void chkBTZScore_Unchecked(object sender, RoutedEventArgs e)
        {
            m_IsDirty = true;
            m_bIsOptionsApplied_BT = true;
        }

        private void txtBTDays_KeyDown(object sender, KeyEventArgs e)
        {
            // Sets only the general dirty flag; no group's applied flag changes here.
            m_IsDirty = true;
        }

        private void txtCorrelation_KeyDown(object sender, KeyEventArgs e)
        {
            m_IsDirty = true;
            m_bIsOptionsApplied_Pairs = true;
        }

        private void txtStdDevMean_KeyDown(object sender, KeyEventArgs e)
        {
            m_IsDirty = true;
            m_bIsOptionsApplied_Pairs = true;
        }

        private void cboStdDevMean_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cboStdDevMean.SelectedItem == null)
                return;

            ComboBoxPairs oComboItem = ((ComboBoxPairs)cboStdDevMean.SelectedItem);
            if (Settings.Default.StdDevLevelFromMean != oComboItem.Value)
            {
                m_IsDirty = true;
                m_bIsOptionsApplied_Pairs = true;
            }
        }

        private void txtBTCorrelation_KeyDown(object sender, KeyEventArgs e)
        {
            m_IsDirty = true;
            m_bIsOptionsApplied_BT = true;
        }

        private void cboBTCalcOptions_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cboBTCalcOptions.SelectedItem == null)
                return;

            ComboBoxPairs oComboItem = ((ComboBoxPairs)cboBTCalcOptions.SelectedItem);
            if (Settings.Default.RatioToCalculateForBT != oComboItem.Value)
            {
                m_IsDirty = true;
                m_bIsOptionsApplied_BT = true;
            }
        }

        private void cboBTStdDevMean_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cboBTStdDevMean.SelectedItem == null)
                return;

            ComboBoxPairs oComboItem = ((ComboBoxPairs)cboBTStdDevMean.SelectedItem);
            if (Settings.Default.StdDevLevelFromMeanForBT != oComboItem.Value)
            {
                m_IsDirty = true;
                m_bIsOptionsApplied_BT = true;
            }
        }

        private void txtBTStdDevMean_KeyDown(object sender, KeyEventArgs e)
        {
            m_IsDirty = true;
            m_bIsOptionsApplied_BT = true;
        }

        private void txtCommission_KeyDown(object sender, KeyEventArgs e)
        {
            m_IsDirty = true;
            m_bIsOptionsApplied_BT = true;
        }

        private void txtBTStdDevPeriod_KeyDown(object sender, KeyEventArgs e)
        {
            m_IsDirty = true;
            m_bIsOptionsApplied_BT = true;
        }

        private void txtIDStdDevPeriod_KeyDown(object sender, KeyEventArgs e)
        {
            m_IsDirty = true;
            m_bIsOptionsApplied_ID = true;
        }

        private void txtIDStdDevMean_KeyDown(object sender, KeyEventArgs e)
        {
            m_IsDirty = true;
            m_bIsOptionsApplied_ID = true;
        }

        private void cboIDStdDevMean_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cboIDStdDevMean.SelectedItem == null)
                return;

            ComboBoxPairs oComboItem = ((ComboBoxPairs)cboIDStdDevMean.SelectedItem);
            if (Settings.Default.StdDevLevelFromMeanForID != oComboItem.Value)
            {
                m_IsDirty = true;
                m_bIsOptionsApplied_ID = true;
            }
        }

        private void btnBhav_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Refills the pair controls from the cache that LoadSettings wrote, which restores the
        /// combo selections that the loaders reset to index 0.
        /// </summary>
        private void LoadAllControls()
        {
            txtCorrelation.Text = Settings.Default.Correlation.ToString();
            txtStdDevPeriod.Text = Settings.Default.StdDevPeriod.ToString();
            cboCalcOptions.SelectedValue = Settings.Default.RatioToCalculate;
            txtStopLoss.Text = Settings.Default.StopLoss.ToString();
            txtProfit.Text = Settings.Default.Profit.ToString();
            cboStdDevMean.SelectedValue = Settings.Default.StdDevLevelFromMean;
            rbRecommended.IsChecked = Settings.Default.IsRemocommended;
            rbCustom.IsChecked = Settings.Default.IsCustom;

            // Recommended mode edits the std-dev period through cmbStdDevPeriod, and custom mode
            // through txtStdDevPeriod; ValidateOptionControls and SaveData read whichever control
            // matches this choice.
            if (rbRecommended.IsChecked == true)
            {
                cmbStdDevPeriod.Visibility = Visibility.Visible;
                txtStdDevPeriod.Visibility = Visibility.Collapsed;
            }
            else
            {
                cmbStdDevPeriod.Visibility = Visibility.Collapsed;
                // In custom mode the hidden combo is also made editable and has its dropdown
                // closed.
                cmbStdDevPeriod.IsReadOnly = false;
                cmbStdDevPeriod.IsDropDownOpen = false;
                txtStdDevPeriod.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Refills the back-test controls from the cache. The two mode radio buttons are set again
        /// from the same cached values, so the visibility chosen in LoadAllControls still matches.
        /// </summary>
        private void LoadAllBTControls()
        {
            txtBTCorrelation.Text = Settings.Default.CorrelationForBT.ToString();
            txtBTStdDevPeriod.Text = Settings.Default.StdDevPeriodForBT.ToString();
            cboBTCalcOptions.SelectedValue = Settings.Default.RatioToCalculateForBT;
            txtCommission.Text = Settings.Default.Commission.ToString();
            txtStopLossInBT.Text = Settings.Default.StopLossInBT.ToString();
            txtCashAllotment.Text = Settings.Default.CashAllotmentInBT.ToString();
            rbCashAllotment.IsChecked = Settings.Default.IsCashAllotment;
            rbLotSize.IsChecked = Settings.Default.IsLotSize;
            rbRecommended.IsChecked = Settings.Default.IsRemocommended;
            rbCustom.IsChecked = Settings.Default.IsCustom;
        }

        private void LoadAllIDControls()
        {
            txtIDStdDevPeriod.Text = Settings.Default.StdDevPeriodForID.ToString();
            cboIDStdDevMean.SelectedValue = Settings.Default.StdDevLevelFromMeanForID;
        }

        private void LoadSettings()
        {
            string strUserName = Settings.Default.user.ToUpper();//get the username
            // Asks the service for this user's record. If there is none, or its StdDevPeriod is
            // below 1, it asks for record 0 as the default set.
            PTAService.Settings currentFiltersSettings = m_TransactionController.GetSettings(Settings.Default.userId, Utility.m_strSession);

            // For example, a user record with StdDevPeriod 0 is replaced by record 0, and the rest
            // of the method fills and caches that default set.
            if (currentFiltersSettings == null || (currentFiltersSettings.StdDevPeriod) < 1)//when no data present for the current user, get default values in settings
            {
                currentFiltersSettings = m_TransactionController.GetSettings(0, Utility.m_strSession);
            }

            // A null result even for record 0 is reported as an invalid session, and the method
            // returns before touching the cache, so Settings.Default keeps its earlier values.
            if (currentFiltersSettings == null)
            {
                MessageBox.Show("Invalid Session, Please re-login to PTA");
                return;
            }

            txtCorrelation.Text = currentFiltersSettings.Correlation.ToString();
            // The stored period goes into the combo's text in recommended mode and into the text
            // box otherwise, matching the control LoadAllControls will show.
            if (currentFiltersSettings.IsRecommended)
            {
                cmbStdDevPeriod.Text = currentFiltersSettings.StdDevPeriod.ToString();
            }
            else
            {
                txtStdDevPeriod.Text = currentFiltersSettings.StdDevPeriod.ToString();
            }
            cboCalcOptions.SelectedValue = currentFiltersSettings.RatiosToCalculate;
            txtStopLoss.Text = currentFiltersSettings.StopLoss.ToString();
            txtProfit.Text = currentFiltersSettings.Profit.ToString();
            chkProfit.IsChecked = currentFiltersSettings.ProfitAlert;
            // A disabled alert also disables its threshold box; chkProfit_Click and chkLoss_Click
            // toggle the same pairing later.
            if (currentFiltersSettings.ProfitAlert == false)
                txtProfit.IsEnabled = false;
            chkLoss.IsChecked = currentFiltersSettings.StopLossAlert;
            if (currentFiltersSettings.StopLossAlert == false)
                txtStopLoss.IsEnabled = false;
            cboStdDevMean.SelectedValue = currentFiltersSettings.StdDevFromMean;

            txtBTCorrelation.Text = currentFiltersSettings.BTCorrelation.ToString();
            txtBTStdDevPeriod.Text = currentFiltersSettings.BTStdDevPeriod.ToString();
            cboBTCalcOptions.SelectedValue = currentFiltersSettings.BTRatioToCalculate;
            rbRecommended.IsChecked = currentFiltersSettings.IsRecommended;
            rbCustom.IsChecked = currentFiltersSettings.IsRecommended;//IsCustom
            cboBTStdDevMean.SelectedValue = currentFiltersSettings.BTStdDevFromMean;
            txtCommission.Text = currentFiltersSettings.BTCommission.ToString();

            txtIDStdDevPeriod.Text = currentFiltersSettings.IDStdDevPeriod.ToString();
            cboIDStdDevMean.SelectedValue = currentFiltersSettings.IDStdDevFromMean;

            //Settings is in Setting cached. it will help to get business logic for glocal user. so need to caached it.
            Settings.Default.Correlation = currentFiltersSettings.Correlation;
            Settings.Default.StdDevPeriod = currentFiltersSettings.StdDevPeriod;
            Settings.Default.RatioToCalculate = currentFiltersSettings.RatiosToCalculate;
            Settings.Default.StdDevLevelFromMean = currentFiltersSettings.StdDevFromMean;
            Settings.Default.ZScore = currentFiltersSettings.ZScore;
            Settings.Default.StopLoss = currentFiltersSettings.StopLoss;
            Settings.Default.Profit = currentFiltersSettings.Profit;
            Settings.Default.ProfitAlert = currentFiltersSettings.ProfitAlert;
            Settings.Default.StopLossAlert = currentFiltersSettings.StopLossAlert;
            Settings.Default.IsRemocommended = currentFiltersSettings.IsRecommended;
            Settings.Default.IsCustom = currentFiltersSettings.IsCustom;
            // DataToAnalise is cached as 0 no matter what the service returned; SaveData also
            // sends 0 back.
            Settings.Default.DataToAnalise = 0;
            Settings.Default.CorrelationForBT = currentFiltersSettings.BTCorrelation;
            Settings.Default.StdDevPeriodForBT = currentFiltersSettings.BTStdDevPeriod;
            Settings.Default.RatioToCalculateForBT = currentFiltersSettings.BTRatioToCalculate;
            Settings.Default.StdDevLevelFromMeanForBT = currentFiltersSettings.BTStdDevFromMean;
            Settings.Default.Commission = currentFiltersSettings.BTCommission.ToString();
            Settings.Default.ZScoreForBT = currentFiltersSettings.BTZScore;
            Settings.Default.IsLotSize = currentFiltersSettings.IsLotSize;
            Settings.Default.IsCashAllotment = currentFiltersSettings.IsCashAllotment;
            Settings.Default.StopLossInBT = currentFiltersSettings.StopLossInBT;
            Settings.Default.CashAllotmentInBT = currentFiltersSettings.CashAllotment;
            Settings.Default.StdDevPeriodForID = currentFiltersSettings.IDStdDevPeriod;
            Settings.Default.StdDevLevelFromMeanForID = currentFiltersSettings.IDStdDevFromMean;
            // Persisting here lets LoadAllControls and the other refill methods read the service
            // values through Settings.Default.
            Settings.Default.Save();
        }

        //When there is no data in Sync Database, these options are used.
        private void LoadOptionsCombo()
        {
            // Value is the integer the service stores as RatiosToCalculate, and SelectedValuePath
            // makes SelectedValue match on it, e.g. a cached 2 selects Price Spread.
            cboCalcOptions.Items.Clear();
            cboCalcOptions.Items.Add(new ComboBoxPairs { Name = "Price Ratio", Value = 1 });
            cboCalcOptions.Items.Add(new ComboBoxPairs { Name = "Price Spread", Value = 2 });
            cboCalcOptions.DisplayMemberPath = "Name";
            cboCalcOptions.SelectedValuePath = "Value";
            cboCalcOptions.SelectedIndex = 0;
            // Forcing index 0 can fire SelectionChanged and set m_IsDirty when the cache holds a
            // different value, so the flag is cleared again here.
            m_IsDirty = false;
        }

        private void LoadBTOptionsCombo()
        {
            cboBTCalcOptions.Items.Clear();
            cboBTCalcOptions.Items.Add(new ComboBoxPairs { Name = "Price Ratio", Value = 1 });
            cboBTCalcOptions.Items.Add(new ComboBoxPairs { Name = "Price Spread", Value = 2 });
            cboBTCalcOptions.DisplayMemberPath = "Name";
            cboBTCalcOptions.SelectedValuePath = "Value";
            cboBTCalcOptions.SelectedIndex = 0;
            m_IsDirty = false;
        }

        private void LoadStdDevMean()
        {
            cboStdDevMean.Items.Clear();
            // The std-dev-from-mean levels offered are 1, 2 and 3; a cached value outside that set
            // matches no item when LoadAllControls assigns SelectedValue.
            cboStdDevMean.Items.Add(new ComboBoxPairs { Name = "1", Value = 1 });
            cboStdDevMean.Items.Add(new ComboBoxPairs { Name = "2", Value = 2 });
            cboStdDevMean.Items.Add(new ComboBoxPairs { Name = "3", Value = 3 });
            cboStdDevMean.DisplayMemberPath = "Name";
            cboStdDevMean.SelectedValuePath = "Value";
            cboStdDevMean.SelectedIndex = 0;
            m_IsDirty = false;
        }

        private void LoadStdDevMean_BT()
        {
            cboBTStdDevMean.Items.Clear();
            cboBTStdDevMean.Items.Add(new ComboBoxPairs { Name = "1", Value = 1 });
            cboBTStdDevMean.Items.Add(new ComboBoxPairs { Name = "2", Value = 2 });
            cboBTStdDevMean.Items.Add(new ComboBoxPairs { Name = "3", Value = 3 });
            cboBTStdDevMean.DisplayMemberPath = "Name";
            cboBTStdDevMean.SelectedValuePath = "Value";
            cboBTStdDevMean.SelectedIndex = 0;
            m_IsDirty = false;
        }

        private void LoadStdDevMean_ID()
        {
            cboIDStdDevMean.Items.Clear();
            cboIDStdDevMean.Items.Add(new ComboBoxPairs { Name = "1", Value = 1 });
            cboIDStdDevMean.Items.Add(new ComboBoxPairs { Name = "2", Value = 2 });
            cboIDStdDevMean.Items.Add(new ComboBoxPairs { Name = "3", Value = 3 });
            cboIDStdDevMean.DisplayMemberPath = "Name";
            cboIDStdDevMean.SelectedValuePath = "Value";
            cboIDStdDevMean.SelectedIndex = 0;
            m_IsDirty = false;
        }

        private bool ValidateOptionControls(ref String strResult)
        {
            // Collects every failure into one message, each on its own line after the header, so
            // the user sees all problems at once; it returns false if any check failed.
            bool bIsValid = true;
            StringBuilder strMsg = new StringBuilder();
            strMsg.Append("Following fields cannot be empty :");
            if (String.IsNullOrEmpty(txtCorrelation.Text))
            {
                bIsValid = false;
                strMsg.Append("\rCorrelation");
            }
            // A non-numeric value is reported and its range check is skipped; otherwise values
            // above 100 fail, so 100 passes and 101 does not.
            if (!Utility.IsNumeric(txtCorrelation.Text))
            {
                bIsValid = false;
                strMsg.Append("\rCorrelation should be numeric value");
            }
            else if (Convert.ToInt32(txtCorrelation.Text) > 100)
            {
                bIsValid = false;
                strMsg.Append("\rCorrelation should be less than 100");
            }
            // In recommended mode only a combo selection is required; the text box is checked only
            // in custom mode.
            if (rbRecommended.IsChecked == true)
            {
                if (cmbStdDevPeriod.SelectedIndex < 0)
                {
                    bIsValid = false;
                    strMsg.Append("\rPlease select Std Days");
                }
            }
            else
            {
                if (String.IsNullOrEmpty(txtStdDevPeriod.Text))
                {
                    bIsValid = false;
                    strMsg.Append("\rStdDevPeriod");
                }
                if (!Utility.IsNumeric(txtStdDevPeriod.Text))
                {
                    bIsValid = false;
                    strMsg.Append("\rStdDevPeriod should be numeric value");
                }
            }

            if (String.IsNullOrEmpty(txtBTCorrelation.Text))
            {
                bIsValid = false;
                strMsg.Append("\rBackTest Correlation");
            }
            if (!Utility.IsNumeric(txtBTCorrelation.Text))
            {
                bIsValid = false;
                strMsg.Append("\rBackTest Correlation should be numeric");
            }
            else if (Convert.ToInt32(txtBTCorrelation.Text) > 100)
            {
                bIsValid = false;
                strMsg.Append("\rBackTest Correlation should be less than 100");
            }
            if (String.IsNullOrEmpty(txtBTStdDevPeriod.Text))
            {
                bIsValid = false;
                strMsg.Append("\rBackTest StdDevPeriod");
            }
            if (!Utility.IsNumeric(txtBTStdDevPeriod.Text))
            {
                bIsValid = false;
                strMsg.Append("\rBackTest StdDevPeriod should be numeric");
            }

            // Commission is only checked for emptiness because it is kept and sent as text.
            if (String.IsNullOrEmpty(txtCommission.Text))
            {
                bIsValid = false;
                strMsg.Append("\r Commission");
            }

            if (String.IsNullOrEmpty(txtIDStdDevPeriod.Text))
            {
                bIsValid = false;
                strMsg.Append("\rStdDevPeriod For Intraday");
            }
            if (!Utility.IsNumeric(txtIDStdDevPeriod.Text))
            {
                bIsValid = false;
                strMsg.Append("\rStdDevPeriod For Intraday should be numeric value");
            }
            // Stop loss must lie in 0 to 99999; 100000 and -1 both fail.
            if (!Utility.IsNumeric(txtStopLoss.Text))
            {
                bIsValid = false;
                strMsg.Append("\rStopLoss should be numeric value");
            }
            else if (Convert.ToInt32(txtStopLoss.Text) >= 100000 || Convert.ToInt32(txtStopLoss.Text) < 0)
            {
                bIsValid = false;
                strMsg.Append("\rStopLoss should be between 0 to 99999");
            }

            // Profit only has a lower bound, so 0 passes and -1 fails.
            if (!Utility.IsNumeric(txtProfit.Text))
            {
                bIsValid = false;
                strMsg.Append("\rProfit should be numeric value");
            }
            else if (Convert.ToInt32(txtProfit.Text) < 0)
            {
                bIsValid = false;
                strMsg.Append("\rProfit should be greater than 0");
            }
            if (!Utility.IsNumeric(txtStopLossInBT.Text))
            {
                bIsValid = false;
                strMsg.Append("\rStopLoss in BackTest should be numeric value");
            }
            else if (Convert.ToInt32(txtStopLossInBT.Text) >= 100000 || Convert.ToInt32(txtStopLossInBT.Text) < 0)
            {
                bIsValid = false;
                strMsg.Append("\rStopLoss in BackTest should be between 0 to 99999");
            }

            // Cash allotment accepts 0 to 100000 inclusive.
            if (rbCashAllotment.IsChecked == true)
            {
                if (!Utility.IsNumeric(txtCashAllotment.Text))
                {
                    bIsValid = false;
                    strMsg.Append("\rCashAllotment should be numeric value");
                }
                else if (Convert.ToInt32(txtCashAllotment.Text) > 100000 || Convert.ToInt32(txtCashAllotment.Text) < 0)
                {
                    bIsValid = false;
                    strMsg.Append("\rCashAllotment should be between 0 to 100000");
                }
            }
            if (!Utility.IsNumeric(txtCashAllotment.Text))
            {
                bIsValid = false;
                strMsg.Append("\rCashAllotment should be numeric value");
            }
            else if (Convert.ToInt32(txtCashAllotment.Text) > 100000 || Convert.ToInt32(txtCashAllotment.Text) < 0)
            {
                bIsValid = false;
                strMsg.Append("\rCashAllotment should be between 0 to 100000");
            }

            // The message is handed back through the ref parameter even when every check passed.
            strResult = strMsg.ToString();
            return bIsValid;
        }

        public void SaveData()
        {
            string ValidateResults = string.Empty;
            // Any failed check stops the save before anything is written to the cache or the
            // server.
            if (!ValidateOptionControls(ref ValidateResults))
            {
                MessageBox.Show(ValidateResults, "Options", MessageBoxButton.OK);
                return;
            }

            try
            {
                #region Common

                bool IsUpdated = false;
                string strUserName = Settings.Default.user.ToUpper();//get the username
                // A new record is built from the screen rather than changing the one fetched by
                // LoadSettings, and it carries the cached userId.
                PTAService.Settings settings = new PTAService.Settings { UserId = Settings.Default.userId };//new data

                // Each chained assignment writes the same converted value to both the outgoing
                // record and the local cache, so the two stay in step.
                settings.Correlation = Settings.Default.Correlation = Convert.ToInt32(txtCorrelation.Text);

                // The period is read from the control that is visible in the current mode, the
                // same choice the validation made.
                if (rbRecommended.IsChecked == true)
                {
                    settings.StdDevPeriod = Settings.Default.StdDevPeriod = Convert.ToInt32(cmbStdDevPeriod.Text);
                }
                else
                {
                    settings.StdDevPeriod = Settings.Default.StdDevPeriod = Convert.ToInt32(txtStdDevPeriod.Text);
                }

                settings.RatiosToCalculate = Settings.Default.RatioToCalculate = Convert.ToInt32(cboCalcOptions.SelectedValue);
                settings.StopLoss = Settings.Default.StopLoss = Convert.ToDouble(txtStopLoss.Text);
                settings.Profit = Settings.Default.Profit = Convert.ToDouble(txtProfit.Text);
                settings.ProfitAlert = Settings.Default.ProfitAlert = chkProfit.IsChecked == true;
                settings.StopLossAlert = Settings.Default.StopLossAlert = chkLoss.IsChecked == true;
                settings.StdDevFromMean = Settings.Default.StdDevLevelFromMean = Convert.ToInt32(cboStdDevMean.SelectedValue);
                // The screen has no z-score controls, so the cached service values are sent back.
                settings.ZScore = Settings.Default.ZScore;
                // The analysis data selector is always saved as 0.
                settings.DataToAnalise = Settings.Default.DataToAnalise = 0;

                #endregion

                #region BT

                settings.BTCorrelation = Settings.Default.CorrelationForBT = Convert.ToInt32(txtBTCorrelation.Text);
                settings.BTStdDevPeriod = Settings.Default.StdDevPeriodForBT = Convert.ToInt32(txtBTStdDevPeriod.Text);
                settings.BTRatioToCalculate = Settings.Default.RatioToCalculateForBT = Convert.ToInt32(cboBTCalcOptions.SelectedValue);
                settings.BTStdDevFromMean = Settings.Default.StdDevLevelFromMeanForBT = Convert.ToInt32(cboBTStdDevMean.SelectedValue);
                settings.BTZScore = Settings.Default.ZScoreForBT;
                // Commission is stored as text in both places, as validation only required it to
                // be non-empty.
                settings.BTCommission = Settings.Default.Commission = txtCommission.Text;
                settings.StopLossInBT = Settings.Default.StopLossInBT = Convert.ToDouble(txtStopLossInBT.Text);
                settings.CashAllotment = Settings.Default.CashAllotmentInBT = Convert.ToDouble(txtCashAllotment.Text);
                settings.IsCashAllotment = Settings.Default.IsCashAllotment = rbCashAllotment.IsChecked == true;
                settings.IsLotSize = Settings.Default.IsLotSize = rbLotSize.IsChecked == true;

                #endregion

                #region ID

                settings.IDStdDevPeriod = Settings.Default.StdDevPeriodForID = Convert.ToInt32(txtIDStdDevPeriod.Text);
                // The recommended/custom mode is written under the intraday group, but it also
                // controls how the pair std-dev period was read above.
                settings.IsRecommended = Settings.Default.IsRemocommended = rbRecommended.IsChecked == true;
                settings.IsCustom = Settings.Default.IsCustom = rbCustom.IsChecked == true;
                settings.IDStdDevFromMean = Settings.Default.StdDevLevelFromMeanForID = Convert.ToInt32(cboIDStdDevMean.SelectedValue);

                #endregion

                settings.UserName = Settings.Default.user; //get the username to save in CurrentFilterSettings service dataset
                settings.LastUpdated = DateTime.Now;
                // The local cache is persisted before the server call, so a failed or refused
                // server save still leaves the new values in Settings.Default.
                Settings.Default.Save();

                //before saving the databse make sure there is no same user settings available, if YES, Ignore Adding new settings. else add new one.
                PTAService.Settings CurrentUserSettings = m_TransactionController.GetSettings(Settings.Default.userId, Utility.m_strSession);
                // With no existing record for this user, or one with UserId 0, the save is sent as
                // an insert with FirstInserted stamped; otherwise it is sent as an update.
                if (CurrentUserSettings == null || CurrentUserSettings.UserId == 0)
                {
                    settings.FirstInserted = DateTime.Now;
                    IsUpdated = m_TransactionController.SaveSettings(settings, Utility.m_strSession, true);
                }
                else
                {
                    IsUpdated = m_TransactionController.SaveSettings(settings, Utility.m_strSession, false);
                }
                // Only a successful save clears the dirty flag; a refused save is reported.
                if (IsUpdated)
                {
                    m_IsDirty = false;
                }
                else
                {
                    MessageBox.Show("Options could not be saved to the server", "Options", MessageBoxButton.OK);
                }
                // Publishes the applied flags and closes the window whether or not the server
                // accepted the save; only a caught exception skips these steps.
                SaveInSettings_OptionsChanged();
                Application.Current.MainWindow.Opacity = 1.0;
                // GetWindow returns null when the control is not hosted in a window, so the close
                // is guarded.
                Window wnd = Window.GetWindow(this);
                if (wnd != null)
                {
                    wnd.Close();
                }
            }
            catch (WebException)
            {
                MessageBox.Show(Utility.NetworkErrorMessage(), "Options", MessageBoxButton.OK);
                m_IsDirty = false;
                return;
            }
            catch (FaultException)
            {
                MessageBox.Show(Utility.TimedOutErrorMessage(), "Options", MessageBoxButton.OK);
                m_IsDirty = false;
                return;
            }
            catch (TimeoutException)
            {
                MessageBox.Show(Utility.TimedOutErrorMessage(), "Options", MessageBoxButton.OK);
                m_IsDirty = false;
                return;
            }

        }

        #region Import/Upgrade Historical Data and Generate All Profit

        private void ImportHistoricalData(String strFileLocation)
        {

        }


        #endregion

        private void SaveInSettings_OptionsChanged()
        {
            // Copies each group's edit marker into the cache, so other screens can read from
            // Settings.Default which groups were changed.
            if (m_bIsOptionsApplied_Pairs)
                Settings.Default.OptionsAppliedPairs = true;
            else
                Settings.Default.OptionsAppliedPairs = false;
            if (m_bIsOptionsApplied_BT)
                Settings.Default.OptionsAppliedBT = true;
            else
                Settings.Default.OptionsAppliedBT = false;
            if (m_bIsOptionsApplied_ID)
                Settings.Default.OptionsAppliedID = true;
            else
                Settings.Default.OptionsAppliedID = false;
            Settings.Default.Save();
            // Reset after publishing so the next editing session starts with no group marked.
            m_bIsOptionsApplied_Pairs = false;
            m_bIsOptionsApplied_BT = false;
            m_bIsOptionsApplied_ID = false;
        }

        private void chkLoss_Click(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool, so an indeterminate state counts as unchecked and
            // disables the box.
            if (chkLoss.IsChecked == true)
                txtStopLoss.IsEnabled = true;
            else
                txtStopLoss.IsEnabled = false;
        }

        private void chkProfit_Click(object sender, RoutedEventArgs e)
        {
            if (chkProfit.IsChecked == true)
                txtProfit.IsEnabled = true;
            else
                txtProfit.IsEnabled = false;
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // Closes without validating or saving; any edits on screen are dropped, but values
            // already written to the cache by the back-test save remain.
            Application.Current.MainWindow.Opacity = 1.0;
            Window wnd = Window.GetWindow(this);
            if (wnd != null)
            {
                wnd.Close();
            }
        }

        private void rbCustom_Click(object sender, RoutedEventArgs e)
        {
            // Switches editing of the std-dev period to the free-text box; the combo's value is
            // left as it was.
            cmbStdDevPeriod.Visibility = Visibility.Collapsed;
            txtStdDevPeriod.Visibility = Visibility.Visible;
        }

        private void rbRecommended_Click(object sender, RoutedEventArgs e)
        {
            cmbStdDevPeriod.Visibility = Visibility.Visible;
            txtStdDevPeriod.Visibility = Visibility.Collapsed;

        }
    }
}
