/*
 * Holds one pair's figures as plain properties: the two symbols and their LTP values, then two
 * parallel sets of statistics suffixed _S and _P, then an unsuffixed set with the same base names.
 * Nothing links the three sets, so code filling or reading a row must pick the set itself.
 */
using System;

namespace PairTradeAnalyser.Models
{
    public class EODPairsData
    {
        public int Sno { get; set; }
        public int Id { get; set; }
        public string SymbolOne { get; set; }
        public string SymbolTwo { get; set; }
        public string Pair { get; set; }
        public double LTPOne { get; set; }
        public double LTPTwo { get; set; }

        public double CR_S { get; set; }
        public double CR_P { get; set; }
        public double CI_S { get; set; }
        public double CI_P { get; set; }
        public double CI { get; set; }

        public int Signal_S { get; set; }
        public int Signal_P { get; set; }
        /// <summary>
        /// Date_S and Date_P are nullable, so a missing date stays null; the _Display strings
        /// beside them are set separately and do not follow later changes to the dates.
        /// </summary>
        public DateTime? Date_S { get; set; }
        public string Date_S_Display { get; set; }

        public string Date_P_Display { get; set; }
        public DateTime? Date_P { get; set; }

        public string PairSector { get; set; }

        public double Profit_S { get; set; }
        public double Profit_P { get; set; }
        public int NoOfTrades_S { get; set; }
        public int NoOfTrades_P { get; set; }
        public double MaxProfit_S { get; set; }
        public double MaxProfit_P { get; set; }
        public double MaxLoss_S { get; set; }
        public double MaxLoss_P { get; set; }
        public double PercentageWins_S { get; set; }
        public double PercentageWins_P { get; set; }
        public double AveTradeDays_S { get; set; }
        public double AveTradeDays_P { get; set; }

        /// <summary>
        /// Level is a byte, so it holds only 0 to 255.
        /// </summary>
        public byte Level { get; set; }

        public double CR { get; set; }
        public int Signal { get; set; }
        public DateTime? Date { get; set; }
        public string Date_Display { get; set; }
        public double Profit { get; set; }
        public int NoOfTrades { get; set; }
        public double MaxProfit { get; set; }
        public double MaxLoss { get; set; }
        public double PercentageWins { get; set; }
        public double AveTradeDays { get; set; }
        public string SpreadSignal { get; set; }
        public string PriceRatioSignal { get; set; }
    }
}
