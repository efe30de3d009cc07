/*
 * Holds one announcement text together with the date it was published.
 */
using PairTradeAnalyser.Library;
using System;

namespace PairTradeAnalyser
{
    class Announcements
    {
        public string Announcement { get; set; }
        public DateTime PublishingDate { get; set; }
    }
}
