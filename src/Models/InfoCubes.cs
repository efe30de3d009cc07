/*
 * Holds one pair's values as properties: the two LTP prices, HAV and HAV2, ZScore, CR, CI, SD and
 * SDPR, and Mean and MeanPR. It also keeps a signal string and a dtBuySell_ string each for spread
 * and price ratio.
 */
using System.Windows;

namespace PairTradeAnalyser.Models
{
    public class InfoCubes
    {
        public int SNo { get; set; }
        public string Pair { get; set; }
        public string Sector { get; set; }
        public double LTPOne { get; set; }
        public double LTPTwo { get; set; }
        public double HAV { get; set; }
        public double HAV2 { get; set; }
        public double ZScore { get; set; }
        public double CR { get; set; }
        public double CI { get; set; }
        public double SD { get; set; }
        public double SDPR { get; set; }
        public double Mean { get; set; }
        public double MeanPR { get; set; }
        public string SpreadSignal { get; set; }
        /// <summary>
        /// Despite the dt prefix these are strings, not DateTime values.
        /// </summary>
        public string dtBuySell_Spread { get; set; }
        public string PriceRatioSignal { get; set; }
        public string dtBuySell_PriceRatio { get; set; }

        public bool IsFileDownloaded(string Username)
        {
            
            return false;
        }
    }
}
