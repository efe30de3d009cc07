/*
 * Collects two price files and their column layouts for a backtest on external data. On load,
 * every column combo gets the letters A to Z with default selections, and the browse buttons fill
 * the path boxes. Backtest validates the symbol, lot size and path fields before it closes the
 * host window with a true dialog result. The opener can then pull the entered values from
 * GetExternalData.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using PairTradeAnalyser.Library;


namespace PairTradeAnalyser.Views
{
    /// <summary>
    /// Interaction logic for UserDataUpload.xaml
    /// </summary>
    public partial class UserDataUpload : UserControl
    {
        /// <summary>
        /// Set to true only by the Close button handler; the constructor and every other handler
        /// set it back to false, so it reflects the last button action.
        /// </summary>
        public bool m_IsClosed;

        public UserDataUpload()
        {
            m_IsClosed = false;
            InitializeComponent();
        }

        /// <summary>
        /// Fills only the first path box. Cancelling the file dialog leaves the previous path in
        /// place.
        /// </summary>
        private void btnUpload_Click(object sender, RoutedEventArgs e)
        {
            m_IsClosed = false;
            OpenFileDialog openfiledialog = new OpenFileDialog();
            openfiledialog.DefaultExt = ".xlsx";
            openfiledialog.Filter = "Excel|*.xlsx;*.xls;*.csv";
            if (openfiledialog.ShowDialog() == true)
            {
                this.txtPath.Text = openfiledialog.FileName;
            }
        }

        /// <summary>
        /// Combo defaults are applied on every load, so any earlier column choices return to D for
        /// Close and A for the rest.
        /// </summary>
        private void UploadExternalDataScreen_Loaded(object sender, RoutedEventArgs e)
        {
            m_IsClosed = false;
            LoadAllCombos();
            this.lblMessage.Content = "Above column values are taken from uploaded document.\n"
                                 + "Please Change the columns if values are wrong.";
        }

        /// <summary>
        /// On failure, one message lists every missing or non-numeric field and the dialog stays
        /// open. Only a fully valid form closes with a true result.
        /// </summary>
        private void btnBacktest_Click(object sender, RoutedEventArgs e)
        {
            m_IsClosed = false;
            string strMsg = string.Empty;

            if (!ValidateExtDataControls(ref strMsg))
            {
                MessageBox.Show(strMsg, "Upload External Data", MessageBoxButton.OK);
                return;
            }

            // The opener reads GetExternalData() of this same dialog once it has closed with OK.
            Window parent = Window.GetWindow(this);
            parent.DialogResult = true;
            parent.Close();
        }

        private void btnUploadTwo_Click(object sender, RoutedEventArgs e)
        {
            m_IsClosed = false;
            OpenFileDialog openfiledialog = new OpenFileDialog();
            openfiledialog.DefaultExt = ".xlsx";
            openfiledialog.Filter = "Excel|*.xlsx;*.xls;*.csv";
            if (openfiledialog.ShowDialog() == true)
            {
                this.txtPathTwo.Text = openfiledialog.FileName;
            }
        }

        /// <summary>
        /// All ten combos share one array of the letters A to Z, so choices are limited to the
        /// first 26 spreadsheet columns. Index 3 makes D the default Close column for both files,
        /// while Date, Open, High and Low default to index 0, which is column A.
        /// </summary>
        private void LoadAllCombos()
        {
            string[] arrColumns = new string[] { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" };
            this.cboClose.ItemsSource = arrColumns;
            this.cboClose.SelectedIndex = 3;
            this.cboDate.ItemsSource = arrColumns;
            this.cboDate.SelectedIndex = 0;
            this.cboOpen.ItemsSource = arrColumns;
            this.cboOpen.SelectedIndex = 0;
            this.cboHigh.ItemsSource = arrColumns;
            this.cboHigh.SelectedIndex = 0;
            this.cboLow.ItemsSource = arrColumns;
            this.cboLow.SelectedIndex = 0;

            this.cboCloseTwo.ItemsSource = arrColumns;
            this.cboCloseTwo.SelectedIndex = 3;
            this.cboDateTwo.ItemsSource = arrColumns;
            this.cboDateTwo.SelectedIndex = 0;
            this.cboOpenTwo.ItemsSource = arrColumns;
            this.cboOpenTwo.SelectedIndex = 0;
            this.cboHighTwo.ItemsSource = arrColumns;
            this.cboHighTwo.SelectedIndex = 0;
            this.cboLowTwo.ItemsSource = arrColumns;
            this.cboLowTwo.SelectedIndex = 0;

        }

        /// <summary>
        /// Returns sixteen strings whose meaning comes only from position. Entries 0 to 7 hold the
        /// first symbol's symbol, path, close, date, lot size, open, high and low, and entries 8 to
        /// 15 repeat that layout for the second symbol. Lot sizes come back as the entered text.
        /// </summary>
        public List<string> GetExternalData()
        {
            List<string> lstPassedValues = new List<string>();

            lstPassedValues.Add(this.txtSymbolOne.Text); //SYMBOL
            lstPassedValues.Add(this.txtPath.Text); //PATH
            lstPassedValues.Add(this.cboClose.Text); //CLOSE //DEFAULT
            lstPassedValues.Add(this.cboDate.Text); //DATE
            lstPassedValues.Add(this.txtLotSizeOne.Text); //LOTSIZE
            lstPassedValues.Add(this.cboOpen.Text); //OPEN
            lstPassedValues.Add(this.cboHigh.Text); //HIGH
            lstPassedValues.Add(this.cboLow.Text); //LOW

            lstPassedValues.Add(this.txtSymbolTwo.Text); //SYMBOL TWO
            lstPassedValues.Add(this.txtPathTwo.Text); //PATH TWO
            lstPassedValues.Add(this.cboCloseTwo.Text); //CLOSE //DEFAULT
            lstPassedValues.Add(this.cboDateTwo.Text); //DATE
            lstPassedValues.Add(this.txtLotSizeTwo.Text); //LOTSIZE
            lstPassedValues.Add(this.cboOpenTwo.Text); //OPEN
            lstPassedValues.Add(this.cboHighTwo.Text); //HIGH
            lstPassedValues.Add(this.cboLowTwo.Text); //LOW

            return lstPassedValues;
        }

        /// <summary>
        /// Runs every check instead of stopping at the first failure, and adds one
        /// carriage-return-separated line per problem after a fixed heading. For example, a blank
        /// second symbol plus a non-numeric first lot size gives two lines and a false result. The
        /// heading is built even when all checks pass.
        /// </summary>
        private bool ValidateExtDataControls(ref string strResult)
        {
            bool isValid = true;

            StringBuilder sbControls = new StringBuilder();
            sbControls.Append("Following fields cannot be empty :");

            if (string.IsNullOrEmpty(txtSymbolOne.Text))
            {
                isValid = false;
                sbControls.Append("\rSymbolOne");
            }
            // The numeric test runs only on non-empty text, so an empty lot size reports one line,
            // not two.
            if (string.IsNullOrEmpty(txtLotSizeOne.Text))
            {
                isValid = false;
                sbControls.Append("\rSymbolOne LotSize");
            }
            else if (!Utility.IsNumeric(txtLotSizeOne.Text))
            {
                isValid = false;
                sbControls.Append("\rLotSizeOne should be numeric value");
            }
            if (string.IsNullOrEmpty(txtPath.Text))
            {
                isValid = false;
                sbControls.Append("\rSymbolOne Path");
            }


            if (string.IsNullOrEmpty(txtSymbolTwo.Text))
            {
                isValid = false;
                sbControls.Append("\rSymbolTwo");
            }
            if (string.IsNullOrEmpty(txtLotSizeTwo.Text))
            {
                isValid = false;
                sbControls.Append("\rSymbolTwo LotSize");
            }
            else if (!Utility.IsNumeric(txtLotSizeTwo.Text))
            {
                isValid = false;
                sbControls.Append("\rSymbolTwo LotSize should be numeric value");
            }
            if (string.IsNullOrEmpty(txtPathTwo.Text))
            {
                isValid = false;
                sbControls.Append("\rSymbolTwo Path");
            }

             
            strResult = sbControls.ToString();
            return isValid;
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            m_IsClosed = true;
            Window parent = Window.GetWindow(this);

            if (parent != null)
            {
                parent.Close();
            }
        }
    }
}
