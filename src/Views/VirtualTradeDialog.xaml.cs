/*
 * Lets the user review and adjust a proposed trade on two symbols. InitializeParameters must run
 * before the control loads, because the Loaded handler copies its fields into the labels and text
 * boxes. Clicking either signal label flips the direction. Submit parses the boxes back into the
 * fields and closes with a true result, after which the caller reads them through GetUserData;
 * Cancel closes with a false result.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using PairTradeAnalyser.Library;

namespace PairTradeAnalyser.Views
{
    /// <summary>
    /// Interaction logic for VirtualTradeDialog.xaml
    /// </summary>
    public partial class VirtualTradeDialog : UserControl
    {
        private string _SymbolOne = string.Empty;
        private string _SymbolTwo = string.Empty;
        private double _LTPOne;
        private double _LTPTwo;
        private int _QtyOne;
        private int _QtyTwo;
        /// <summary>
        /// True shows BUY for the first symbol and SELL for the second; false shows the reverse.
        /// </summary>
        private bool _Recommendation;

        public VirtualTradeDialog()
        {
            InitializeComponent();
        }

        public void InitializeParameters(string SymbolOne, string SymbolTwo, double LTPOne, double LTPTwo, bool Recommendation, int QtyOne, int QtyTwo)
        {
            _SymbolOne = SymbolOne;
            _SymbolTwo = SymbolTwo;
            _LTPOne = LTPOne;
            _LTPTwo = LTPTwo;

            _QtyOne = QtyOne;
            _QtyTwo = QtyTwo;
            _Recommendation = Recommendation;
        }

        /// <summary>
        /// The prices and quantities hold parsed entries only after a successful Submit; otherwise
        /// they are the values given to InitializeParameters. The direction flag includes any label
        /// clicks, even when the dialog was cancelled.
        /// </summary>
        public void GetUserData(ref double LTPOne, ref double LTPTwo, ref bool Recommendation, ref int QtyOne, ref int QtyTwo)
        {
            LTPOne = _LTPOne;
            LTPTwo = _LTPTwo;
            QtyOne = _QtyOne;
            QtyTwo = _QtyTwo;
            Recommendation = _Recommendation;
        }

        /// <summary>
        /// Values are formatted with the current culture, the same culture Convert uses when
        /// SetUserData parses them, so an unchanged price such as 101.5 round-trips.
        /// </summary>
        private void VirtualTradeDialogScreen_Loaded(object sender, RoutedEventArgs e)
        {
            this.lblSymbolOne.Content = _SymbolOne;
            this.lblSymbolTwo.Content = _SymbolTwo;
            this.txtLTPOne.Text = _LTPOne.ToString();
            this.txtLTPTwo.Text = _LTPTwo.ToString();
            this.txtQtyOne.Text = _QtyOne.ToString();
            this.txtQtyTwo.Text = _QtyTwo.ToString();

            SetSignals();
        }

        private void SetSignals()
        {
            if (!_Recommendation)
            {
                this.lblRecOne.Content = "SELL"; this.lblRecTwo.Content = "BUY";
                this.lblRecOne.Background = new SolidColorBrush(Colors.Red);
                this.lblRecTwo.Background = new SolidColorBrush(Colors.Green);
            }
            else
            {
                this.lblRecOne.Content = "BUY"; this.lblRecTwo.Content = "SELL";
                this.lblRecOne.Background = new SolidColorBrush(Colors.Green);
                this.lblRecTwo.Background = new SolidColorBrush(Colors.Red);
            }
        }

        /// <summary>
        /// Both labels toggle the one shared flag, so they swap together and one side always shows
        /// BUY while the other shows SELL.
        /// </summary>
        private void lblRecOne_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _Recommendation = !_Recommendation;
            SetSignals();
        }

        private void lblRecTwo_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _Recommendation = !_Recommendation;
            SetSignals();
        }

        private void btSubmit_Click(object sender, RoutedEventArgs e)
        {
            if (!SetUserData())
                return;

            Window parent = Window.GetWindow(this);

            if (parent != null)
            {
                parent.DialogResult = true;
                parent.Close(); 
            }
        }

        /// <summary>
        /// All four boxes are checked before any field is assigned, so a rejected entry leaves
        /// every stored value unchanged. The first invalid box ends the check, so each attempt
        /// shows at most one message.
        /// </summary>
        private bool SetUserData()
        {
            if (!Utility.IsDouble(this.txtLTPOne.Text))
            {
                MessageBox.Show("Trade price for " + _SymbolOne + " is not valid");
                return false;
            }

            if (!Utility.IsDouble(this.txtLTPTwo.Text))
            {
                MessageBox.Show("Trade price for " + _SymbolTwo + " is not valid");
                return false;
            }

            if (!Utility.IsNumeric(this.txtQtyOne.Text))
            {
                MessageBox.Show("Quantity for " + _SymbolOne + " is not valid");
                return false;
            }

            if (!Utility.IsNumeric(this.txtQtyTwo.Text))
            {
                MessageBox.Show("Quantity for " + _SymbolTwo + " is not valid");
                return false;
            }

            _LTPOne = Convert.ToDouble(this.txtLTPOne.Text);
            _LTPTwo = Convert.ToDouble(this.txtLTPTwo.Text);
            _QtyOne = Convert.ToInt32(this.txtQtyOne.Text);
            _QtyTwo = Convert.ToInt32(this.txtQtyTwo.Text);

            return true;

        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Window parent = Window.GetWindow(this);

            if (parent != null)
            {
                parent.DialogResult = false;
                parent.Close();
            }
        }
    }
}
