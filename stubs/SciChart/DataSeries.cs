// Stand-in for the SciChart v3 chart library (not served by any registry): only the types and
// members this program calls; data series keep what is appended; nothing is drawn.
using System;
using System.Collections.Generic;

namespace Abt.Controls.SciChart.Model.DataSeries
{
    public interface IDataSeries
    {
        string SeriesName { get; set; }

        /// <summary>
        /// The number of points held.
        /// </summary>
        int Count { get; }
    }

    /// <summary>
    /// X,Y points kept in the order they are appended.
    /// </summary>
    public class XyDataSeries<TX, TY> : IDataSeries
        where TX : IComparable
        where TY : IComparable
    {
        private readonly List<TX> m_colXValues = new List<TX>();
        private readonly List<TY> m_colYValues = new List<TY>();

        public string SeriesName { get; set; }

        public int Count
        {
            get { return m_colXValues.Count; }
        }

        public IList<TX> XValues
        {
            get { return m_colXValues; }
        }

        public IList<TY> YValues
        {
            get { return m_colYValues; }
        }

        public void Append(TX x, TY y)
        {
            m_colXValues.Add(x);
            m_colYValues.Add(y);
        }

        /// <summary>
        /// Appends the values pairwise, index by index; where one sequence is longer, its extra
        /// values are left out.
        /// </summary>
        public void Append(IEnumerable<TX> x, IEnumerable<TY> y)
        {
            if (x == null) throw new ArgumentNullException("x");
            if (y == null) throw new ArgumentNullException("y");
            using (var xe = x.GetEnumerator())
            using (var ye = y.GetEnumerator())
            {
                while (xe.MoveNext() && ye.MoveNext())
                {
                    Append(xe.Current, ye.Current);
                }
            }
        }
    }

    /// <summary>
    /// Open-high-low-close bars kept in the order they are appended.
    /// </summary>
    public class OhlcDataSeries<TX, TY> : IDataSeries
        where TX : IComparable
        where TY : IComparable
    {
        private readonly List<TX> m_colXValues = new List<TX>();
        private readonly List<TY> m_colOpenValues = new List<TY>();
        private readonly List<TY> m_colHighValues = new List<TY>();
        private readonly List<TY> m_colLowValues = new List<TY>();
        private readonly List<TY> m_colCloseValues = new List<TY>();

        public string SeriesName { get; set; }

        public int Count
        {
            get { return m_colXValues.Count; }
        }

        public IList<TX> XValues
        {
            get { return m_colXValues; }
        }

        public IList<TY> OpenValues
        {
            get { return m_colOpenValues; }
        }

        public IList<TY> HighValues
        {
            get { return m_colHighValues; }
        }

        public IList<TY> LowValues
        {
            get { return m_colLowValues; }
        }

        public IList<TY> CloseValues
        {
            get { return m_colCloseValues; }
        }

        public void Append(TX x, TY open, TY high, TY low, TY close)
        {
            m_colXValues.Add(x);
            m_colOpenValues.Add(open);
            m_colHighValues.Add(high);
            m_colLowValues.Add(low);
            m_colCloseValues.Add(close);
        }

        /// <summary>
        /// Appends one bar per index; where one sequence is longer than the shortest, its extra
        /// values are left out.
        /// </summary>
        public void Append(IEnumerable<TX> x, IEnumerable<TY> open, IEnumerable<TY> high,
            IEnumerable<TY> low, IEnumerable<TY> close)
        {
            if (x == null) throw new ArgumentNullException("x");
            if (open == null) throw new ArgumentNullException("open");
            if (high == null) throw new ArgumentNullException("high");
            if (low == null) throw new ArgumentNullException("low");
            if (close == null) throw new ArgumentNullException("close");
            using (var xe = x.GetEnumerator())
            using (var oe = open.GetEnumerator())
            using (var he = high.GetEnumerator())
            using (var le = low.GetEnumerator())
            using (var ce = close.GetEnumerator())
            {
                while (xe.MoveNext() && oe.MoveNext() && he.MoveNext() && le.MoveNext() && ce.MoveNext())
                {
                    Append(xe.Current, oe.Current, he.Current, le.Current, ce.Current);
                }
            }
        }
    }
}
