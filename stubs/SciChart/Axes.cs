// Stand-in for the SciChart v3 chart library (not served by any registry): only the types and
// members this program calls; data series keep what is appended; nothing is drawn.
using System.Collections.ObjectModel;
using System.Windows;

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
        string Id { get; set; }

        AxisAlignment AxisAlignment { get; set; }

        string TextFormatting { get; set; }
    }

    /// <summary>
    /// An axis of a chart surface; only its settings are kept.
    /// </summary>
    public abstract class AxisBase : FrameworkElement, IAxis
    {
        /// <summary>
        /// The id of an axis that sets none; series with no YAxisId use the Y axis with this id.
        /// </summary>
        public const string DefaultAxisId = "DefaultAxisId";

        public static readonly DependencyProperty IdProperty = DependencyProperty.Register(
            "Id", typeof(string), typeof(AxisBase), new PropertyMetadata(DefaultAxisId));

        public static readonly DependencyProperty AxisAlignmentProperty = DependencyProperty.Register(
            "AxisAlignment", typeof(AxisAlignment), typeof(AxisBase), new PropertyMetadata(AxisAlignment.Default));

        public static readonly DependencyProperty TextFormattingProperty = DependencyProperty.Register(
            "TextFormatting", typeof(string), typeof(AxisBase), new PropertyMetadata(null));

        /// <summary>
        /// The id that series name in their YAxisId.
        /// </summary>
        public string Id
        {
            get { return (string)GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }

        public AxisAlignment AxisAlignment
        {
            get { return (AxisAlignment)GetValue(AxisAlignmentProperty); }
            set { SetValue(AxisAlignmentProperty, value); }
        }

        /// <summary>
        /// Format string of the axis labels, e.g. "0.00".
        /// </summary>
        public string TextFormatting
        {
            get { return (string)GetValue(TextFormattingProperty); }
            set { SetValue(TextFormattingProperty, value); }
        }
    }

    public class NumericAxis : AxisBase
    {
    }

    /// <summary>
    /// An axis of DateTime values.
    /// </summary>
    public class DateTimeAxis : AxisBase
    {
    }

    /// <summary>
    /// The axes of one direction of a surface (SciChartSurface.YAxes).
    /// </summary>
    public class AxisCollection : ObservableCollection<IAxis>
    {
    }
}
