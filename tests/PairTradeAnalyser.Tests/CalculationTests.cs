/*
 * Checks the numeric helpers behind the charts and pair statistics against small hand-worked
 * inputs. They cover moving averages, MACD, RSI, the population standard deviation and the
 * correlation coefficient from CalculatorEx. Each test stands alone and needs no setup.
 */
using System.Linq;
using PairTradeAnalyser.Common;
using PairTradeAnalyser.Models;
using Xunit;

namespace PairTradeAnalyser.Tests
{
    public class CalculationTests
    {
        [Fact]
        public void MovingAverage_IsNaNUntilFullThenAveragesTheLastValues()
        {
            // With a window of 3, the first two outputs lack enough values and are NaN. The third
            // is (1+2+3)/3 = 2, then 3 and 4 follow, so the output is as long as the input.
            double[] arrResult = new[] { 1.0, 2, 3, 4, 5 }.MovingAverage(3).ToArray();

            Assert.True(double.IsNaN(arrResult[0]));
            Assert.True(double.IsNaN(arrResult[1]));
            Assert.Equal(new[] { 2.0, 3, 4 }, arrResult.Skip(2));
        }

        [Fact]
        public void MovingAverage_WithSelector_AveragesTheSelectedValue()
        {
            var lstBars = new[] { 10.0, 20, 30 }.Select(c => new PriceBar { Close = c });

            // A window of 2 over closes 10, 20 and 30 ends with (20+30)/2 = 25.
            Assert.Equal(25.0, lstBars.MovingAverage(b => b.Close, 2).Last());
        }

        [Fact]
        public void Macd_IsSlowLessFastAverage_WithSignalOnceTheMacdStarts()
        {
            MacdPoint[] arrPoints = new[] { 1.0, 2, 3, 4, 5, 6 }.Macd(3, 2, 2).ToArray();

            Assert.True(double.IsNaN(arrPoints[1].Macd));
            // At the third value: slow (1+2+3)/3 = 2 less fast (2+3)/2 = 2.5.
            Assert.Equal(-0.5, arrPoints[2].Macd, 10);
            Assert.True(double.IsNaN(arrPoints[2].Signal));
            // The signal averages the last 2 MACD values, so it first appears at the fourth value.
            // There the MACD is slow (2+3+4)/3 = 3 less fast (3+4)/2 = 3.5, again -0.5, so the
            // signal is -0.5 and the divergence between the two is 0.
            Assert.Equal(-0.5, arrPoints[3].Signal, 10);
            Assert.Equal(0.0, arrPoints[3].Divergence, 10);
        }

        [Fact]
        public void Rsi_OfSteadyRiseIs100_AndYieldsOneValueFewer()
        {
            var lstBars = new[] { 1.0, 2, 3, 4 }.Select(c => new PriceBar { Close = c }).ToList();

            double[] arrRsi = lstBars.Rsi(2).ToArray();

            // Four closes give three RSI values, one fewer than the input. Every step is a rise,
            // so there is no loss, which puts the last value at 100.
            Assert.Equal(3, arrRsi.Length);
            Assert.True(double.IsNaN(arrRsi[0]));
            Assert.Equal(100.0, arrRsi[2]);
        }

        [Fact]
        public void StandardDeviation_IsThePopulationDeviation_AndZeroWhenEmpty()
        {
            Assert.Equal(1.0, new[] { 2.0, 4.0 }.StandardDeviation());
            // This is the population form: the mean is 5, the squared deviations sum to 32, 32/8 =
            // 4, and the square root is 2.
            Assert.Equal(2.0, new[] { 2.0, 4, 4, 4, 5, 5, 7, 9 }.StandardDeviation());
            Assert.Equal(0.0, new double[0].StandardDeviation());
        }

        [Fact]
        public void ComputeCoeff_IsPearsonR_AndZeroForMismatchedLengths()
        {
            Assert.Equal(1.0, CalculatorEx.ComputeCoeff(new[] { 1.0, 2, 3 }, new[] { 2.0, 4, 6 }), 10);
            Assert.Equal(-1.0, CalculatorEx.ComputeCoeff(new[] { 1.0, 2, 3 }, new[] { 3.0, 2, 1 }), 10);
            // Inputs of different lengths give 0 instead of throwing.
            Assert.Equal(0.0, CalculatorEx.ComputeCoeff(new[] { 1.0, 2 }, new[] { 1.0, 2, 3 }));
        }
    }
}
