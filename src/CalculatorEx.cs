using System ; 
using System.Collections.Generic ; 
using System.Linq ; 

namespace PairTradeAnalyser 
{
    /// <summary>
    /// Static class to extend collections of type IEnumerable to calculate Standard Deviation from the given collection.
    /// </summary>
    public static class CalculatorEx
    {

        /// <summary>
        /// Calculates the Standard Deviation of objects of type IEnumerable
        /// </summary>
        /// <param name="values">Collection values recieved as IEnumerable type</param>
        /// <returns>double</returns>
        public static double StandardDeviation(this IEnumerable<double> values)
        {
            // An empty sequence gives 0 rather than the NaN that Average would produce or the
            // exception it would throw.
            if (values.Count() == 0)
            {
                return 0.0;
            }
            double avg = values.Average();
            // Divides by n, so this is the population deviation: for 2 and 4 the mean is 3, the
            // variance 1 and the result 1.
            double sumOfSquares = values.Average(v => Math.Pow(v - avg, 2));
            return Math.Sqrt(sumOfSquares);
        }

        /// <summary>
        /// Computes coefficient of correlation between two arrays.
        /// </summary>
        /// <param name="values1">Input values for the symbol one as array</param>
        /// <param name="values2">Input values for the symbol two as array</param>
        /// <returns>double</returns>
        public static double ComputeCoeff(double[] values1, double[] values2)
        {
            double average1, average2 ; 
            double sum1; 
            double sumSqr1var, sumSqr2var ;
            // Mismatched or empty arrays return 0, which cannot be told apart from a true zero
            // correlation.
            if (values1.Length != values2.Length || values1.Length == 0 || values2.Length == 0)
                return 0;

            average1 = values1.Average(); 
            average2 = values2.Average() ;

            // Zip pairs the elements by index; the lengths were already checked to be equal.
            sum1 = values1.Zip(values2,(x1, y1) => (x1 - average1) * (y1 - average2)).Sum();

            sumSqr1var = values1.Sum(x => Math.Pow((x - average1), 2.0));

            sumSqr2var = values2.Sum(y => Math.Pow((y - average2), 2.0));

            // Pearson r. A constant series makes the denominator 0 and the result NaN. Example:
            // {1,2,3} against {2,4,6} gives 4 divided by the square root of (2 times 8), which is
            // 1.
            return sum1 / Math.Sqrt(sumSqr1var * sumSqr2var);
        }
    }

}
