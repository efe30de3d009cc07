// Stand-in for the SciChart v3 chart library (not served by any registry): only the types and
// members this program calls; data series keep what is appended; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Abt.Controls.SciChart.ChartModifiers;
using Abt.Controls.SciChart.Visuals.Axes;

// The XAML namespace of the library, as its documentation writes it.
[assembly: XmlnsDefinition("http://schemas.abtsoftware.co.uk/scichart", "Abt.Controls.SciChart.Visuals")]
[assembly: XmlnsDefinition("http://schemas.abtsoftware.co.uk/scichart", "Abt.Controls.SciChart.Visuals.Axes")]
[assembly: XmlnsDefinition("http://schemas.abtsoftware.co.uk/scichart", "Abt.Controls.SciChart.ChartModifiers")]

namespace Abt.Controls.SciChart.Visuals
{
    /// <summary>
    /// Zoom requests a view model can make of a chart.
    /// </summary>
    public interface ISciChartController
    {
        void AnimateZoomExtents(TimeSpan duration);

        void ZoomExtents();
    }

    /// <summary>
    /// A chart surface. It holds its series and viewport manager; nothing is drawn.
    /// </summary>
    public class SciChartSurface : Control
    {
        private readonly AxisCollection m_YAxes = new AxisCollection();

        public SciChartSurface()
        {
            // Axes and modifiers are logical children, so their bindings see the surface's DataContext.
            m_YAxes.CollectionChanged += (sender, e) =>
            {
                if (e.NewItems == null) return;
                foreach (var axis in e.NewItems)
                {
                    AddLogicalChild(axis);
                }
            };
        }

        public static readonly DependencyProperty XAxisProperty = DependencyProperty.Register(
            "XAxis", typeof(IAxis), typeof(SciChartSurface), new PropertyMetadata(null, OnLogicalChildChanged));

        public IAxis XAxis
        {
            get { return (IAxis)GetValue(XAxisProperty); }
            set { SetValue(XAxisProperty, value); }
        }

        /// <summary>
        /// The Y axes; each series is drawn against the one whose Id is its YAxisId.
        /// </summary>
        public AxisCollection YAxes
        {
            get { return m_YAxes; }
        }

        public static readonly DependencyProperty ChartModifierProperty = DependencyProperty.Register(
            "ChartModifier", typeof(IChartModifier), typeof(SciChartSurface), new PropertyMetadata(null, OnLogicalChildChanged));

        public IChartModifier ChartModifier
        {
            get { return (IChartModifier)GetValue(ChartModifierProperty); }
            set { SetValue(ChartModifierProperty, value); }
        }

        private static void OnLogicalChildChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var surface = (SciChartSurface)d;
            if (e.OldValue != null) surface.RemoveLogicalChild(e.OldValue);
            if (e.NewValue != null) surface.AddLogicalChild(e.NewValue);
        }

        /// <summary>
        /// The key last given to SetRuntimeLicenseKey, or null.
        /// </summary>
        public static string RuntimeLicenseKey { get; private set; }

        public static void SetRuntimeLicenseKey(string keyCode)
        {
            RuntimeLicenseKey = keyCode;
        }

        public static readonly DependencyProperty SeriesSourceProperty = DependencyProperty.Register(
            "SeriesSource", typeof(IEnumerable<IChartSeriesViewModel>), typeof(SciChartSurface),
            new PropertyMetadata(null));

        /// <summary>
        /// The series shown on this surface.
        /// </summary>
        public IEnumerable<IChartSeriesViewModel> SeriesSource
        {
            get { return (IEnumerable<IChartSeriesViewModel>)GetValue(SeriesSourceProperty); }
            set { SetValue(SeriesSourceProperty, value); }
        }

        public static readonly DependencyProperty ViewportManagerProperty = DependencyProperty.Register(
            "ViewportManager", typeof(IViewportManager), typeof(SciChartSurface),
            new PropertyMetadata(null, OnViewportManagerChanged));

        /// <summary>
        /// The viewport manager whose zoom requests reach this surface.
        /// </summary>
        public IViewportManager ViewportManager
        {
            get { return (IViewportManager)GetValue(ViewportManagerProperty); }
            set { SetValue(ViewportManagerProperty, value); }
        }

        private static void OnViewportManagerChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var surface = (SciChartSurface)d;
            var oldManager = e.OldValue as DefaultViewportManager;
            if (oldManager != null && oldManager.Surface == surface)
            {
                oldManager.AttachSurface(null);
            }
            var newManager = e.NewValue as DefaultViewportManager;
            if (newManager != null)
            {
                newManager.AttachSurface(surface);
            }
        }

        /// <summary>
        /// Would fit the axes to the data; nothing is drawn, so there is nothing to do.
        /// </summary>
        public void ZoomExtents()
        {
        }
    }

    /// <summary>
    /// Lists chart panes, one item per pane (ItemsSource and ItemTemplate are set in XAML).
    /// </summary>
    public class SciChartGroup : ItemsControl
    {
        /// <summary>
        /// Surfaces that share a group id would line up their Y axes.
        /// </summary>
        public static readonly DependencyProperty VerticalChartGroupProperty = DependencyProperty.RegisterAttached(
            "VerticalChartGroup", typeof(string), typeof(SciChartGroup), new PropertyMetadata(null));

        public static string GetVerticalChartGroup(DependencyObject element)
        {
            return (string)element.GetValue(VerticalChartGroupProperty);
        }

        public static void SetVerticalChartGroup(DependencyObject element, string value)
        {
            element.SetValue(VerticalChartGroupProperty, value);
        }
    }
}
