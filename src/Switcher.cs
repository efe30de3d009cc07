using System;
using System.Windows.Controls;


namespace PairTradeAnalyser
{
    /// <summary>
    /// Switcher class for swtiching between various pages 
    /// depending on requirement.
    /// </summary>
    class Switcher
    {
        /// <summary>
        /// Static Pageswitcher of type MainWindow
        /// </summary>
        public static MainWindow pageSwitcher;


        /// <summary>
        /// To switch the view depending on the passed page.
        /// </summary>
        /// <param name="newPage">New Page to be displayed.</param>
        public static void Switch(UserControl newPage)
        {
            // pageSwitcher must be assigned before any Switch call, or this throws
            // NullReferenceException.
            pageSwitcher.Navigate(newPage);
        }
        /// <summary>
        /// This overload passes a page number rather than a control to MainWindow.Navigate.
        /// </summary>
        public static void Switch(int nPage)
        {
            pageSwitcher.Navigate(nPage);
        }
        /// <summary>
        /// To switch the view depending on the passed page and state.
        /// </summary>
        /// <param name="newPage">New Page to be displayed.</param>
        /// <param name="state">State of the window to be displayed.</param>
        public static void Switch(UserControl newPage, object state)
        {
            pageSwitcher.Navigate(newPage, state);
        }

        /// <summary>
        /// Static function to display user name
        /// </summary>
        /// <param name="strUserName">String for UserName</param>
        public static void SetUserName(string strUserName)
        {
            // Forwards the name to MainWindow, so pageSwitcher must already be set.
            pageSwitcher.SetUserName(strUserName);
        }
    }
}
