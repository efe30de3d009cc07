/*
 * Builds a price pane that draws the close prices of two symbols as line series over time. The
 * first series uses the pane's default y-axis and the second uses its own axis. Each series is
 * named after its symbol and added to the base class's ChartSeriesViewModels.
 */
using System;
using System.Windows.Media;

using Abt.Controls.SciChart;
using Abt.Controls.SciChart.Model.DataSeries;
using Abt.Controls.SciChart.Visuals.RenderableSeries;
using Abt.Controls.SciChart.Visuals.Axes;

using PairTradeAnalyser.Models;
    
namespace PairTradeAnalyser.Views
{
#region SciChart pine line graph test   
    public class PricePaneViewModel_TwoLines_ID : BaseChartPaneViewModel_ID
    {
        public PricePaneViewModel_TwoLines_ID(IntradayViewModel parentViewModel, PriceSeries prices_SymOne, PriceSeries prices_SymTwo, string strSymOne, string strSymTwo)
            : base(parentViewModel)
        {
            #region Left Axis
            //Two line in graph : Strat
            var xyDataSeries_One = new XyDataSeries<DateTime, double> { SeriesName = strSymOne };
            // Appends each time with the close price at the same index, giving one point per pair.
            xyDataSeries_One.Append(prices_SymOne.TimeData, prices_SymOne.CloseData);
            ChartSeriesViewModels.Add(new ChartSeriesViewModel(xyDataSeries_One,
                new FastLineRenderableSeries { SeriesColor = Color.FromArgb(255, 0, 0, 255) }));
            #endregion

            #region Second Axis
            //Two line in graph : Strat
            var xyDataSeries = new XyDataSeries<DateTime, double> { SeriesName = strSymTwo };
            xyDataSeries.Append(prices_SymTwo.TimeData, prices_SymTwo.CloseData); 

            // Opaque red line. YAxisId binds it to a separate axis, so its prices get their own
            // scale instead of sharing the first series' axis.
            ChartSeriesViewModels.Add(new ChartSeriesViewModel(xyDataSeries,
                new FastLineRenderableSeries { SeriesColor = Color.FromArgb(255, 255, 0, 0), 
                    //Required by left axis at the moment, because of the bug in scichart, right axis does not work   
                    YAxis = new NumericAxis { AxisAlignment = AxisAlignment.Left, TextFormatting = "0.00" },
                    YAxisId = "SecondaryAxis"}));
            #endregion
            //Two line in graph : End
        }
    }
}
#endregion
