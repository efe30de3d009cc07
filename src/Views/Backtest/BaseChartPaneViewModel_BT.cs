namespace PairTradeAnalyser.Views.Backtest
{
    /// <summary>
    /// Base of the back-test chart panes, whose owner is BacktestViewModel.
    /// </summary>
    public class BaseChartPaneViewModel_BT : BaseChartPaneViewModel
    {
        protected BaseChartPaneViewModel_BT(BacktestViewModel backtestViewModel) : base(backtestViewModel)
        {
        }
    }
}
