namespace PairTradeAnalyser.Views.VT
{
    /// <summary>
    /// Base of the virtual-trade chart panes, whose owner is VTChart_ViewModel.
    /// </summary>
    public class BaseChartPaneViewModel_VT : BaseChartPaneViewModel
    {
        protected BaseChartPaneViewModel_VT(VTChart_ViewModel vtChartViewModel) : base(vtChartViewModel)
        {
        }
    }
}
