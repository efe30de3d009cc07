// Stand-in for the SciChart v3 chart library (not served by any registry): only the types and
// members this program calls; data series keep what is appended; nothing is drawn.
using System;
using System.Windows.Input;
using Abt.Controls.SciChart.Model.DataSeries;
using Abt.Controls.SciChart.Visuals;
using Abt.Controls.SciChart.Visuals.RenderableSeries;

namespace Abt.Controls.SciChart
{
    /// <summary>
    /// An inclusive range of point indices (a chart's visible X range).
    /// </summary>
    public class IndexRange
    {
        public IndexRange()
        {
        }

        public IndexRange(int min, int max)
        {
            Min = min;
            Max = max;
        }

        public int Min { get; set; }

        public int Max { get; set; }
    }

    /// <summary>
    /// Lets a view model steer the chart surface it is bound to.
    /// </summary>
    public interface IViewportManager : ISciChartController
    {
    }

    /// <summary>
    /// A viewport manager that passes zoom requests on to the surface whose ViewportManager it is.
    /// Until it is set on a surface the requests do nothing.
    /// </summary>
    public class DefaultViewportManager : IViewportManager
    {
        private SciChartSurface m_Surface;

        /// <summary>
        /// The surface this manager is attached to, or null.
        /// </summary>
        public SciChartSurface Surface
        {
            get { return m_Surface; }
        }

        /// <summary>
        /// Called by SciChartSurface when this manager is set on it (surface) or taken off it (null).
        /// </summary>
        internal void AttachSurface(SciChartSurface surface)
        {
            m_Surface = surface;
        }

        /// <summary>
        /// Zooms the attached surface to its data; nothing is animated.
        /// </summary>
        public void AnimateZoomExtents(TimeSpan duration)
        {
            ZoomExtents();
        }

        public void ZoomExtents()
        {
            if (m_Surface != null)
            {
                m_Surface.ZoomExtents();
            }
        }
    }

    /// <summary>
    /// A pane of a SciChartGroup.
    /// </summary>
    public interface IChildPane
    {
        string Title { get; set; }

        void ZoomExtents();

        ICommand ClosePaneCommand { get; set; }
    }

    /// <summary>
    /// A command that runs an action, whatever its parameter; it can always execute.
    /// </summary>
    public class ActionCommand : ActionCommand<object>
    {
        public ActionCommand(Action execute)
            : base(execute == null ? null : new Action<object>(parameter => execute()))
        {
        }
    }

    /// <summary>
    /// A command that runs an action on its parameter (cast to T; null if it is not a T); it can
    /// always execute.
    /// </summary>
    public class ActionCommand<T> : ICommand where T : class
    {
        private readonly Action<T> m_Execute;

        public ActionCommand(Action<T> execute)
        {
            if (execute == null) throw new ArgumentNullException("execute");
            m_Execute = execute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            m_Execute(parameter as T);
        }
    }

    /// <summary>
    /// A data series together with the series that would draw it.
    /// </summary>
    public interface IChartSeriesViewModel
    {
        IDataSeries DataSeries { get; set; }

        IRenderableSeries RenderSeries { get; set; }
    }

    public class ChartSeriesViewModel : IChartSeriesViewModel
    {
        /// <summary>
        /// Pairs the two and gives the data series to the renderable series.
        /// </summary>
        public ChartSeriesViewModel(IDataSeries dataSeries, IRenderableSeries renderSeries)
        {
            DataSeries = dataSeries;
            RenderSeries = renderSeries;
            if (renderSeries != null)
            {
                renderSeries.DataSeries = dataSeries;
            }
        }

        public IDataSeries DataSeries { get; set; }

        public IRenderableSeries RenderSeries { get; set; }
    }
}
