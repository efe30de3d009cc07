using Abt.Controls.SciChart;
using PairTradeAnalyser.Common;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace PairTradeAnalyser.Views
{
    /// <summary>
    /// Base of the chart panes of the end-of-day, back-test and virtual-trade charts: the series
    /// of one pane, its title, its place in the group and the viewport manager it shares with
    /// the other panes of a draw.
    /// </summary>
    public class BaseChartPaneViewModel : BaseViewModel, IChildPane
    {
        private readonly BaseViewModel _parentViewModel;
        private readonly ObservableCollection<IChartSeriesViewModel> _chartSeriesViewModels = new ObservableCollection<IChartSeriesViewModel>();
        private string _title;
        private string _yAxisTextFormatting;

        private bool _isFirstChartPane;
        private bool _isLastChartPane;

        private double _height = double.NaN;

        protected BaseChartPaneViewModel(BaseViewModel parentViewModel)
        {
            _parentViewModel = parentViewModel;
            // Each pane starts with its own viewport manager; the parent's DrawCharts gives the
            // top pane the shared one through the setter.
            ViewportManager = new DefaultViewportManager();
        }

        /// <summary>
        /// The chart view model that owns this pane (EODViewModel for the end-of-day panes).
        /// </summary>
        public BaseViewModel ParentViewModel
        {
            get { return _parentViewModel; }
        }

        public ObservableCollection<IChartSeriesViewModel> ChartSeriesViewModels
        {
            get { return _chartSeriesViewModels; }
        }

        /// <summary>
        /// Set on the bottom panes only; it removes the pane from the parent's ChartPaneViewModels.
        /// </summary>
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
                if (_title == value) return;
                _title = value;
                OnPropertyChanged("Title");
            }
        }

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
        /// Height of the pane; NaN (the default) leaves the height to the chart group.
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
