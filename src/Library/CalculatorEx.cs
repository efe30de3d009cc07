/*
 * Statistics helpers: a population standard deviation extension and a Pearson correlation
 * coefficient of two equal-length arrays.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PairTradeAnalyser.Library
{
    public static class CalculatorEx
    {
        public static double StandardDeviation(this IEnumerable<double> values)
        {
            if (values.Count() == 0)
            {
                return 0;
            }

            var avg = values.Average();
            // Divides by n, not n-1: for 1, 2, 3 the mean is 2, the squared gaps 1, 0, 1 average
            // to 2/3, giving about 0.816.
            return Math.Sqrt(values.Average(v => Math.Pow(v - avg, 2)));
        }

        public static double ComputeCoeff(double[] values1, double[] values2)
        {
            // Mismatched or empty arrays yield 0 rather than throwing.
            if (values1.Length != values2.Length || values1.Length == 0 || values2.Length == 0)
            {
                return 0;
            }

            var avg1 = values1.Average();
            var avg2 = values2.Average();

            var sum1 = values1.Zip(values2, (x1, y1) => (x1 - avg1) * (y1 - avg2)).Sum();

            var sumSqr1 = values1.Sum(x => Math.Pow((x - avg1), 2.0));
            var sumSqr2 = values2.Sum(y => Math.Pow((y - avg2), 2.0));

            return sum1 / Math.Sqrt(sumSqr1 * sumSqr2);
        }
    }
}
