/*
 * QVPLInputs describes an entry in two symbols: IsSell, the entry date and prices, lot sizes,
 * quantities and a Data list of later QVPLData price points by date, hour and minute. QVProfitLoss
 * holds one row per TDate with ByActionOne, ByActionTwo and NetAmount.
 */
using System;
using System.Collections.Generic;

namespace PairTradeAnalyser.Models
{
    public class QVPLInputs
    {
        public string SymbolOne { get; set; }
        public string SymbolTwo { get; set; }
        public bool IsSell { get; set; }
        public DateTime EntryDate { get; set; }
        public double EntryLTPOne { get; set; }
        public double EntryLTPTwo { get; set; }
        public int LotSizeOne { get; set; }
        public int LotSizeTwo { get; set; }
        public int QuantityOne { get; set; }
        public int QuantityTwo { get; set; }
        /// <summary>
        /// Data has no initializer, so it stays null until assigned and must be set before it is
        /// enumerated.
        /// </summary>
        public List<QVPLData> Data { get; set; }
    }

    public class QVPLData
    {
        public DateTime TDate { get; set; }
        public int Hours { get; set; }
        public int Minutes { get; set; }
        public double LTPOne { get; set; }
        public double LTPTwo { get; set; }
    }

    class QVProfitLoss
    {
        public int SNo { get; set; }
        public DateTime TDate { get; set; }
        public string DateDisplay { get; set; }
        public double LTPOne { get; set; }
        public double LTPTwo { get; set; }
        public double ByActionOne { get; set; }
        public double ByActionTwo { get; set; }
        public double NetAmount { get; set; }
    }
}
