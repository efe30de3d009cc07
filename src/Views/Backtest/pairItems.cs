/*
 * Holds a pair entry with a serial number and a label.
 */
using System;

namespace PairTradeAnalyser.Views.Backtest
{
    public class pairItems
    {
        public int Sno { get; set; }
        public String PairItems { get; set; }
    }

}
