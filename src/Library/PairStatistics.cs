using System;
using System.Collections.Generic;
using System.Linq;
using PairTradeAnalyser.Models;
using PairTradeAnalyser.PTAService;

namespace PairTradeAnalyser.Library
{
    /// <summary>
    /// The daily statistics of a pair that the end-of-day screen charts: the ratio and the spread
    /// of the two closes, their rolling mean and standard deviation, and the cash-neutral lots.
    /// </summary>
    public static class PairStatistics
    {
        /// <summary>
        /// One row a date that both symbols trade, oldest first, with the closes, their ratio and
        /// spread, and the correlation, mean and population standard deviation over the window of
        /// up to nPeriod rows that ends at that row.
        /// </summary>
        internal static List<BackTestData> GetPairHistory(IEnumerable<Symbol> colOne, IEnumerable<Symbol> colTwo, int nPeriod)
        {
            Dictionary<DateTime, double> dictTwo = new Dictionary<DateTime, double>();
            foreach (Symbol objTwo in colTwo)
                dictTwo[objTwo.SymbolDate.Date] = objTwo.Close;

            List<BackTestData> lstHistory = new List<BackTestData>();
            foreach (Symbol objOne in colOne.OrderBy(o => o.SymbolDate))
            {
                double dCloseTwo;
                if (!dictTwo.TryGetValue(objOne.SymbolDate.Date, out dCloseTwo))
                    continue;
                lstHistory.Add(new BackTestData
                {
                    TransactionDate = objOne.SymbolDate.Date,
                    LTPOne = objOne.Close,
                    LTPTwo = dCloseTwo,
                    CurrentRatio = objOne.Close / dCloseTwo,
                    CurrentSpread = objOne.Close - dCloseTwo
                });
            }

            for (int i = 0; i < lstHistory.Count; i++)
            {
                int nStart = Math.Max(0, i - nPeriod + 1);
                List<BackTestData> lstWindow = lstHistory.GetRange(nStart, i - nStart + 1);
                BackTestData objRow = lstHistory[i];

                objRow.Correlation = CalculatorEx.ComputeCoeff(lstWindow.Select(w => w.LTPOne).ToArray(), lstWindow.Select(w => w.LTPTwo).ToArray());
                objRow.PriceRatioMean = lstWindow.Average(w => w.CurrentRatio);
                objRow.PriceRatioSTD = lstWindow.Select(w => w.CurrentRatio).StandardDeviation();
                objRow.SpreadMean = lstWindow.Average(w => w.CurrentSpread);
                objRow.SpreadSTD = lstWindow.Select(w => w.CurrentSpread).StandardDeviation();
            }
            return lstHistory;
        }

        /// <summary>
        /// Fills the Utility.*_EOD lists from the pair's history: the ratio and spread series,
        /// their mean and the levels 1, 2 and 3 standard deviations above and below it, and
        /// their z-scores ((value - mean) / deviation; 0 while the deviation is 0).
        /// </summary>
        internal static void SetEODChartLists(List<BackTestData> lstHistory)
        {
            Utility.m_lstPriceRatio_EOD = ToChartData(lstHistory, r => r.CurrentRatio);
            Utility.m_lstPriceRatioChartLevelsMean_EOD = ToChartData(lstHistory, r => r.PriceRatioMean);
            Utility.m_lstPriceRatioChartLevelsU3_EOD = ToChartData(lstHistory, r => r.PriceRatioMean + 3 * r.PriceRatioSTD);
            Utility.m_lstPriceRatioChartLevelsU2_EOD = ToChartData(lstHistory, r => r.PriceRatioMean + 2 * r.PriceRatioSTD);
            Utility.m_lstPriceRatioChartLevelsU1_EOD = ToChartData(lstHistory, r => r.PriceRatioMean + r.PriceRatioSTD);
            Utility.m_lstPriceRatioChartLevelsL1_EOD = ToChartData(lstHistory, r => r.PriceRatioMean - r.PriceRatioSTD);
            Utility.m_lstPriceRatioChartLevelsL2_EOD = ToChartData(lstHistory, r => r.PriceRatioMean - 2 * r.PriceRatioSTD);
            Utility.m_lstPriceRatioChartLevelsL3_EOD = ToChartData(lstHistory, r => r.PriceRatioMean - 3 * r.PriceRatioSTD);
            Utility.m_lstPriceRatioZScore_EOD = ToChartData(lstHistory, r => ZScore(r.CurrentRatio, r.PriceRatioMean, r.PriceRatioSTD));

            Utility.m_lstSpreads_EOD = ToChartData(lstHistory, r => r.CurrentSpread);
            Utility.m_lstSpreadChartLevelsMean_EOD = ToChartData(lstHistory, r => r.SpreadMean);
            Utility.m_lstSpreadChartLevelsU3_EOD = ToChartData(lstHistory, r => r.SpreadMean + 3 * r.SpreadSTD);
            Utility.m_lstSpreadChartLevelsU2_EOD = ToChartData(lstHistory, r => r.SpreadMean + 2 * r.SpreadSTD);
            Utility.m_lstSpreadChartLevelsU1_EOD = ToChartData(lstHistory, r => r.SpreadMean + r.SpreadSTD);
            Utility.m_lstSpreadChartLevelsL1_EOD = ToChartData(lstHistory, r => r.SpreadMean - r.SpreadSTD);
            Utility.m_lstSpreadChartLevelsL2_EOD = ToChartData(lstHistory, r => r.SpreadMean - 2 * r.SpreadSTD);
            Utility.m_lstSpreadChartLevelsL3_EOD = ToChartData(lstHistory, r => r.SpreadMean - 3 * r.SpreadSTD);
            Utility.m_lstSpreadZScore_EOD = ToChartData(lstHistory, r => ZScore(r.CurrentSpread, r.SpreadMean, r.SpreadSTD));
        }

        /// <summary>
        /// The lots of each symbol (1 to 3 of each, as the intraday sizing tries them) whose cash
        /// values are closest to each other: index 0 for symbol one, 1 for symbol two.
        /// </summary>
        public static int[] GetCashNeutralLots(double dCloseOne, int nLotSizeOne, double dCloseTwo, int nLotSizeTwo)
        {
            int[][] arrMixes = { new[] { 1, 1 }, new[] { 1, 2 }, new[] { 1, 3 }, new[] { 2, 1 }, new[] { 2, 3 }, new[] { 3, 1 }, new[] { 3, 2 } };
            double dCashOne = dCloseOne * nLotSizeOne;
            double dCashTwo = dCloseTwo * nLotSizeTwo;
            return arrMixes.OrderBy(m => Math.Abs(dCashOne * m[0] / (dCashTwo * m[1]) * 100 - 100)).First();
        }

        private static List<ChartData> ToChartData(List<BackTestData> lstHistory, Func<BackTestData, double> funcValue)
        {
            return lstHistory.Select(r => new ChartData { SpreadDate = r.TransactionDate, SpreadValue = funcValue(r), S1Close = r.LTPOne, S2Close = r.LTPTwo }).ToList();
        }

        private static double ZScore(double dValue, double dMean, double dStdDev)
        {
            return dStdDev == 0 ? 0 : (dValue - dMean) / dStdDev;
        }
    }
}
