using Abt.Controls.SciChart;
using PairTradeAnalyser.Common;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace PairTradeAnalyser.Views.Backtest
{
    /// <summary>
    /// Base of the back-test chart panes: the series of one pane of BacktestViewModel's chart
    /// group, with its title, axis format, height and close command.
    /// </summary>
    public class BaseChartPaneViewModel_BT : BaseViewModel, IChildPane
    {
        /// <summary>
        /// The owning back-test view model is fixed at construction and only exposed, never
        /// replaced.
        /// </summary>
        private readonly BacktestViewModel _BTViewModel;
        private readonly ObservableCollection<IChartSeriesViewModel> _chartSeriesViewModels = new ObservableCollection<IChartSeriesViewModel>();
        private string _title;
        private string _yAxisTextFormatting;

        private bool _isFirstChartPane;
        private bool _isLastChartPane;

        private double _height = double.NaN;

        protected BaseChartPaneViewModel_BT(BacktestViewModel backtestViewModel)
        {
            _BTViewModel = backtestViewModel;
            // Each pane starts with its own viewport manager, which callers may replace through
            // the setter.
            ViewportManager = new DefaultViewportManager();
        }

        public BacktestViewModel BacktestModel
        {
            get { return _BTViewModel; }
        }

        public ObservableCollection<IChartSeriesViewModel> ChartSeriesViewModels
        {
            get { return _chartSeriesViewModels; }
        }

        public ICommand ClosePaneCommand { get; set; }

        public IViewportManager ViewportManager { get; set; }

        public string YAxisTextFormatting
        {
            get { return _yAxisTextFormatting; }
            set
            {
                if (_yAxisTextFormatting == value) return;
                _yAxisTextFormatting = value;
                OnPropertyChanged("YAxisTextFormatting");
            }
        }

        public string Title
        {
            get { return _title; }
            set
            {
                if (_title == value)
                    return;
                _title = value;
                OnPropertyChanged("Title");
            }
        }

        /// <summary>
        /// The first and last flags are set from outside as panes are added; this class does not
        /// enforce that only one pane holds each.
        /// </summary>
        public bool IsFirstChartPane
        {
            get { return _isFirstChartPane; }
            set
            {
                if (_isFirstChartPane == value) return;

                _isFirstChartPane = value;
                OnPropertyChanged("IsFirstChartPane");
            }
        }

        public bool IsLastChartPane
        {
            get { return _isLastChartPane; }
            set
            {
                if (_isLastChartPane == value) return;

                _isLastChartPane = value;
                OnPropertyChanged("IsLastChartPane");
            }
        }

        public void ZoomExtents()
        {
        }

        /// <summary>
        /// Gets/sets the height of the ChartPane; NaN lets the pane take its share of the group.
        /// </summary>
        public double Height
        {
            get { return _height; }
            set
            {
                if (System.Math.Abs(_height - value) < double.Epsilon) return;

                _height = value;
                OnPropertyChanged("Height");
            }
        }
    }
}
