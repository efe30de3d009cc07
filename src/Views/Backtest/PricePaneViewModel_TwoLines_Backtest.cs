/*
 * Builds a backtest chart pane plotting the close prices of two symbols as lines, blue on the
 * default y-axis and red on its own right-hand axis, so symbols at different price levels each get
 * their own scale.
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
    class PricePaneViewModel_TwoLines_Backtest: BaseChartPaneViewModel_BT
    {
        public PricePaneViewModel_TwoLines_Backtest(BacktestViewModel parentViewModel, PriceSeries prices_SymOne, PriceSeries prices_SymTwo, String strSymOne, String strSymTwo) :
            base(parentViewModel)
        {
            // Each symbol name is used as its series name.
            var xyDataSeries_One = new XyDataSeries<DateTime, double> { SeriesName = strSymOne  };
            xyDataSeries_One.Append(prices_SymOne.TimeData, prices_SymOne.CloseData);
            ChartSeriesViewModels.Add(new ChartSeriesViewModel(xyDataSeries_One,
                new FastLineRenderableSeries { SeriesColor= Color.FromArgb(255,0,0,255) } ));

            var xyDataSeries_Two = new XyDataSeries<DateTime, double> { SeriesName = strSymTwo  };
            xyDataSeries_Two.Append(prices_SymTwo.TimeData, prices_SymTwo.CloseData);
            ChartSeriesViewModels.Add(new ChartSeriesViewModel(xyDataSeries_Two,
                new FastLineRenderableSeries
                {
                    SeriesColor = Color.FromArgb(255, 255, 0, 0),
                    YAxis = new NumericAxis { 
                                                AxisAlignment = AxisAlignment.Right,
                                                TextFormatting = "0.00"
                                            },
                    YAxisId = "SecondaryAxis"
                                
                }));
            // Sets two-decimal labels on the pane's main y-axis; the secondary axis carries its
            // own format above.
            YAxisTextFormatting = "0.00";
        }
    }
}
