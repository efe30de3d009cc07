using System;
using System.Net.Sockets;
using System.Windows;
using System.Windows.Controls;
using Mqtt;
using PairTradeAnalyser.Library;
using PairTradeAnalyser.Views;
using PTAE2015;

namespace PairTradeAnalyser
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml: the shell that shows one page at a time through
    /// Switcher, the menu once logged in, and the MQTT link that closes the other running copies
    /// of a user who logs in elsewhere.
    /// </summary>
    public partial class MainWindow : Window
    {
        #region Variables
        MqttClient m_objMqttClient;
        string m_strExitTopic;
        #endregion

        #region Constructor
        public MainWindow()
        {
            InitializeComponent();
            Switcher.pageSwitcher = this;
            ConnectBroker();
            Switcher.Switch(1);
        }
        #endregion

        #region Navigation
        /// <summary>
        /// Shows the page in the content area, below the menu and the header.
        /// </summary>
        public void Navigate(UserControl nextPage)
        {
            ccContent.Content = nextPage;
        }

        /// <summary>
        /// Shows a page by its number: 1 Login, 2 Home, 3 EOD pairs, 4 Back test, 5 Favourites,
        /// 6 Virtual trades. The menu shows on every page but Login.
        /// </summary>
        public void Navigate(int nPage)
        {
            switch (nPage)
            {
                case 1:
                    Navigate(new Login());
                    break;
                case 2:
                    Navigate(new Home());
                    break;
                case 3:
                    Navigate(new EOD());
                    break;
                case 4:
                    Navigate(new BackTest());
                    break;
                case 5:
                    Navigate(new Favourites());
                    break;
                case 6:
                    Navigate(new VirtualTrades());
                    break;
                default:
                    throw new ArgumentOutOfRangeException("nPage", nPage, "No page has this number");
            }
            mnuMain.Visibility = (nPage == 1) ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>
        /// Shows the page and hands it the state; the page must implement ISwitchable.
        /// </summary>
        public void Navigate(UserControl nextPage, object state)
        {
            ISwitchable objSwitchable = nextPage as ISwitchable;
            if (objSwitchable == null)
                throw new ArgumentException("NextPage is not ISwitchable! " + nextPage.Name.ToString());
            ccContent.Content = nextPage;
            objSwitchable.UtilizeState(state);
        }

        /// <summary>
        /// Shows the text in the window's header.
        /// </summary>
        public void SetUserName(string strUserName)
        {
            txtUserName.Text = strUserName;
        }
        #endregion

        #region MQTT
        /// <summary>
        /// Connects to the broker named in the settings. Without a broker the program still runs,
        /// but other copies are neither closed nor closing.
        /// </summary>
        private void ConnectBroker()
        {
            try
            {
                m_objMqttClient = new MqttClient(Properties.Settings.Default.MqttBrokerHost, Properties.Settings.Default.MqttBrokerPort);
                m_objMqttClient.MessageReceived += MqttClient_MessageReceived;
                m_objMqttClient.Connect("PTA-" + Guid.NewGuid().ToString("N"));
            }
            catch (Exception ex) when (ex is SocketException || ex is System.IO.IOException || ex is InvalidOperationException)
            {
                Utility.ErrorLog("MQTT broker not reached: " + ex.Message);
            }
        }

        /// <summary>
        /// Publishes the payload on the topic, not retained.
        /// </summary>
        public void PublishMessage(string strTopic, string strPayload)
        {
            if (m_objMqttClient != null && m_objMqttClient.IsConnected)
                m_objMqttClient.Publish(strTopic, strPayload);
        }

        /// <summary>
        /// Subscribes to this user's exit topic, leaving the topic of an earlier user.
        /// </summary>
        public void SubscribeTopic(string strTopic)
        {
            if (m_objMqttClient == null || !m_objMqttClient.IsConnected)
                return;
            if (m_strExitTopic != null)
                m_objMqttClient.Unsubscribe(m_strExitTopic);
            m_strExitTopic = strTopic;
            m_objMqttClient.Subscribe(strTopic);
        }

        /// <summary>
        /// A message on the exit topic means the same user logged in elsewhere: the exit dialog
        /// shows on the UI thread, and the program ends however that dialog closes.
        /// </summary>
        private void MqttClient_MessageReceived(object sender, MqttMessageEventArgs e)
        {
            if (e.Topic != m_strExitTopic)
                return;
            Dispatcher.BeginInvoke(new Action(() =>
            {
                Window objDialog = new Window
                {
                    Title = "Logged in elsewhere",
                    Content = new ExitWindowDlg(),
                    SizeToContent = SizeToContent.WidthAndHeight,
                    ResizeMode = ResizeMode.NoResize,
                    WindowStartupLocation = WindowStartupLocation.CenterScreen,
                    Topmost = true
                };
                objDialog.ShowDialog();
                // Closed by its close box or Alt+F4 instead of OK: the program ends all the same.
                Environment.Exit(0);
            }));
        }
        #endregion

        #region Menu
        private void mnuHome_Click(object sender, RoutedEventArgs e)
        {
            Switcher.Switch(2);
        }

        private void mnuEOD_Click(object sender, RoutedEventArgs e)
        {
            Switcher.Switch(3);
        }

        private void mnuBackTest_Click(object sender, RoutedEventArgs e)
        {
            Switcher.Switch(4);
        }

        private void mnuBTStrongSymbols_Click(object sender, RoutedEventArgs e)
        {
            ShowDialogWindow(new Views.Backtest.BTStrongSymbols(), "Back test all pairs");
        }

        private void mnuVirtualTrades_Click(object sender, RoutedEventArgs e)
        {
            Switcher.Switch(6);
        }

        private void mnuFavourites_Click(object sender, RoutedEventArgs e)
        {
            Switcher.Switch(5);
        }

        private void mnuStrongSymbols_Click(object sender, RoutedEventArgs e)
        {
            ShowDialogWindow(new StrongSymbols(), "Strong symbols");
        }

        private void mnuTrendingPairs_Click(object sender, RoutedEventArgs e)
        {
            ShowDialogWindow(new TrendingPairs(), "Trending pairs");
        }

        /// <summary>
        /// Options restores this window's opacity when it closes, so it is dimmed first.
        /// </summary>
        private void mnuOptions_Click(object sender, RoutedEventArgs e)
        {
            Opacity = 0.5;
            ShowDialogWindow(new Options(), "Options");
        }

        /// <summary>
        /// Shows a dialog screen, which closes its own window, modally over this window.
        /// </summary>
        private void ShowDialogWindow(UserControl objDialog, string strTitle)
        {
            Window objWindow = new Window
            {
                Title = strTitle,
                Content = objDialog,
                Owner = this,
                SizeToContent = SizeToContent.WidthAndHeight,
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };
            objWindow.ShowDialog();
            Opacity = 1.0;
        }

        private void mnuLogout_Click(object sender, RoutedEventArgs e)
        {
            if (m_strExitTopic != null && m_objMqttClient != null && m_objMqttClient.IsConnected)
                m_objMqttClient.Unsubscribe(m_strExitTopic);
            m_strExitTopic = null;
            Utility.m_strSession = "";
            SetUserName("");
            Switcher.Switch(1);
        }

        private void MainWindow_Closed(object sender, EventArgs e)
        {
            if (m_objMqttClient != null && m_objMqttClient.IsConnected)
                m_objMqttClient.Disconnect();
        }
        #endregion
    }
}
