/*
 * Builds the chart pane view models for the VT chart view, each from a parent VTChart_ViewModel
 * and one or more PriceSeries. Every constructor first runs the base constructor, then fills
 * ChartSeriesViewModels by pairing a SciChart data series with a renderable series, and finally
 * sets the Y-axis label format. Three panes plot prices: eight smoothed lines (a series, a mean
 * and three upper and three lower bands), two smoothed symbols on separate axes, and raw
 * candlesticks. The fourth pane plots a 14-period RSI.
 */
using System.Windows.Media;
using Abt.Controls.SciChart;
using Abt.Controls.SciChart.Model.DataSeries;
using Abt.Controls.SciChart.Visuals.Axes;
using Abt.Controls.SciChart.Visuals.RenderableSeries;
using PairTradeAnalyser.Common;
using PairTradeAnalyser.Models;
using System;

namespace PairTradeAnalyser.Views.VT
{
    public class PricePaneViewModel_EightLines_VT : BaseChartPaneViewModel_VT
    {
        /// <summary>
        /// strTitles must hold at least eight comma-separated names, in the order series, mean, U3,
        /// U2, U1, L1, L2, L3. With fewer names, the first missing index throws
        /// IndexOutOfRangeException, and any extra names are ignored. Split does not trim, so "A,
        /// B" yields " B" with a leading space.
        /// </summary>
        public PricePaneViewModel_EightLines_VT(VTChart_ViewModel parentViewModel,
            PriceSeries pricesSeries, PriceSeries pricesMean, PriceSeries pricesU3, PriceSeries pricesU2,
            PriceSeries pricesU1, PriceSeries pricesL1, PriceSeries pricesL2,
            PriceSeries pricesL3, string strTitles) : base(parentViewModel)
        {
            string[] strTitleArray = strTitles.Split(',');

            var seriesData = new XyDataSeries<DateTime, double>() { SeriesName = strTitleArray[0] };
            // Each of the eight lines plots a 50-point moving average of the closes against
            // TimeData, not the raw closes. The same period is used in the two-line pane.
            seriesData.Append(pricesSeries.TimeData, pricesSeries.CloseData.MovingAverage(50));
            ChartSeriesViewModels.Add(new ChartSeriesViewModel(seriesData, new FastLineRenderableSeries()
            {
                SeriesColor = Color.FromArgb(255, 0, 0, 255)
            }));

            var meanData = new XyDataSeries<DateTime, double>() { SeriesName = strTitleArray[1] };
            meanData.Append(pricesMean.TimeData, pricesMean.CloseData.MovingAverage(50));
            ChartSeriesViewModels.Add(new ChartSeriesViewModel(meanData, new FastLineRenderableSeries()
            {
                SeriesColor = Color.FromArgb(255, 255, 0, 0)
            }));

            var u3Data = new XyDataSeries<DateTime, double>() { SeriesName = strTitleArray[2] };
            u3Data.Append(pricesU3.TimeData, pricesU3.CloseData.MovingAverage(50));
            // Colours are mirrored around the mean: U3 and L3, U2 and L2, and U1 and L1 each share
            // a colour, so each upper and lower pair reads as one band.
            ChartSeriesViewModels.Add(new ChartSeriesViewModel(u3Data, new FastLineRenderableSeries()
            {
                SeriesColor = Color.FromArgb(255, 29, 176, 16)
            }));

            var u2Data = new XyDataSeries<DateTime, double>() { SeriesName = strTitleArray[3] };
            u2Data.Append(pricesU2.TimeData, pricesU2.CloseData.MovingAverage(50));
            ChartSeriesViewModels.Add(new ChartSeriesViewModel(u2Data, new FastLineRenderableSeries()
            {
                SeriesColor = Color.FromArgb(255, 61, 246, 218)
            }));

            var u1Data = new XyDataSeries<DateTime, double>() { SeriesName = strTitleArray[4] };
            u1Data.Append(pricesU1.TimeData, pricesU1.CloseData.MovingAverage(50));
            ChartSeriesViewModels.Add(new ChartSeriesViewModel(u1Data, new FastLineRenderableSeries()
            {
                SeriesColor = Color.FromArgb(255, 255, 191, 0)
            }));

            var l1Data = new XyDataSeries<DateTime, double>() { SeriesName = strTitleArray[5] };
            l1Data.Append(pricesL1.TimeData, pricesL1.CloseData.MovingAverage(50));
            ChartSeriesViewModels.Add(new ChartSeriesViewModel(l1Data, new FastLineRenderableSeries()
            {
                SeriesColor = Color.FromArgb(255, 255, 191, 0)
            }));

            var l2Data = new XyDataSeries<DateTime, double>() { SeriesName = strTitleArray[6] };
            l2Data.Append(pricesL2.TimeData, pricesL2.CloseData.MovingAverage(50));
            ChartSeriesViewModels.Add(new ChartSeriesViewModel(l2Data, new FastLineRenderableSeries()
            {
                SeriesColor = Color.FromArgb(255, 61, 246, 218)
            }));

            var l3Data = new XyDataSeries<DateTime, double>() { SeriesName = strTitleArray[7] };
            l3Data.Append(pricesL3.TimeData, pricesL3.CloseData.MovingAverage(50));
            ChartSeriesViewModels.Add(new ChartSeriesViewModel(l3Data, new FastLineRenderableSeries()
            {
                SeriesColor = Color.FromArgb(255, 29, 176, 16)
            }));

            // Labels show two decimal places, so 1.2345 is displayed as 1.23.
            YAxisTextFormatting = "0.00";
        }
    }

    public class PricePaneViewModel_TwoLines_VT : BaseChartPaneViewModel_VT
    {
        /// <summary>
        /// Both symbols are smoothed with the same 50-point moving average as the eight-line pane.
        /// </summary>
        public PricePaneViewModel_TwoLines_VT(VTChart_ViewModel parentViewModel,
            PriceSeries prices_SymOne, PriceSeries prices_SymTwo,string strSymOne,string strSymTwo) : base(parentViewModel)
        {
            var symOneData = new XyDataSeries<DateTime, double>() { SeriesName = strSymOne };
            symOneData.Append(prices_SymOne.TimeData, prices_SymOne.CloseData.MovingAverage(50));
            ChartSeriesViewModels.Add(new ChartSeriesViewModel(symOneData, new FastLineRenderableSeries()
            {
                SeriesColor = Color.FromArgb(255, 0, 0, 255)
            }));

            // A separate Y axis lets two symbols at very different price levels each fill the
            // pane's height, instead of one line being flattened by the other's scale.
            var symTwoData = new XyDataSeries<DateTime, double>() { SeriesName = strSymTwo };
            symTwoData.Append(prices_SymTwo.TimeData, prices_SymTwo.CloseData.MovingAverage(50));
            // This series is bound to the axis with id "Secondary", which the chart template in
            // VTChart.xaml declares.
            ChartSeriesViewModels.Add(new ChartSeriesViewModel(symTwoData, new FastLineRenderableSeries()
            {
                SeriesColor = Color.FromArgb(255, 255, 0, 0), YAxisId = "Secondary"
            }));
            YAxisTextFormatting = "0.00";
        }
    }

    public class PricePaneViewModel_VT : BaseChartPaneViewModel_VT
    {
        /// <summary>
        /// Unlike the line panes, this pane plots unsmoothed OHLC values. Append takes the five
        /// arrays matched by index.
        /// </summary>
        public PricePaneViewModel_VT(VTChart_ViewModel parentViewModel, PriceSeries prices, string strTitle) : base(parentViewModel)
        {
            var data = new OhlcDataSeries<DateTime, double>() { SeriesName = strTitle };
            data.Append(prices.TimeData, prices.OpenData, prices.HighData, prices.LowData, prices.CloseData);
            // Candles where the close is above the open are drawn green, and those where it is
            // below are drawn red. Antialiasing is turned off for this series.
            ChartSeriesViewModels.Add(new ChartSeriesViewModel(data, new FastCandlestickRenderableSeries()
            {
                AntiAliasing = false,
                UpWickColor = Colors.Green,
                DownWickColor = Colors.Red,
                UpBodyBrush = new SolidColorBrush(Colors.Green),
                DownBodyBrush = new SolidColorBrush(Colors.Red),
            }));
            YAxisTextFormatting = "0.00";
        }
    }

    public class SecondChartsPane_VT : BaseChartPaneViewModel_VT
    {
        /// <summary>
        /// No SeriesName is given to the RSI data series, and the RSI is computed over a 14-period
        /// window.
        /// </summary>
        public SecondChartsPane_VT(VTChart_ViewModel parentViewModel, PriceSeries prices)
            : base(parentViewModel)
        {
            var rsiData = new XyDataSeries<DateTime, double>();
            rsiData.Append(prices.TimeData, prices.Rsi(14));
            ChartSeriesViewModels.Add(new ChartSeriesViewModel(rsiData, new FastLineRenderableSeries()
            {
                SeriesColor = Color.FromArgb(255, 247, 254, 46)
            }));
            // RSI values are labelled with one decimal place, for example 70.0.
            YAxisTextFormatting = "0.0";
            // This is the only pane in this file that sets a Height.
            Height = 100;
        }
    }
}
