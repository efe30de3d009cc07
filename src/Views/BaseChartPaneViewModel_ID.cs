/*
 * A chart pane view model for the intraday view. It keeps a reference to the IntradayViewModel it
 * belongs to, an observable collection of series view models, and bindable title, axis-format,
 * first/last-position and height properties. Each setter raises a property change only when the
 * value differs, so bindings skip redundant refreshes. The constructor is protected, so only
 * derived panes create it, and it installs a DefaultViewportManager that callers may later
 * replace.
 */
using Abt.Controls.SciChart;
using PairTradeAnalyser.Common;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace PairTradeAnalyser.Views
{
    public class BaseChartPaneViewModel_ID : BaseViewModel, IChildPane
    {
        private readonly IntradayViewModel _IDViewModel;
        /// <summary>
        /// Created once and never reassigned, so bindings track series through collection-change
        /// events rather than through a property change.
        /// </summary>
        private readonly ObservableCollection<IChartSeriesViewModel> _chartSeriesViewModels = new ObservableCollection<IChartSeriesViewModel>();
        private string _title;
        private string _yAxisTextFormatting;

        private bool _isFirstChartPane;
        private bool _isLastChartPane;

        /// <summary>
        /// Starts as NaN, so a new pane has no fixed height until one is assigned.
        /// </summary>
        private double _height = double.NaN;

        protected BaseChartPaneViewModel_ID(IntradayViewModel intradayViewModel)
        {
            _IDViewModel = intradayViewModel;
            // Assigned here so ViewportManager is non-null from construction onward.
            ViewportManager = new DefaultViewportManager();
        }

        public IntradayViewModel IntradayModel
        {
            get { return _IDViewModel; }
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
        /// Gets/sets the height of the ChartPane. This is bound to a SciChartSurface.ChartModifierPane.Height
        /// </summary>
        /// <remarks>Can be NaN, in which case a height will be divvied up to all ChartPanes based on the StretchFactor</remarks>
        public double Height
        {
            get { return _height; }
            set
            {
                // When either the stored or the new value is NaN, the difference is NaN and the
                // comparison is false. So, for example, setting NaN over NaN still stores it and
                // raises Height again.
                if (System.Math.Abs(_height - value) < double.Epsilon) return;
                
                _height = value;
                OnPropertyChanged("Height");
            }
        }
    }
}
