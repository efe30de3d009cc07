// Stand-in for the SciChart v3 chart library (not served by any registry): only the types and
// members this program calls; data series keep what is appended; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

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
