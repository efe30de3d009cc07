using Abt.Controls.SciChart;
using Abt.Controls.SciChart.Model.DataSeries;
using Abt.Controls.SciChart.Visuals.RenderableSeries;

using PairTradeAnalyser.Models;

using System;
using System.Linq;
using System.Windows.Media;

namespace PairTradeAnalyser.Views.Backtest
{
    class SecondChartsPane_BackTest : BaseChartPaneViewModel_BT
    {
        public SecondChartsPane_BackTest(BacktestViewModel parentViewModel, PriceSeries prices) :
            base(parentViewModel)
        {
            // Create data-series and get it all data from the members
            var priceSeries = new XyDataSeries<DateTime, double>();
            // The series has no name, so nothing labels it in a legend.
            priceSeries.Append(prices.TimeData, prices.CloseData);

            // Add the series, and setup a line series to represent the data
            ChartSeriesViewModels.Add(new ChartSeriesViewModel(priceSeries,
                new FastLineRenderableSeries { SeriesColor = Color.FromArgb(255, 247,254, 46) }));

            // The indicator pane uses one decimal and a fixed height of 100 so it stays small
            // beneath the price pane.
            YAxisTextFormatting = "0.0";
            Height = 100;
        }
    }
}
