/*
 * Checks the pair statistics against hand-worked numbers. GetPairHistory joins two close series on
 * their shared dates and adds rolling spread, ratio and correlation figures. SetEODChartLists
 * turns that history into static chart lists on Utility, which the second test reads back.
 * GetCashNeutralLots picks lot multiples for the two legs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PairTradeAnalyser.Library;
using PairTradeAnalyser.Models;
using PairTradeAnalyser.PTAService;
using Xunit;

namespace PairTradeAnalyser.Tests
{
    public class PairStatisticsTests
    {
        /// <summary>
        /// Makes one bar per day, with the i-th close dated dtStart plus i days, so two calls with
        /// shifted starts overlap only on some dates.
        /// </summary>
        private static List<Symbol> Bars(DateTime dtStart, params double[] arrCloses)
        {
            return arrCloses.Select((c, i) => new Symbol { SymbolDate = dtStart.AddDays(i), Close = c }).ToList();
        }

        [Fact]
        public void GetPairHistory_JoinsTheCommonDatesOldestFirst_WithRollingStatistics()
        {
            DateTime dtStart = new DateTime(2026, 1, 5);
            List<Symbol> lstOne = Bars(dtStart, 10, 12, 14, 16);
            List<Symbol> lstTwo = Bars(dtStart.AddDays(1), 6, 7, 8, 9);
            // Series one now runs newest first and series two oldest first, so the output order
            // must come from the join itself; the common dates are the 6th to the 8th.
            lstOne.Reverse();

            List<BackTestData> lstHistory = PairStatistics.GetPairHistory(lstOne, lstTwo, 2);

            Assert.Equal(new[] { dtStart.AddDays(1), dtStart.AddDays(2), dtStart.AddDays(3) }, lstHistory.Select(h => h.TransactionDate));
            BackTestData objLast = lstHistory.Last();
            // On the last common date the closes are 16 and 8: ratio 16 / 8 = 2 and spread 16 - 8
            // = 8.
            Assert.Equal(2.0, objLast.CurrentRatio);
            Assert.Equal(8.0, objLast.CurrentSpread);
            // The window of 2 holds the spreads 7 and 8 and the ratios 2 and 2.
            Assert.Equal(7.5, objLast.SpreadMean);
            // 0.5 is the population deviation of 7 and 8; the sample deviation would be about
            // 0.707.
            Assert.Equal(0.5, objLast.SpreadSTD);
            Assert.Equal(0.0, objLast.PriceRatioSTD);
            Assert.Equal(1.0, objLast.Correlation, 10);
        }

        [Fact]
        public void SetEODChartLists_GivesLevelsAroundTheMean_AndZScores()
        {
            List<BackTestData> lstHistory = PairStatistics.GetPairHistory(
                Bars(new DateTime(2026, 1, 5), 10, 12, 15), Bars(new DateTime(2026, 1, 5), 5, 5, 5), 3);

            // The results land in static fields on Utility rather than a return value, so the
            // asserts below read shared state set by this call.
            PairStatistics.SetEODChartLists(lstHistory);

            // Spreads 5, 7, 10: mean 22/3, population deviation sqrt(38/9).
            double dMean = 22.0 / 3, dStd = Math.Sqrt(38.0 / 9);
            Assert.Equal(new[] { 5.0, 7, 10 }, Utility.m_lstSpreads_EOD.Select(c => c.SpreadValue));
            Assert.Equal(dMean + 2 * dStd, Utility.m_lstSpreadChartLevelsU2_EOD.Last().SpreadValue, 10);
            Assert.Equal(dMean - 3 * dStd, Utility.m_lstSpreadChartLevelsL3_EOD.Last().SpreadValue, 10);
            Assert.Equal((10 - dMean) / dStd, Utility.m_lstSpreadZScore_EOD.Last().SpreadValue, 10);
            // A single-row window has no deviation, so its z-score is 0.
            Assert.Equal(0.0, Utility.m_lstPriceRatioZScore_EOD.First().SpreadValue);
            Assert.Equal(3.0, Utility.m_lstPriceRatio_EOD.Last().SpreadValue);
        }

        /// <summary>
        /// Cash per lot is close times lot size. For 100 × 50 = 5000 against 250 × 40 = 10000, lots
        /// of 2 and 1 give 10000 each. For 300 × 10 = 3000 against 100 × 10 = 1000, lots of 1 and 3
        /// give 3000 each.
        /// </summary>
        [Theory]
        [InlineData(100, 50, 250, 40, 2, 1)]
        [InlineData(100, 10, 100, 10, 1, 1)]
        [InlineData(300, 10, 100, 10, 1, 3)]
        public void GetCashNeutralLots_PicksTheMixWithTheClosestCashValues(double dCloseOne, int nLotOne, double dCloseTwo, int nLotTwo, int nExpectedOne, int nExpectedTwo)
        {
            Assert.Equal(new[] { nExpectedOne, nExpectedTwo }, PairStatistics.GetCashNeutralLots(dCloseOne, nLotOne, dCloseTwo, nLotTwo));
        }
    }
}
