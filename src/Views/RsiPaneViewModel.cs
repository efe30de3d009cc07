/*
 * Builds a chart pane that plots a price series' closing prices against its timestamps as one
 * solid line, shown with one-decimal axis labels in a pane 100 units high.
 */
using System;
using Abt.Controls.SciChart;
using Abt.Controls.SciChart.Model.DataSeries;
using Abt.Controls.SciChart.Visuals.RenderableSeries;
using PairTradeAnalyser.Models;
using System.Windows.Media;


namespace PairTradeAnalyser.Views
{
    public class RsiPaneViewModel : BaseChartPaneViewModel
    {
        public RsiPaneViewModel(EODViewModel parentViewModel, PriceSeries prices)
            : base(parentViewModel)
        {
            var xyDataSeries = new XyDataSeries<DateTime, double>();
            // Each TimeData entry is paired with the CloseData entry at the same index.
            xyDataSeries.Append(prices.TimeData, prices.CloseData);
            this.ChartSeriesViewModels.Add(new ChartSeriesViewModel(xyDataSeries, new FastLineRenderableSeries { SeriesColor = Color.FromArgb(255, 247, 254, 46) }));

            this.YAxisTextFormatting = "0.0";
            this.Height = 100;
        }
    }
}
