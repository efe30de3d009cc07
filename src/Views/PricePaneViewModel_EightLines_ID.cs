using System;
using Abt.Controls.SciChart;
using Abt.Controls.SciChart.Model.DataSeries;
using Abt.Controls.SciChart.Visuals.RenderableSeries;
using Abt.Controls.SciChart.Visuals.PointMarkers;
using System.Windows.Media;
using PairTradeAnalyser.Models;

namespace PairTradeAnalyser.Views
{
    /// <summary>
    /// This is a price pane with eight lines: price, mean, and three bands on each side. All values
    /// on its Y axis are shown to two decimals.
    /// </summary>
    class PricePaneViewModel_EightLines_ID : BaseChartPaneViewModel_ID
    {
        /// <summary>
        /// The titles list follows the parameter order: series, mean, U3, U2, U1, L1, L2, L3. A
        /// null title list throws at the split below.
        /// </summary>
        public PricePaneViewModel_EightLines_ID(IntradayViewModel parentViewModel,
            PriceSeries pricesSeries, PriceSeries pricesMean, PriceSeries pricesU3, PriceSeries pricesU2, PriceSeries pricesU1, 
            PriceSeries pricesL1, PriceSeries pricesL2, PriceSeries pricesL3,  
            string strTitles)
            : base(parentViewModel)
        {

            // Titles are not trimmed, so a space after a comma stays in the series name. At least
            // eight entries are required, or indexing them below throws; any extra entries are
            // ignored.
            string[] strTitleArray = strTitles.Split(',');

            // Create a series to hold some price data
            var prices = new XyDataSeries<DateTime, double>() { SeriesName = strTitleArray[0] };
            // Only the close values are plotted, one point per time stamp. Each band keeps its own
            // time data, so the lines need not share the same time stamps.
            prices.Append(pricesSeries.TimeData, pricesSeries.CloseData);

            // Add the series to the PricePane chart with a FastLineRenderableSeries
            ChartSeriesViewModels.Add(new ChartSeriesViewModel(prices, new FastLineRenderableSeries
            {
                SeriesColor = Color.FromArgb(255, 00, 00, 255),
                PointMarker = new EllipsePointMarker() { Fill = Colors.White, Width = 1, Height = 1 } // Makes LineSeries show points (API-1409)
            }));


            // Create a series to hold some price data
            var pricesMeanseries = new XyDataSeries<DateTime, double>() { SeriesName = strTitleArray[1] };
            // The mean is the only red line; the price series is the only blue one.
            pricesMeanseries.Append(pricesMean.TimeData, pricesMean.CloseData);

            // Add the series to the PricePane chart with a FastLineRenderableSeries
            ChartSeriesViewModels.Add(new ChartSeriesViewModel(pricesMeanseries, new FastLineRenderableSeries
            {
                SeriesColor = Color.FromArgb(255, 255, 0, 0),
                PointMarker = new EllipsePointMarker() { Fill = Colors.White, Width = 1, Height = 1 } // Makes LineSeries show points (API-1409)
            }));


            // Create a series to hold some price data
            var prices3 = new XyDataSeries<DateTime, double>() { SeriesName = strTitleArray[2] };
            // U3 and L3 both use the green 29,176,16 so the outermost bands read as a pair.
            // Changing one colour means changing its partner at the lower end.
            prices3.Append(pricesU3.TimeData, pricesU3.CloseData);

            // Add the series to the PricePane chart with a FastLineRenderableSeries
            ChartSeriesViewModels.Add(new ChartSeriesViewModel(prices3, new FastLineRenderableSeries
            {
                SeriesColor = Color.FromArgb(255, 29, 176, 16),
                PointMarker = new EllipsePointMarker() { Fill = Colors.White, Width = 1, Height = 1 } // Makes LineSeries show points (API-1409)
            }));


            
            // Create a series to hold some price data
            var prices2 = new XyDataSeries<DateTime, double>() { SeriesName = strTitleArray[3] };
            // U2 is drawn in the same 61,246,218 as L2.
            prices2.Append(pricesU2.TimeData, pricesU2.CloseData);

            // Add the series to the PricePane chart with a FastLineRenderableSeries
            ChartSeriesViewModels.Add(new ChartSeriesViewModel(prices2, new FastLineRenderableSeries
            {
                SeriesColor = Color.FromArgb(255, 61, 246, 218),
                PointMarker = new EllipsePointMarker() { Fill = Colors.White, Width = 1, Height = 1 } // Makes LineSeries show points (API-1409)
            }));


            // Create a series to hold some price data
            var prices1 = new XyDataSeries<DateTime, double>() { SeriesName = strTitleArray[4] };
            // U1 shares 255,191,0 with L1, marking the innermost band pair.
            prices1.Append(pricesU1.TimeData, pricesU1.CloseData);

            // Add the series to the PricePane chart with a FastLineRenderableSeries
            ChartSeriesViewModels.Add(new ChartSeriesViewModel(prices1, new FastLineRenderableSeries
            {
                SeriesColor = Color.FromArgb(255, 255, 191, 00),
                PointMarker = new EllipsePointMarker() { Fill = Colors.White, Width = 1, Height = 1 } // Makes LineSeries show points (API-1409)
            }));

            

            // Create a series to hold some price data
            var prices1n = new XyDataSeries<DateTime, double>() { SeriesName = strTitleArray[5] };
            // The lower bands are added innermost first (L1, L2, L3), the reverse of the upper
            // bands. Series are added in this order, so the pane holds them as price, mean, U3,
            // U2, U1, L1, L2, L3.
            prices1n.Append(pricesL1.TimeData, pricesL1.CloseData);

            // Add the series to the PricePane chart with a FastLineRenderableSeries
            ChartSeriesViewModels.Add(new ChartSeriesViewModel(prices1n, new FastLineRenderableSeries
            {
                SeriesColor = Color.FromArgb(255, 255, 191, 00),
                PointMarker = new EllipsePointMarker() { Fill = Colors.White, Width = 1, Height = 1 } // Makes LineSeries show points (API-1409)
            }));


            // Create a series to hold some price data
            var prices2n = new XyDataSeries<DateTime, double>() { SeriesName = strTitleArray[6] };
            // L2 pairs with U2 by colour.
            prices2n.Append(pricesL2.TimeData, pricesL2.CloseData);

            // Add the series to the PricePane chart with a FastLineRenderableSeries
            ChartSeriesViewModels.Add(new ChartSeriesViewModel(prices2n, new FastLineRenderableSeries
            {
                SeriesColor = Color.FromArgb(255, 61, 246, 218),
                PointMarker = new EllipsePointMarker() { Fill = Colors.White, Width = 1, Height = 1 } // Makes LineSeries show points (API-1409)
            }));



            // Create a series to hold some price data
            var prices3n = new XyDataSeries<DateTime, double>() { SeriesName = strTitleArray[7] };
            // L3 pairs with U3 by colour. It is added last.
            prices3n.Append(pricesL3.TimeData, pricesL3.CloseData);

            // Add the series to the PricePane chart with a FastLineRenderableSeries
            ChartSeriesViewModels.Add(new ChartSeriesViewModel(prices3n, new FastLineRenderableSeries
            {
                SeriesColor = Color.FromArgb(255, 29, 176, 16),
                PointMarker = new EllipsePointMarker() { Fill = Colors.White, Width = 1, Height = 1 } // Makes LineSeries show points (API-1409)
            }));





            // Line Series number formatting
            YAxisTextFormatting = "0.00";
        }
    }
}
