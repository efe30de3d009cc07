using System.Windows.Controls;

namespace PairTradeAnalyser.Views.VT
{
    /// <summary>
    /// Chart of a virtual trade's pair (Utility._SymbolOneVTChart and _SymbolTwoVTChart): a top
    /// pane and a lower pane chosen in the two combos, drawn by its VTChart_ViewModel.
    /// </summary>
    public partial class VTChart : UserControl
    {
        #region constructor

        /// <summary>
        /// Each view makes its own view model, so a new view does not reuse the history cached for
        /// an earlier pair.
        /// </summary>
        public VTChart()
        {
            InitializeComponent();
        }

        #endregion constructor

        #region events

        /// <summary>
        /// Each choice in either combo redraws the panes. The combo's binding has already stored
        /// the choice, and the view model draws nothing until both combos hold one.
        /// </summary>
        private void cboChart_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (viewModel.SelectionChangedCommand.CanExecute(null))
            {
                viewModel.SelectionChangedCommand.Execute(null);
            }
        }

        #endregion events
    }
}
