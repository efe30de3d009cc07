/*
 * Property bag for one virtual pair trade: the two symbols, entry prices and date, lot sizes and
 * quantities, entry ratio and spread, a numeric recommendation with per-leg texts, and profit,
 * investment and exit figures. It has no logic; several values come as a raw number or date plus a
 * preformatted string for display.
 */
using System;

namespace PairTradeAnalyser.Models
{
    public class VirtualData
    {
        public int VirtualTradeId { get; set; }
        public int SNo { get; set; }
        public string PairItem { get; set; }
        public string SymbolOne { get; set; }
        public string SymbolTwo { get; set; }
        public DateTime TradeDate { get; set; }
        /// <summary>
        /// Text form of TradeDate; ExitDateDisplay has no raw date beside it in this type.
        /// </summary>
        public string TradeDateDisplay { get; set; }
        public string ExitDateDisplay { get; set; }
        public double TradePriceOne { get; set; }
        public double TradePriceTwo { get; set; }
        public double LTPOne { get; set; }
        public double LTPTwo { get; set; }
        public int LotSizeOne { get; set; }
        public int LotSizeTwo { get; set; }
        public int QuantityOne { get; set; }
        public int QuantityTwo { get; set; }
        public double EntryRatio { get; set; }
        public double EntrySpread { get; set; }
        /// <summary>
        /// <para>-1 : Exit</para>
        /// <para>1 : Long</para>
        /// <para>2 : Short</para>
        /// </summary>
        public int Recommendation { get; set; }
        public string RecOne { get; set; }
        public string RecTwo { get; set; }
        public double ProfitLoss { get; set; }
        public string ProfitLossDisplay { get; set; }
        public double Investment { get; set; }
        public string InvestmentDisplay { get; set; }
        public string ProfitPercentage { get; set; }
        /// <summary>
        /// Exit ratio and spread are kept only as text, unlike EntryRatio and EntrySpread, which
        /// are doubles.
        /// </summary>
        public string ExitRatio { get; set; }
        public string ExitSpread { get; set; }
    }
}
