/*
 * Builds a backtest chart pane that draws one price series as candlesticks, green for rising bars
 * and red for falling ones, with two-decimal y-axis labels.
 */
using Abt.Controls.SciChart;
using Abt.Controls.SciChart.Model.DataSeries;
using Abt.Controls.SciChart.Visuals.RenderableSeries;

using PairTradeAnalyser.Models;

using System;
using System.Linq;
using System.Windows.Media;

namespace PairTradeAnalyser.Views.Backtest
{
    class PricePaneViewModel_Backtest: BaseChartPaneViewModel_BT
    {
        /// <summary>
        /// The title becomes the name of the single series in this pane.
        /// </summary>
        public PricePaneViewModel_Backtest(BacktestViewModel parentViewModel, PriceSeries prices, String strTitle):
            base( parentViewModel)
        {
            // Create data-series and get it all data from the members
            var ohlcDataSeries = new OhlcDataSeries<DateTime, double>{ SeriesName = strTitle };
            // Appends the five parallel arrays in one call, so each time entry pairs with the
            // open, high, low and close at the same index.
            ohlcDataSeries.Append(prices.TimeData, prices.OpenData, prices.HighData, prices.LowData, prices.CloseData);

            // Add the series, and setup a candlestick series to represent the price data
            ChartSeriesViewModels.Add(new ChartSeriesViewModel(ohlcDataSeries,
            new FastCandlestickRenderableSeries
            {
                AntiAliasing = false,
                UpWickColor = Colors.Green,
                DownWickColor = Colors.Red,
                UpBodyBrush = new SolidColorBrush(Colors.Green),
                DownBodyBrush = new SolidColorBrush(Colors.Red)                
            }));


            YAxisTextFormatting = "0.00";
        }
    }
}
