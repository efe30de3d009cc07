/*
 * Code-behind for the home screen. On Loaded it shows today's date, fetches the result calendar
 * and the announcements through one service client using the session string held in Utility,
 * greets the user and fills in the subscription line. Announcements are rebuilt with serial
 * numbers from 1 and bound to a grid, and clicking a row shows its description. Network, fault and
 * timeout failures during loading are reported in message boxes. Labels and hyperlinks open
 * external pages with Process.Start.
 */
using PairTradeAnalyser.Library;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Net;
using System.ServiceModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Navigation;
using PairTradeAnalyser.PTAService;

namespace PairTradeAnalyser.Views
{
    using Announcements = PairTradeAnalyser.PTAService.Announcements;

    /// <summary>
    /// Interaction logic for Home.xaml
    /// </summary>
    public partial class Home : UserControl
    {
        #region Variables
        Service1Client m_TransactionController = new Service1Client();
        ObservableCollection<ResultCalendar> m_colResultCalendar = new ObservableCollection<ResultCalendar>();

        Announcements m_objAnnouncement = new Announcements();
        #endregion

        #region Constructor
        /// <summary>
        /// Default Constructor
        /// </summary>
        public Home()
        {
            InitializeComponent();
        }

        #endregion

        #region Events
        private void LoadAnnouncements()
        {
            // Load Announcement
            ObservableCollection<Announcements> Announcementsdata = m_TransactionController.GetAnnouncements(Utility.m_strSession);

            // A null reply leaves the announcement grid's DataContext as it was.
            if (Announcementsdata == null) return;

            // Counter for Sno: three announcements received in order get 1, 2 and 3.
            int intAnnouncementSNo = 1;
            ObservableCollection<Announcements> colAnnouncements = new ObservableCollection<Announcements>();

            foreach (Announcements item in Announcementsdata)
            {
                // Builds new objects instead of editing the returned items, and carries over only
                // the three listed fields besides the new serial number.
                Announcements objAnnouncements = new Announcements()
                {
                    Sno = intAnnouncementSNo++,
                    AnnouncementsId = item.AnnouncementsId,
                    Announcement = item.Announcement,
                    Description = item.Description
                };
                colAnnouncements.Add(objAnnouncements);
            }
            dgvAnouncements.DataContext = colAnnouncements;
        }

        private void HomeScreen_Loaded(object sender, RoutedEventArgs e)
        {
            lblToday.Content = DateTime.Today.ToString("dd-MMM-yyyy");
            try
            {
                // Replaces the field's initial empty collection. A null reply is stored but not
                // bound, so the grid keeps its previous DataContext.
                m_colResultCalendar = m_TransactionController.GetResultCalendar(Utility.m_strSession);

                if (m_colResultCalendar != null)
                {
                    dgvResultCalendarData.DataContext = m_colResultCalendar;
                }

                // Everything sits inside one try, so a failed calendar call skips the
                // announcements, the greeting and the subscription line.
                LoadAnnouncements();
                // ToUpper runs before the blank check, so m_strDisplayName must not be null. A
                // whitespace-only name is greeted as "User".
                txtUser.Text = ("Dear " + (string.IsNullOrWhiteSpace(Utility.m_strDisplayName.ToUpper()) ? "User" : Utility.m_strDisplayName.ToUpper()) + ", Greetings of the day!");
                SetSubscritionValidity();
            }
            catch (WebException)
            {
                MessageBox.Show(Utility.NetworkErrorMessage(), "Home", MessageBoxButton.OK);
            }
            catch (FaultException)
            {
                MessageBox.Show(Utility.TimedOutErrorMessage(), "Home", MessageBoxButton.OK);
            }
            catch (TimeoutException)
            {
                MessageBox.Show(Utility.TimedOutErrorMessage(), "Home", MessageBoxButton.OK);
            }
        }

        private void SetSubscritionValidity()
        {
            // Cleared first so that the early return for zero leaves the line empty.
            txtSubscriptionValidity.Text = "";
            int trialPeriod = Properties.Settings.Default.SubscriptionPeriod;
            DateTime currentDate = DateTime.Now;

            if (trialPeriod == 0)
                return;
            // The setting is a day count added to the current date. Example: 2 gives a red
            // background and a date two days ahead, and 10 gives dark grey and ten days ahead.
            // Negative values other than -99 also turn red. -99 matches neither branch, so it
            // keeps the current background but still shows a date 99 days back.
            if (trialPeriod <= 3 && trialPeriod != 0 && trialPeriod != -99)
            {
                txtSubscriptionValidity.Background = new SolidColorBrush(Colors.Red);
            }
            else if (trialPeriod > 3)
            {
                txtSubscriptionValidity.Background = new SolidColorBrush(Color.FromArgb(255, 57, 57, 57));
            }
            currentDate = currentDate.AddDays(trialPeriod);
            txtSubscriptionValidity.Text = ("Subscription Valid till : " + currentDate.ToString("dd-MMM-yyyy"));
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Opens the link's absolute URI with the shell's default handler, and marks the event
            // handled so no further navigation processing happens.
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }

        private void lblPTA_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Process.Start("http://www.product-site.example/");
        }

        private void lblZALLENIX_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Process.Start("http://www.vendor-site.example");
        }

        private void dgvAnouncements_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Object objItem = dgvAnouncements.SelectedItem;

            // Nothing is selected, for example after a click on an empty area, so the description
            // stays unchanged.
            if (objItem == null)
                return;

            // The cast relies on the grid rows being Announcements, as bound in LoadAnnouncements.
            m_objAnnouncement = (Announcements)objItem;
            txtDescription.Text = m_objAnnouncement.Description;
        }
        #endregion

        private void btnNotif_Click(object sender, RoutedEventArgs e)
        {
        }
    }
}
