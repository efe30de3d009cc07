using System;

namespace PairTradeAnalyser.Models
{
    /// <summary>
    /// One charted point for a pair, keyed by SpreadDate. The class only stores values and computes
    /// nothing, so the bands, ratio and signals hold whatever the caller set, defaulting to 0 or
    /// null. Sort or compare on SpreadDate; SpreadDateDisplay is text only. Recommendations and
    /// signals are kept as display text, not codes.
    /// </summary>
    public class ChartData
    {
        /// <summary>
        /// Date
        /// </summary>
        public DateTime SpreadDate { get; set; }
        /// <summary>
        /// Date Display
        /// </summary>
        public string SpreadDateDisplay { get; set; }
        /// <summary>
        /// spreads value
        /// </summary>
        public double SpreadValue { get; set; }
        /// <summary>
        /// Symbol
        /// </summary>
        public string Symbol { get; set; }
        /// <summary>
        /// This is 2 STD above Mean
        /// </summary>
        public double U3 { get; set; }
        /// <summary>
        /// This is 1 STD above Mean
        /// </summary>
        public double U2 { get; set; }
        /// <summary>
        /// This is Mean
        /// </summary>
        public double U1 { get; set; }
        /// <summary>
        /// This is 2 STD below Mean
        /// </summary>
        public double L3 { get; set; }
        /// <summary>
        /// This is 1 STD below Mean
        /// </summary>
        public double L2 { get; set; }
        /// <summary>
        /// This is -1 STD below Mean
        /// </summary>
        public double L1 { get; set; }
        /// <summary>
        /// Ratio = OnePrice / TwoPrice
        /// </summary>
        public double PriceRatio { get; set; }
        /// <summary>
        /// ZScore of Spread
        /// </summary>
        public double Spread { get; set; }
        /// <summary>
        /// Mean
        /// </summary>
        public double Mean { get; set; }
        /// <summary>
        /// Closing Price of Symbol One
        /// </summary>
        public double S1Close { get; set; }
        /// <summary>
        /// Closing Price of Symbol Two
        /// </summary>
        public double S2Close { get; set; }
        /// <summary>
        /// Time in Hours
        /// </summary>
        public double THour { get; set; }
        /// <summary>
        /// Time in Minutes
        /// </summary>
        public double TMinute { get; set; }
        /// <summary>
        /// Spread Recommendation
        /// </summary>
        public string SpreadRecommendation { get; set; }
        /// <summary>
        /// PriceRatio Recommendation
        /// </summary>
        public string PriceRatioRecommendation { get; set; }
        /// <summary>
        /// Symbol One Signal
        /// </summary>
        public string S1Signal { get; set; }
        /// <summary>
        /// Symbol Two Signal
        /// </summary>
        public string S2Signal { get; set; }
    }
}
