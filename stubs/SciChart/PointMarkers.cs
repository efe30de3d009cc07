// Stand-in for the SciChart v3 chart library (not served by any registry): only the types and
// members this program calls; data series keep what is appended; nothing is drawn.
using System.Windows.Controls;
using System.Windows.Media;

namespace Abt.Controls.SciChart.Visuals.PointMarkers
{
    public abstract class BasePointMarker : Control
    {
    }

    public class EllipsePointMarker : BasePointMarker
    {
        public Color Fill { get; set; }
    }
}
