/*
 * Builds a backtest chart pane of eight line series: a price series, its mean, and three upper and
 * three lower bands, each plotting close values against time. The price line is blue and the mean
 * red, while U3 and L3 share one green, U2 and L2 one turquoise, and U1 and L1 one amber. Names
 * for all eight come from a single comma-separated title string, in argument order.
 */
using Abt.Controls.SciChart;
using Abt.Controls.SciChart.Model.DataSeries;
using Abt.Controls.SciChart.Visuals.Axes;
using Abt.Controls.SciChart.Visuals.RenderableSeries;

using PairTradeAnalyser.Models;

using System;
using System.Linq;
using System.Windows.Media;

namespace PairTradeAnalyser.Views.Backtest
{
    class PricePaneViewModel_EightLines_Backtest: BaseChartPaneViewModel_BT
    {
        public PricePaneViewModel_EightLines_Backtest(BacktestViewModel parentViewModel, PriceSeries pricesSeries, PriceSeries pricesMean, PriceSeries pricesU3, PriceSeries pricesU2, PriceSeries pricesU1, PriceSeries pricesL1, PriceSeries pricesL2, PriceSeries pricesL3, String strTitles ):
            base( parentViewModel )
        {
            // Index 0 names the price series, 1 the mean, 2 to 4 U3 to U1 and 5 to 7 L1 to L3; a
            // string with fewer than eight comma-separated parts makes a later index throw
            // IndexOutOfRangeException. Spaces after commas stay part of the names, so "A, B"
            // yields " B" for the second.
            String[] strSeries = strTitles.Split(',');

            var priceSeriesSeries = new XyDataSeries<DateTime, double> { SeriesName = strSeries[0] };
            // Only the close values are plotted; the open, high and low of each input are not used
            // here.
            priceSeriesSeries.Append(pricesSeries.TimeData, pricesSeries.CloseData);
            ChartSeriesViewModels.Add(new ChartSeriesViewModel(priceSeriesSeries, 
                new FastLineRenderableSeries { SeriesColor= Color.FromArgb(255,0,0,255) } ));

            var priceSeriesMean = new XyDataSeries<DateTime, double> { SeriesName = strSeries[1] };
            priceSeriesMean.Append(pricesMean.TimeData, pricesMean.CloseData);
            ChartSeriesViewModels.Add(new ChartSeriesViewModel(priceSeriesMean,
                new FastLineRenderableSeries { SeriesColor = Color.FromArgb(255,255,0,0) }));

            var prices_U3 = new XyDataSeries<DateTime, double> { SeriesName = strSeries[2] };
            prices_U3.Append(pricesU3.TimeData, pricesU3.CloseData);
            ChartSeriesViewModels.Add(new ChartSeriesViewModel(prices_U3,
                new FastLineRenderableSeries { SeriesColor = Color.FromArgb (255,29,176,16)}));

            var prices_U2 = new XyDataSeries<DateTime, double> { SeriesName = strSeries[3] };
            prices_U2.Append(pricesU2.TimeData, pricesU2.CloseData);
            ChartSeriesViewModels.Add(new ChartSeriesViewModel(prices_U2,
                new FastLineRenderableSeries { SeriesColor = Color.FromArgb(255,61,246,218)}));

            var prices_U1 = new XyDataSeries<DateTime, double> { SeriesName = strSeries[4] };
            prices_U1.Append(pricesU1.TimeData, pricesU1.CloseData);
            ChartSeriesViewModels.Add(new ChartSeriesViewModel(prices_U1,
                new FastLineRenderableSeries { SeriesColor = Color.FromArgb(255, 255,191, 0) }));

            var prices_L1 = new XyDataSeries<DateTime, double> { SeriesName = strSeries[5] };
            prices_L1.Append(pricesL1.TimeData, pricesL1.CloseData);
            ChartSeriesViewModels.Add(new ChartSeriesViewModel(prices_L1,
                new FastLineRenderableSeries { SeriesColor = Color.FromArgb(255,255,191 , 0) }));

            var prices_L2 = new XyDataSeries<DateTime, double> { SeriesName = strSeries[6] };
            prices_L2.Append(pricesL2.TimeData, pricesL2.CloseData);
            ChartSeriesViewModels.Add(new ChartSeriesViewModel(prices_L2,
                new FastLineRenderableSeries { SeriesColor = Color.FromArgb(255, 61,246, 218) }));

            var prices_L3 = new XyDataSeries<DateTime, double> { SeriesName = strSeries[7] };
            prices_L3.Append(pricesL3.TimeData, pricesL3.CloseData);
            ChartSeriesViewModels.Add(new ChartSeriesViewModel(prices_L3,
                new FastLineRenderableSeries { SeriesColor = Color.FromArgb(255,29,176,16) }));


            YAxisTextFormatting = "0.00";
        }


    }
}
