/*
 * Shows a day-by-day profit and loss table for a two-leg position in which one leg is sold and the
 * other bought. SetQVPLInputs must supply the inputs before the Loaded handler runs. That handler
 * computes one row per data point, newest first, sets the labels and binds the rows to the grid.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using PairTradeAnalyser.Models;
using System.Collections.ObjectModel;

namespace PairTradeAnalyser.Views
{
    /// <summary>
    /// Interaction logic for ProfitLoss.xaml
    /// </summary>
    public partial class ProfitLoss : UserControl
    {
        /// <summary>
        /// Stays null until SetQVPLInputs is called, in which case the Loaded handler does nothing.
        /// </summary>
        private QVPLInputs _qvplInputs;

        public ProfitLoss()
        {
            InitializeComponent();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Window window = Window.GetWindow(this);
            if (window != null)
            {
                window.Close();
            }
        }

        public void SetQVPLInputs(QVPLInputs qvplInputs)
        {
            _qvplInputs = qvplInputs;
        }

        private void ProfitLossScreen_Loaded(object sender, RoutedEventArgs e)
        {
            if (_qvplInputs == null)
            {
                return;
            }

            double entryLTPOne = _qvplInputs.EntryLTPOne;
            double entryLTPTwo = _qvplInputs.EntryLTPTwo;
            int lotSizeOne = _qvplInputs.LotSizeOne;
            int lotSizeTwo = _qvplInputs.LotSizeTwo;
            int quantityOne = _qvplInputs.QuantityOne;
            int quantityTwo = _qvplInputs.QuantityTwo;

            // With no data rows the method returns before the labels are set, so the labels and
            // grid keep their XAML contents.
            if (_qvplInputs.Data == null || _qvplInputs.Data.Count < 1)
            {
                return;
            }

            ObservableCollection<QVProfitLoss> colProfitLoss = new ObservableCollection<QVProfitLoss>();
            int iSerialNo = 1;
            // Ordering by TDate descending makes serial number 1 the latest date.
            foreach (QVPLData data in _qvplInputs.Data.OrderByDescending(o => o.TDate))
            {
                QVProfitLoss profitLoss = new QVProfitLoss();
                profitLoss.SNo = iSerialNo++;
                profitLoss.TDate = data.TDate;
                profitLoss.DateDisplay = data.TDate.ToString("dd-MMM-yyyy");
                profitLoss.LTPOne = data.LTPOne;
                profitLoss.LTPTwo = data.LTPTwo;

                // With IsSell, leg one gains when its price falls and leg two gains when its price
                // rises; otherwise the signs swap. Example: entry 100, LTPOne 95, lot 50, quantity
                // 2 gives 500, and entry 200, LTPTwo 198, lot 25, quantity 1 gives -50.
                if (_qvplInputs.IsSell)
                {
                    profitLoss.ByActionOne = Math.Round((entryLTPOne - data.LTPOne) * lotSizeOne * quantityOne, 2);
                    profitLoss.ByActionTwo = Math.Round((data.LTPTwo - entryLTPTwo) * lotSizeTwo * quantityTwo, 2);
                }
                else
                {
                    profitLoss.ByActionOne = Math.Round((data.LTPOne - entryLTPOne) * lotSizeOne * quantityOne, 2);
                    profitLoss.ByActionTwo = Math.Round((entryLTPTwo - data.LTPTwo) * lotSizeTwo * quantityTwo, 2);
                }

                // The two already-rounded legs are summed, giving 450 in the example above.
                profitLoss.NetAmount = Math.Round(profitLoss.ByActionOne + profitLoss.ByActionTwo, 2);

                colProfitLoss.Add(profitLoss);
            }

            lblSymOne.Content = _qvplInputs.SymbolOne;
            lblSymTwo.Content = _qvplInputs.SymbolTwo;

            if (_qvplInputs.IsSell)
            {
                lblActionOne.Content = "By Sell";
                lblActionTwo.Content = "By Buy";
            }
            else
            {
                lblActionOne.Content = "By Buy";
                lblActionTwo.Content = "By Sell";
            }

            dgvResults.DataContext = colProfitLoss;
        }
    }
}
