using System;
using System.Collections.Generic;
using System.Linq;

namespace PairTradeAnalyser.Models
{
    /// <summary>
    /// A list of price bars with each column read out as its own list, as the chart data series
    /// take them.
    /// </summary>
    public class PriceSeries : List<PriceBar>
    {
        public IList<DateTime> TimeData { get { return this.Select(x => x.DateTime).ToList(); } }
        public IList<double> OpenData { get { return this.Select(x => x.Open).ToList(); } }
        public IList<double> HighData { get { return this.Select(x => x.High).ToList(); } }
        public IList<double> LowData { get { return this.Select(x => x.Low).ToList(); } }
        public IList<double> CloseData { get { return this.Select(x => x.Close).ToList(); } }
    }
}
