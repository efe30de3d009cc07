/*
 * Runs the sign-in screen: it checks the entered credentials against the remote service, handles a
 * login that is already active at another location, and then runs the trial or subscription
 * checks. A successful login loads the user's analysis settings into the application settings and
 * moves to the next screen. The button handler calls PerformLogin, and only on success calls
 * LoadSettings. LoadSettings reads the user name and id that PerformLogin has just saved, so the
 * two must run in that order. All calls go through one shared service client, and the decrypted
 * session token is kept in Utility for later calls.
 */
using System;
using System.ServiceModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Net;
using System.Windows.Input;

using PairTradeAnalyser.Library;



namespace PairTradeAnalyser.Views
{
    /// <summary>
    /// Interaction logic for Login.xaml
    /// </summary>
    public partial class Login : UserControl
    {
        /// <summary>
        /// Shared by btnLogin_Click, PerformLogin and LoadSettings; only btnLogin_Click replaces
        /// it, and only when its state is Faulted.
        /// </summary>
        PTAService.Service1Client m_TransactionController;
        MqttSpecific _mqttSpecific = new MqttSpecific();
        public Login()
        {

            // The service client lives as long as this control and is reused for every login
            // attempt, unless a failed call left it faulted.
            m_TransactionController = new PTAService.Service1Client();
            InitializeComponent();
        }

        #region Events
        /// <summary>
        /// Login screen loaded event
        /// </summary>
        private void LoginScreen_Loaded(object sender, RoutedEventArgs e)
        {
            // Puts keyboard focus in the user name box when the screen loads, so typing can start
            // at once.
            FocusManager.SetFocusedElement(this, txtUserName);
        }


        /// <summary>
        /// Login button click event
        /// </summary>
        private void btnLogin_Click(object sender, RoutedEventArgs e)
        {
            // Sent with UpdateLoginByMac when the user chooses to end sessions at other locations;
            // PerformLogin reads the MAC again for its own call.
            String macString = Utility.GetMACAddress();
            string userName = txtUserName.Text;
            String password = pwdPassword.Password;

            try
            {
                // Validation
                if (string.IsNullOrWhiteSpace(userName) || string.IsNullOrWhiteSpace(password))
                {
                    MessageBox.Show("Provide both User Name and Password", " ", MessageBoxButton.OK);
                    return;
                }

                // A client faulted by an earlier timeout or communication error cannot be used
                // again, so a new one is made for this attempt.
                if (m_TransactionController.State == CommunicationState.Faulted)
                    m_TransactionController = new PTAService.Service1Client();

                // A first check that returns only a user id, with 0 meaning the credentials were
                // rejected; PerformLogin authenticates again later, this time with the MAC, to get
                // a session.
                int nUserId = m_TransactionController.AuthenticUser(userName, password);



                if (nUserId == 0)
                {
                    MessageBox.Show("User Name or Password is not valid", "Login", MessageBoxButton.OK);
                    return;
                     
                }

               
                    // A true result means the service reports an active login for this user
                    // elsewhere; answering No abandons the attempt, and answering Yes continues
                    // with the normal login.
                    if (m_TransactionController.GetLoginInfoByUserId(nUserId))
                    {

                        MessageBoxResult result = MessageBox.Show("Dear " + userName.ToUpper() +
                        " ,You are already logged in another location. Do you wish to logout in all other locations?", "Confirmation", MessageBoxButton.YesNo);
                        if (result == MessageBoxResult.Yes)
                        {
                            m_TransactionController.UpdateLoginByMac(nUserId, macString);
                            MainWindow objMainWindow = Application.Current.MainWindow as MainWindow;
                            // Tells other running instances to log out by publishing to the
                            // per-user exit topic; a successful login below subscribes this
                            // instance to the same topic, so it can be told to exit later in the
                            // same way.
                            objMainWindow.PublishMessage("exit/" + userName, "0");
                        }
                        else if (result == MessageBoxResult.No)
                        {
                            
                            return;
                        }




                    }





                // Any exception thrown inside PerformLogin or LoadSettings that they do not catch
                // themselves, such as a CommunicationException that is not a FaultException, lands
                // in the catch blocks of this method.
                if (PerformLogin(userName, password))
                {
                    // Must follow a successful PerformLogin, because it reads the user and userId
                    // values that PerformLogin saves.
                    LoadSettings();
                    // Saved first, because the topic subscription on the next lines reads the name
                    // back from settings.
                    Properties.Settings.Default.tempusername = txtUserName.Text;
                    Properties.Settings.Default.Save();
                    MainWindow objMainWindow = Application.Current.MainWindow as MainWindow;
                    objMainWindow.SubscribeTopic("exit/" + Properties.Settings.Default.tempusername);
                    Switcher.Switch(2);
                    Switcher.SetUserName("Welcome " + txtUserName.Text.ToUpper());
                    // The fields are cleared so the login screen is blank if the user switches
                    // back to it.
                    txtUserName.Text = "";
                    pwdPassword.Password = "";
                }
            }
            catch (WebException )
            {
                // FaultException is caught before CommunicationException, its base type, so
                // service faults get the timed-out message and not the network one.
                MessageBox.Show(Utility.NetworkErrorMessage(), "Login", MessageBoxButton.OK);
            }
            catch (FaultException )
            {
                MessageBox.Show(Utility.TimedOutErrorMessage(), "Login", MessageBoxButton.OK);
            }
            catch (CommunicationException )
            {
                // e.g. EndpointNotFoundException when the service host cannot be reached.
                MessageBox.Show(Utility.NetworkErrorMessage(), "Login", MessageBoxButton.OK);
            }
            catch (TimeoutException )
            {
                MessageBox.Show(Utility.TimedOutErrorMessage(), "Login", MessageBoxButton.OK);
            }
        }

        /// <summary>
        /// Make the entered user name text box contents to be highlighted when it gets focus
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtUserName_GotFocus(object sender, RoutedEventArgs e)
        {
            this.txtUserName.SelectAll();
        }

        /// <summary>
        /// Make the entered password text box contents to be highlighted when it gets focus
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pwdPassword_GotFocus(object sender, RoutedEventArgs e)
        {
            this.pwdPassword.SelectAll();
        }

        private void btnRegister_Click(object sender, RoutedEventArgs e)
        {
            // Opens the registration page through the shell, so the system's default browser shows
            // it.
            System.Diagnostics.Process.Start("http://portal.example/Register/Index");
        }

        private void btnReset_Click(object sender, RoutedEventArgs e)
        {
            // Opens the password reset page in the same way as the registration page.
            System.Diagnostics.Process.Start("http://portal.example/Register/Resetpassword");
        }
        #endregion // Events

        #region Methods
        /// <summary>
        /// Perform login and navigate to Main window
        /// </summary>
        /// <param name="strUserName"></param>
        /// <param name="strPassword"></param>
        /// <returns></returns>
        private Boolean PerformLogin(string strUserName, string strPassword)
        {
            int DemoPeriod;
            int SubscriptionPeriod;
            // Saved before validation, so the name is kept even when this login fails.
            Properties.Settings.Default.UserName = strUserName;
            Properties.Settings.Default.Save();
            String macString = Utility.GetMACAddress();
            // Validation
            if (string.IsNullOrWhiteSpace(strUserName) || string.IsNullOrWhiteSpace(strPassword))
            {
                MessageBox.Show("Provide both User Name and Password", " ", MessageBoxButton.OK);
                return false;
            }

            int userId = 0;
            try
            {
                // The session carries the user id, display name and encrypted session id; a null
                // session or a blank session id counts as bad credentials.
                var session = m_TransactionController.AuthenticateUserr(strUserName, strPassword, macString);
                if (session == null || string.IsNullOrWhiteSpace(session.SessionId))
                {
                    MessageBox.Show("User Name or Password is not valid", "Login", MessageBoxButton.OK);
                    return false;
                }

                userId = session.UserId;
                Utility.m_strDisplayName = session.DisplayName;
                // The display name and decrypted session are stored before the user id is checked,
                // so the values from the latest attempt are kept even when it fails; the session
                // is passed to every later service call, including the DemoPeriod and settings
                // calls.
                Utility.m_strSession = Utility.Decrypt(session.SessionId);

                
                // A user id of -1 means the account still waits for registration to be confirmed
                // by mail.
                if (userId == -1)
                {
                    MessageBox.Show("Please check your mail to confirm Registration", "Login", MessageBoxButton.OK);
                    return false;
                }

                // Bad credentials also clear the stored user, id and lov, so no earlier user's
                // identity stays in settings.
                if (userId == 0)
                {
                    MessageBox.Show("User Name or Password is not valid", "Login", MessageBoxButton.OK);
                    Properties.Settings.Default.user = "";
                    Properties.Settings.Default.userId = 0;
                    Properties.Settings.Default.lov = 0;
                    Properties.Settings.Default.Save();
                    return false;
                }


                //If UserType is Trail
                DemoPeriod = m_TransactionController.DemoPeriod(strUserName, Utility.m_strSession);
                // -1 fails the login without a message; 0 means the trial has ended and is
                // reported to the service; -99 sends the flow on to the subscription check; any
                // other value is taken as the trial period.
                if (DemoPeriod == -1)
                {
                    return false;
                }
                if (DemoPeriod == 0)
                {
                    MessageBox.Show("Your Trail period is Expired ,\rPlease login to www.portal.example to subscribe", "Login", MessageBoxButton.OK);
                    m_TransactionController.SetTrialExpStatus(strUserName);
                    return false;
                }
                // Example: DemoPeriod returns 5, so 5 is stored as DemoPeriod, the user and id are
                // saved, and the login succeeds without the subscription check.
                if (DemoPeriod != -99)
                {
                    Properties.Settings.Default.DemoPeriod = DemoPeriod;
                    Properties.Settings.Default.user = strUserName; ;
                    Properties.Settings.Default.userId = userId;
                    Properties.Settings.Default.lov = 0;
                    Properties.Settings.Default.Save();
                    Utility.SetUserName(strUserName);
                    return true;
                }


                //If UserType is Subscriber



                SubscriptionPeriod = m_TransactionController.SubscriptionPeriod(strUserName, Utility.m_strSession);
                // Zero or a negative period means the subscription has ended; for example 30 is
                // stored as SubscriptionPeriod and the login succeeds.
                if (SubscriptionPeriod <= 0)
                {
                    MessageBox.Show("Your Subscription period is Expired ,\rPlease login to www.portal.example to subscribe", "Login", MessageBoxButton.OK);
                    return false;
                }

                Properties.Settings.Default.SubscriptionPeriod = SubscriptionPeriod;
                Properties.Settings.Default.user = strUserName;
                Properties.Settings.Default.userId = userId;
                Properties.Settings.Default.lov = 0;
                Properties.Settings.Default.Save();
                Utility.SetUserName(strUserName);
                return true;
            }
            catch (WebException )
            {
                // These handlers only show a message and fall through to return false; other
                // CommunicationExceptions are not caught here and go up to btnLogin_Click.
                MessageBox.Show(Utility.NetworkErrorMessage(), "Virtual Trade", MessageBoxButton.OK);
            }
            catch (FaultException )
            {
                MessageBox.Show(Utility.TimedOutErrorMessage(), "Virtual Trade", MessageBoxButton.OK);
            }
            catch (TimeoutException )
            {
                MessageBox.Show(Utility.TimedOutErrorMessage(), "Virtual Trade", MessageBoxButton.OK);
            }
            return false;
        }

        /// <summary>
        /// To load the settings in DAL
        /// </summary>
        private void LoadSettings()
        {
            string strUserName = Properties.Settings.Default.user.ToUpper();
            // Fetches the user's stored settings using the id and session that PerformLogin saved.
            PTAService.Settings objSettings = m_TransactionController.GetSettings(Properties.Settings.Default.userId, Utility.m_strSession);
            // Settings that are missing or have a StdDevPeriod below 1 are treated as absent: the
            // settings stored under id 0 are loaded instead, given this user's id, and saved back
            // for this user.
            if (objSettings == null || objSettings.StdDevPeriod < 1)
            {
                objSettings = m_TransactionController.GetSettings(0, Utility.m_strSession);
                objSettings.UserId = Properties.Settings.Default.userId;
                m_TransactionController.SaveSettings(objSettings, Utility.m_strSession, true);
            }

            Properties.Settings.Default.Correlation = objSettings.Correlation;
            Properties.Settings.Default.StdDevPeriod = objSettings.StdDevPeriod;
            Properties.Settings.Default.RatioToCalculate = objSettings.RatiosToCalculate;
            Properties.Settings.Default.StdDevLevelFromMean = objSettings.StdDevFromMean;
            Properties.Settings.Default.ZScore = objSettings.ZScore;
            Properties.Settings.Default.StopLoss = objSettings.StopLoss;
            Properties.Settings.Default.Profit = objSettings.Profit;
            Properties.Settings.Default.ProfitAlert = objSettings.ProfitAlert;
            Properties.Settings.Default.StopLossAlert = objSettings.StopLossAlert;
            Properties.Settings.Default.IsRemocommended = objSettings.IsRecommended;
            Properties.Settings.Default.IsCustom = objSettings.IsCustom;
            // DataToAnalise is reset to 0 on every login and not taken from the service.
            Properties.Settings.Default.DataToAnalise = 0;

            Properties.Settings.Default.CorrelationForBT = objSettings.BTCorrelation;
            Properties.Settings.Default.StdDevPeriodForBT = objSettings.BTStdDevPeriod;
            Properties.Settings.Default.RatioToCalculateForBT = objSettings.BTRatioToCalculate;
            Properties.Settings.Default.StdDevLevelFromMeanForBT = objSettings.BTStdDevFromMean;
            // Commission is stored as text, so BTCommission is converted with ToString.
            Properties.Settings.Default.Commission = objSettings.BTCommission.ToString();
            Properties.Settings.Default.ZScoreForBT = objSettings.BTZScore;
            Properties.Settings.Default.IsLotSize = objSettings.IsLotSize;
            Properties.Settings.Default.IsCashAllotment = objSettings.IsCashAllotment;
            Properties.Settings.Default.StopLossInBT = objSettings.StopLossInBT;
            Properties.Settings.Default.CashAllotmentInBT = objSettings.CashAllotment;
            Properties.Settings.Default.StdDevPeriodForID = objSettings.IDStdDevPeriod;
            Properties.Settings.Default.StdDevLevelFromMeanForID = objSettings.IDStdDevFromMean;
            // One Save persists all the copied live and backtest values together.
            Properties.Settings.Default.Save();
        }

        #endregion // Methods





    }
}
