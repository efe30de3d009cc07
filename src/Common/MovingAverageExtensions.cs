/*
 * Lazily turns a sequence of values into indicator series (moving averages, MACD points, RSI).
 * Each input is fed into one or more MovingAverage instances, and a result is yielded per input.
 * Every call builds its own averages, so state lasts only for one enumeration. A NaN from an
 * average passes into the derived values rather than being computed on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PairTradeAnalyser.Models;

namespace PairTradeAnalyser.Common
{
    /**
     * Extension Methods for Moving Average to provide the
     * indicators, RSI, MACD, etc
     */
    public static class MovingAverageExtensions
    {
        /// <summary>
        /// Pushes each selected value before reading Current, so output length equals input length.
        /// </summary>
        public static IEnumerable<double> MovingAverage<T>(this IEnumerable<T> inputStream, Func<T, double> selector, int period)
        {
            var movingAverage = new MovingAverage(period);
            foreach (var item in inputStream)
            {
                movingAverage.Push(selector(item));
                yield return movingAverage.Current;
            }
        }
        public static IEnumerable<double> MovingAverage(this IEnumerable<double> inputStream, int period)
        {
            var movingAverage = new MovingAverage(period);
            foreach (var item in inputStream)
            {
                movingAverage.Push(item);
                yield return movingAverage.Current;
            }
        }
        public static IEnumerable<MacdPoint> Macd(this IEnumerable<double> inputStream, int slow, int fast, int signal)
        {
            var slowMa = new MovingAverage(slow);
            var fastMa = new MovingAverage(fast);
            var signalMa = new MovingAverage(signal);

            foreach (var item in inputStream)
            {
                // Both averages receive the same item, and the value is slow minus fast.
                var macdVal = slowMa.Push(item).Current - fastMa.Push(item).Current;
                // Only defined MACD values reach the signal average, so its window starts filling
                // at the first non-NaN MACD.
                var signalVal = double.IsNaN( macdVal ) ? double.NaN : signalMa.Push(macdVal).Current;
                var divergence = double.IsNaN(macdVal) || double.IsNaN(signalVal) ? double.NaN : macdVal - signalVal;
                yield return new MacdPoint { Macd = macdVal, Signal = signalVal, Divergence = divergence };
            }
        }
        public static IEnumerable<double> Rsi(this IEnumerable<PriceBar> inputStream, int period)
        {
            var up = new MovingAverage(period);
            var down = new MovingAverage(period);

            // First throws on an empty sequence, and the source is enumerated twice. The output
            // has one value fewer than the bars.
            var last = inputStream.First();
            foreach (var item in inputStream.Skip(1))
            {
                // Closes 10 then 12 give upMove 2 and downMove 0; closes 12 then 11 give upMove 0
                // and downMove 1.
                var upMove = item.Close > last.Close ? (item.Close - last.Close) : 0.0;
                var downMove = last.Close > item.Close ? (last.Close - item.Close) : 0.0;

                up.Push(upMove);
                down.Push(downMove);

                var rs = double.IsNaN(up.Current) || double.IsNaN(down.Current) ?  double.NaN : up.Current / down.Current;

                last = item;

                // A zero down average with a positive up average makes rs infinite and the result
                // 100; both zero give 0/0, which is NaN.
                yield return double.IsNaN(rs) ? double.NaN : 100 - 100 / (1 + rs);
            }
        }
    }
}
