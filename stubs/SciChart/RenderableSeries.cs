// Stand-in for the SciChart v3 chart library (not served by any registry): only the types and
// members this program calls; data series keep what is appended; nothing is drawn.
using System.Windows.Media;
using Abt.Controls.SciChart.Model.DataSeries;
using Abt.Controls.SciChart.Visuals.Axes;
using Abt.Controls.SciChart.Visuals.PointMarkers;

namespace Abt.Controls.SciChart.Visuals.RenderableSeries
{
    public interface IRenderableSeries
    {
        IDataSeries DataSeries { get; set; }

        Color SeriesColor { get; set; }
    }

    /// <summary>
    /// How a series would be drawn; only the settings are kept.
    /// </summary>
    public abstract class BaseRenderableSeries : IRenderableSeries
    {
        public bool AntiAliasing { get; set; } = true;

        public Color SeriesColor { get; set; }

        /// <summary>
        /// Id of the Y axis the series is drawn against.
        /// </summary>
        public string YAxisId { get; set; }

        public IAxis YAxis { get; set; }

        public BasePointMarker PointMarker { get; set; }

        public IDataSeries DataSeries { get; set; }
    }

    public class FastLineRenderableSeries : BaseRenderableSeries
    {
    }

    public class FastCandlestickRenderableSeries : BaseRenderableSeries
    {
        public Color UpWickColor { get; set; }

        public Color DownWickColor { get; set; }

        public Brush UpBodyBrush { get; set; }

        public Brush DownBodyBrush { get; set; }
    }
}
