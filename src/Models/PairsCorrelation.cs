/*
 * Holds one pair's correlation row: Value with its Percent text, the two symbols, sector,
 * reversion and buy-sell strings, plus pValue, DFTStatic and LagOrder.
 */
using System;
using System.Xml.Serialization;

namespace PairTradeAnalyser.Models
{
    public class PairsCorrelation
    {
        public int SNo { get; set; }
        public string Pair { get; set; }
        public double Value { get; set; }
        public string Percent { get; set; }
        public string PriceRatioReversion { get; set; }
        public string SpreadReversion { get; set; }
        public string Sector { get; set; }
        public string dtBuySell_Spread { get; set; }
        public string dtBuySell_PriceRatio { get; set; }
        /// <summary>
        /// Only this date is nullable; dtSpreadVal and dtRatioVal read DateTime.MinValue until set.
        /// </summary>
        public DateTime? dtBSExit_Spread { get; set; }
        public bool bIsExisted { get; set; }
        public double pValue { get; set; }
        public double DFTStatic { get; set; }
        public int LagOrder { get; set; }
        public string SymbolOne { get; set; }
        public string SymbolTwo { get; set; }
        public DateTime dtSpreadVal { get; set; }
        public DateTime dtRatioVal { get; set; }
    }
}
