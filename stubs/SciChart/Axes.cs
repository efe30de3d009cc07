// Stand-in for the SciChart v3 chart library (not served by any registry): only the types and
// members this program calls; data series keep what is appended; nothing is drawn.
namespace Abt.Controls.SciChart.Visuals.Axes
{
    public enum AxisAlignment
    {
        Left,
        Right,
        Top,
        Bottom,
        Default
    }

    public interface IAxis
    {
        AxisAlignment AxisAlignment { get; set; }

        string TextFormatting { get; set; }
    }

    public abstract class AxisBase : IAxis
    {
        public AxisAlignment AxisAlignment { get; set; } = AxisAlignment.Default;

        /// <summary>
        /// Format string of the axis labels, e.g. "0.00".
        /// </summary>
        public string TextFormatting { get; set; }
    }

    public class NumericAxis : AxisBase
    {
    }
}
