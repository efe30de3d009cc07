/*
 * Builds a chart pane that draws a price series as candlesticks, green for up and red for down.
 * The constructor copies the time, open, high, low and close arrays into an OHLC series named by
 * the title. It then adds that series with its candlestick renderer to the base class's series
 * list and sets the Y axis labels to two decimals.
 */
using System.Windows.Media;
using Abt.Controls.SciChart.Model.DataSeries;
using Abt.Controls.SciChart.Visuals.RenderableSeries;
using PairTradeAnalyser.Models;

namespace PairTradeAnalyser.Views
{
    public class PricePaneViewModel : BaseChartPaneViewModel
    {
        public PricePaneViewModel(EODViewModel parentViewModel, PriceSeries prices, string strTitle)
            : base(parentViewModel)
        {
            var priceSeries = new OhlcDataSeries<System.DateTime, double>
            {
                SeriesName = strTitle,
            };
            priceSeries.Append(prices.TimeData, prices.OpenData, prices.HighData, prices.LowData, prices.CloseData);

            ChartSeriesViewModels.Add(new Abt.Controls.SciChart.ChartSeriesViewModel(priceSeries,
                new FastCandlestickRenderableSeries
                {
                    AntiAliasing = false,
                    UpWickColor = Colors.Green,
                    DownWickColor = Colors.Red,
                    UpBodyBrush = new SolidColorBrush(Colors.Green),
                    DownBodyBrush = new SolidColorBrush(Colors.Red)
                })
            );

            this.YAxisTextFormatting = "0.00";
        }
    }
}
