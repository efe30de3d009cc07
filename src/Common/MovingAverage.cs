using System;

namespace PairTradeAnalyser.Common
{
    /// <summary>
    /// Simple moving average over the last Length values pushed. Current is NaN until Length
    /// values have been pushed.
    /// </summary>
    public class MovingAverage
    {
        private readonly int m_nLength;
        private readonly double[] m_arrCircularBuffer;
        private int m_nCircIndex = -1;
        private bool m_bFilled;
        private double m_dCurrent = double.NaN;
        private double m_dTotal;

        public MovingAverage(int length)
        {
            m_nLength = length;
            m_arrCircularBuffer = new double[length];
        }

        /// <summary>
        /// The average of the last Length values, or NaN while fewer have been pushed.
        /// </summary>
        public double Current
        {
            get { return m_dCurrent; }
        }

        /// <summary>
        /// Adds a value and returns this average, so calls can be chained.
        /// </summary>
        public MovingAverage Push(double value)
        {
            m_nCircIndex = (m_nCircIndex + 1) % m_nLength;
            double dLost = m_arrCircularBuffer[m_nCircIndex];
            m_arrCircularBuffer[m_nCircIndex] = value;
            m_dTotal += value;
            if (m_bFilled)
                m_dTotal -= dLost;
            else if (m_nCircIndex == m_nLength - 1)
                m_bFilled = true;
            m_dCurrent = m_bFilled ? m_dTotal / m_nLength : double.NaN;
            return this;
        }
    }
}
