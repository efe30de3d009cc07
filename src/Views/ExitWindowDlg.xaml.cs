/*
 * A user control whose OK button ends the whole process with exit code 0 through Environment.Exit,
 * not just its own window.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace PairTradeAnalyser.Views
{
    /// <summary>
    /// Interaction logic for ExitWindowDlg.xaml
    /// </summary>
    public partial class ExitWindowDlg : UserControl
    {
        public ExitWindowDlg()
        {
            InitializeComponent();
        }
        #region controls interactions      
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            Environment.Exit(0);
        }
    }
}
#endregion
