/*
 * Checks PriceSeries, a list of PriceBar that exposes each bar field as a column in bar order and
 * computes an RSI over the closes.
 */
using System;
using System.Linq;
using PairTradeAnalyser.Common;
using PairTradeAnalyser.Models;
using Xunit;

namespace PairTradeAnalyser.Tests
{
    public class PriceSeriesTests
    {
        [Fact]
        public void Columns_AreTheBarsFieldsInOrder()
        {
            var dtDay = new DateTime(2024, 12, 13);
            var series = new PriceSeries
            {
                new PriceBar(dtDay, 10, 12, 9, 11, 100),
                new PriceBar(dtDay.AddDays(1), 11, 13, 10, 12, 200)
            };

            Assert.Equal(new[] { dtDay, dtDay.AddDays(1) }, series.TimeData);
            Assert.Equal(new[] { 10.0, 11 }, series.OpenData);
            Assert.Equal(new[] { 12.0, 13 }, series.HighData);
            Assert.Equal(new[] { 9.0, 10 }, series.LowData);
            Assert.Equal(new[] { 11.0, 12 }, series.CloseData);
        }

        [Fact]
        public void Rsi_OfEqualRisesAndFallsIs50()
        {
            var series = new PriceSeries();
            series.AddRange(new[] { 1.0, 2, 1, 2 }.Select(c => new PriceBar { Close = c }));

            // With period 2, the changes +1, -1, +1 form two windows, each with one rise and one
            // fall of 1, so RSI = 100 - 100 / (1 + 1) = 50; the first value is NaN.
            double[] arrRsi = series.Rsi(2).ToArray();

            Assert.True(double.IsNaN(arrRsi[0]));
            Assert.Equal(new[] { 50.0, 50 }, arrRsi.Skip(1));
        }
    }
}
