using Abt.Controls.SciChart;
using PairTradeAnalyser.Common;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace PairTradeAnalyser.Views.VT
{
    /// <summary>
    /// Base of the virtual-trade chart panes: the series of one pane with its title, axis format,
    /// place in the group and height, as the pane template binds them.
    /// </summary>
    public class BaseChartPaneViewModel_VT : BaseViewModel, IChildPane
    {
        /// <summary>
        /// The owning virtual-trade chart view model is fixed at construction and only exposed,
        /// never replaced.
        /// </summary>
        private readonly VTChart_ViewModel _VTViewModel;
        private readonly ObservableCollection<IChartSeriesViewModel> _chartSeriesViewModels = new ObservableCollection<IChartSeriesViewModel>();
        private string _title;
        private string _yAxisTextFormatting;

        private bool _isFirstChartPane;
        private bool _isLastChartPane;

        private double _height = double.NaN;

        protected BaseChartPaneViewModel_VT(VTChart_ViewModel vtChartViewModel)
        {
            _VTViewModel = vtChartViewModel;
            // Each pane starts with its own viewport manager; DrawCharts gives the top pane the
            // one of the draw through the setter.
            ViewportManager = new DefaultViewportManager();
        }

        public VTChart_ViewModel VTChartModel
        {
            get { return _VTViewModel; }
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
                // Setters return early on equal values, so PropertyChanged fires only on a real
                // change and bindings don't loop.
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
        /// The first and last flags are set by DrawCharts as panes are added; this class does not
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
        /// Gets/sets the height of the ChartPane. NaN lets the group share the height among the
        /// panes; the indicator pane sets a fixed 100.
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
