// Stand-in for the SciChart v3 chart library (not served by any registry): only the types and
// members this program calls; data series keep what is appended; nothing is drawn.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Markup;

namespace Abt.Controls.SciChart.ChartModifiers
{
    /// <summary>
    /// A mouse behaviour of a chart surface; it acts only while IsEnabled.
    /// </summary>
    public interface IChartModifier
    {
        bool IsEnabled { get; set; }
    }

    public abstract class ChartModifierBase : FrameworkElement, IChartModifier
    {
    }

    /// <summary>
    /// Several modifiers set on one surface.
    /// </summary>
    [ContentProperty("ChildModifiers")]
    public class ModifierGroup : ChartModifierBase
    {
        private readonly ObservableCollection<IChartModifier> m_ChildModifiers = new ObservableCollection<IChartModifier>();

        public ModifierGroup()
        {
            // Children share the group's DataContext, so their bindings see what the group sees.
            m_ChildModifiers.CollectionChanged += (sender, e) =>
            {
                if (e.NewItems == null) return;
                foreach (var child in e.NewItems)
                {
                    AddLogicalChild(child);
                }
            };
        }

        public ObservableCollection<IChartModifier> ChildModifiers
        {
            get { return m_ChildModifiers; }
        }
    }

    /// <summary>
    /// Would zoom to a rectangle dragged with the mouse.
    /// </summary>
    public class RubberBandXyZoomModifier : ChartModifierBase
    {
    }

    /// <summary>
    /// Would pan the chart as the mouse drags it.
    /// </summary>
    public class ZoomPanModifier : ChartModifierBase
    {
    }
}
