/*
 * Builds chart pane view models whose lines are daily close prices plotted against dates. Each
 * constructor turns its PriceSeries arguments into named XyDataSeries in argument order. It pairs
 * each one with a line renderer of a fixed color and adds the pair to the ChartSeriesViewModels
 * collection from BaseChartPaneViewModel. One pane overlays a price, its mean, three upper bands
 * and three lower bands. The other overlays two symbols, and the second gets its own Y axis.
 */
using System;
using System.Windows.Media;
using Abt.Controls.SciChart;
using Abt.Controls.SciChart.Model.DataSeries;
using Abt.Controls.SciChart.Visuals.Axes;
using Abt.Controls.SciChart.Visuals.RenderableSeries;
using PairTradeAnalyser.Models;

namespace PairTradeAnalyser.Views
{
    #region Price Pane View Models

    public class PricePaneViewModel_EightLines : BaseChartPaneViewModel
    {
        /// <summary>
        /// The series are added in the order price, mean, U3, U2, U1, L1, L2, L3. Each matching
        /// upper and lower band gets the same color (U1 with L1, U2 with L2, U3 with L3), so each
        /// pair sits symmetrically around the mean.
        /// </summary>
        public PricePaneViewModel_EightLines(EODViewModel parentViewModel, PriceSeries pricesSeries, 
            PriceSeries pricesMean, PriceSeries pricesU3, PriceSeries pricesU2, PriceSeries pricesU1,
            PriceSeries pricesL1, PriceSeries pricesL2, PriceSeries pricesL3, string strTitles)
            : base(parentViewModel)
        {
            // strTitles must hold at least eight comma-separated names, one per series in
            // parameter order. Fewer names throw IndexOutOfRangeException at the first missing
            // index, and extra names are ignored. Names are not trimmed, so "Price, Mean" gives
            // the second series a leading space.
            string[] strTitleArray = strTitles.Split(',');

            // Series #1
            var dataSeries1 = new XyDataSeries<DateTime, double> { SeriesName = strTitleArray[0] };
            // X values come from TimeData and Y values from CloseData, paired element by element,
            // so only closing prices are drawn.
            dataSeries1.Append(pricesSeries.TimeData, pricesSeries.CloseData);

            ChartSeriesViewModels.Add(new ChartSeriesViewModel(dataSeries1,
                new FastLineRenderableSeries() { SeriesColor = Color.FromArgb(255, 0, 0, 255) }));

            // Series #2
            var dataSeries2 = new XyDataSeries<DateTime, double> { SeriesName = strTitleArray[1] };
            dataSeries2.Append(pricesMean.TimeData, pricesMean.CloseData);

            ChartSeriesViewModels.Add(new ChartSeriesViewModel(dataSeries2,
                new FastLineRenderableSeries() { SeriesColor = Color.FromArgb(255, 255, 0, 0) }));

            // Series #3
            var dataSeries3 = new XyDataSeries<DateTime, double> { SeriesName = strTitleArray[2] };
            dataSeries3.Append(pricesU3.TimeData, pricesU3.CloseData);

            ChartSeriesViewModels.Add(new ChartSeriesViewModel(dataSeries3,
                new FastLineRenderableSeries() { SeriesColor = Color.FromArgb(255, 29, 176, 16) }));

            // Series #4
            var dataSeries4 = new XyDataSeries<DateTime, double> { SeriesName = strTitleArray[3] };
            dataSeries4.Append(pricesU2.TimeData, pricesU2.CloseData);

            ChartSeriesViewModels.Add(new ChartSeriesViewModel(dataSeries4,
                new FastLineRenderableSeries() { SeriesColor = Color.FromArgb(255, 61, 246, 218) }));

            // Series #5
            var dataSeries5 = new XyDataSeries<DateTime, double> { SeriesName = strTitleArray[4] };
            dataSeries5.Append(pricesU1.TimeData, pricesU1.CloseData);

            ChartSeriesViewModels.Add(new ChartSeriesViewModel(dataSeries5,
                new FastLineRenderableSeries() { SeriesColor = Color.FromArgb(255, 255, 191, 0) }));

            // Series #6
            var dataSeries6 = new XyDataSeries<DateTime, double> { SeriesName = strTitleArray[5] };
            dataSeries6.Append(pricesL1.TimeData, pricesL1.CloseData);

            ChartSeriesViewModels.Add(new ChartSeriesViewModel(dataSeries6,
                new FastLineRenderableSeries() { SeriesColor = Color.FromArgb(255, 255, 191, 0) }));

            // Series #7
            var dataSeries7 = new XyDataSeries<DateTime, double> { SeriesName = strTitleArray[6] };
            dataSeries7.Append(pricesL2.TimeData, pricesL2.CloseData);

            ChartSeriesViewModels.Add(new ChartSeriesViewModel(dataSeries7,
                new FastLineRenderableSeries() { SeriesColor = Color.FromArgb(255, 61, 246, 218) }));

            // Series #8
            var dataSeries8 = new XyDataSeries<DateTime, double> { SeriesName = strTitleArray[7] };
            dataSeries8.Append(pricesL3.TimeData, pricesL3.CloseData);

            ChartSeriesViewModels.Add(new ChartSeriesViewModel(dataSeries8,
                new FastLineRenderableSeries() { SeriesColor = Color.FromArgb(255, 29, 176, 16) }));
        }
    }

    public class PricePaneViewModel_TwoLines : BaseChartPaneViewModel
    {
        /// <summary>
        /// The first symbol stays on the pane's default Y axis, and only the second series is given
        /// a separate axis.
        /// </summary>
        public PricePaneViewModel_TwoLines(EODViewModel parentViewModel, PriceSeries prices_SymOne, PriceSeries prices_SymTwo, string strSymOne, string strSymTwo)
            : base(parentViewModel)
        {
            // Series #1
            var dataSeries0 = new XyDataSeries<DateTime, double> { SeriesName = strSymOne };
            dataSeries0.Append(prices_SymOne.TimeData, prices_SymOne.CloseData);

            ChartSeriesViewModels.Add(new ChartSeriesViewModel(dataSeries0,
                new FastLineRenderableSeries() { SeriesColor = Color.FromArgb(255, 0, 0, 255) }));

            // Series #2
            var dataSeries1 = new XyDataSeries<DateTime, double> { SeriesName = strSymTwo };
            dataSeries1.Append(prices_SymTwo.TimeData, prices_SymTwo.CloseData);

            // YAxisId "SecondaryAxis" ties this renderer to the left-aligned NumericAxis created
            // here, labelled with two decimals. The second symbol is therefore scaled
            // independently of the first.
            ChartSeriesViewModels.Add(new ChartSeriesViewModel(dataSeries1,
                new FastLineRenderableSeries()
                {
                    SeriesColor = Color.FromArgb(255, 255, 0, 0),
                    YAxis = new NumericAxis { AxisAlignment = AxisAlignment.Left, TextFormatting = "0.00" },
                    YAxisId = "SecondaryAxis"
                }));
        }
    }
    #endregion Price Pane View Models
}
