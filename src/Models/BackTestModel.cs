/*
 * Declares five property-only classes that hold back-test values for two symbols.
 * SymbolDataForBackTest carries one symbol's prices at a TransactionDate. BackTestData and
 * BackTestResults carry paired One/Two values, BackTestResultsForStrong adds symbol, period and
 * capital text, and BackTestDataToPrint pairs entry values with exit values. No class has methods
 * or initializers, so unset properties keep their defaults: 0, false, null or DateTime.MinValue.
 * With no access modifier the classes are internal and usable only inside this assembly.
 */
using System;

namespace PairTradeAnalyser.Models
{
    /// <summary>
    /// THour and TMinute are doubles here and in BackTestData, while QVPLData uses int Hours and
    /// Minutes, so copying from these into those needs an explicit cast.
    /// </summary>
    class SymbolDataForBackTest
    {
        public DateTime TransactionDate { get; set; }
        public string Symbol { get; set; }
        public double Close { get; set; }
        public double Open { get; set; }
        public double HAV { get; set; }
        public double Mean { get; set; }
        public double THour { get; set; }
        public double TMinute { get; set; }
    }

    /// <summary>
    /// Suffixes One and Two split the open prices, LTP and HAV values between the first and second
    /// symbol; DiffinHAV and the spread and ratio values carry no suffix.
    /// </summary>
    class BackTestData
    {
        public DateTime TransactionDate { get; set; }
        public DateTime ExitDate { get; set; }
        public double OpenPriceOne { get; set; }
        public double OpenPriceTwo { get; set; }
        public double LTPOne { get; set; }
        public double LTPTwo { get; set; }
        public double Correlation { get; set; }
        public double HAVOne { get; set; }
        public double HAVTwo { get; set; }
        public double DiffinHAV { get; set; }
        public double CurrentSpread { get; set; }
        public double SpreadMean { get; set; }
        public double SpreadSTD { get; set; }
        public double CurrentRatio { get; set; }
        public double PriceRatioMean { get; set; }
        public double PriceRatioSTD { get; set; }
        /// <summary>
        /// ZScore is a bool here and in BackTestResults, a string in BackTestResultsForStrong and a
        /// double in BackTestDataToPrint, so moving it between these classes needs a conversion
        /// each time.
        /// </summary>
        public bool ZScore { get; set; }
        /// <summary>
        /// Two groups of six doubles follow, SUP3 to SLB3 and PUP3 to PLB3, each declared from
        /// suffix 3 down to 1 and back up to 3; the class enforces no ordering between their
        /// values.
        /// </summary>
        public double SUP3 { get; set; }
        public double SUP2 { get; set; }
        public double SUP1 { get; set; }
        public double SLB1 { get; set; }
        public double SLB2 { get; set; }
        public double SLB3 { get; set; }
        public double PUP3 { get; set; }
        public double PUP2 { get; set; }
        public double PUP1 { get; set; }
        public double PLB1 { get; set; }
        public double PLB2 { get; set; }
        public double PLB3 { get; set; }
        public int SpreadRecommendation { get; set; }
        public int PriceRatioRecommendation { get; set; }
        public double THour { get; set; }
        public double TMinute { get; set; }
        public string S1Signal { get; set; }
        public string S2Signal { get; set; }
    }

    class BackTestResults
    {
        public int SNo { get; set; }
        public DateTime TransactionDate { get; set; }
        public double LTPOne { get; set; }
        public double LTPTwo { get; set; }
        /// <summary>
        /// LotSizeOne and LotSizeTwo are doubles but ContractsTradedOne and ContractsTradedTwo are
        /// ints, so deriving one from the other needs rounding or a cast.
        /// </summary>
        public double LotSizeOne { get; set; }
        public double LotSizeTwo { get; set; }
        public double Correlation { get; set; }
        public double Spread { get; set; }
        public double Ratio { get; set; }
        public bool ZScore { get; set; }
        public double StdDev { get; set; }
        public int PriceRatioRecommendation { get; set; }
        public int SpreadRecommendation { get; set; }
        public int ContractsTradedOne { get; set; }
        public int ContractsTradedTwo { get; set; }
        public bool IsSignalOpen { get; set; }
        public int BuySellSignal { get; set; }
        public double ProfitLoss { get; set; }
        public int WinLoss { get; set; }
    }

    /// <summary>
    /// Repeats most BackTestResults properties instead of inheriting them, so code filling both
    /// must copy each property itself; it adds symbol names, PairItem, Sector, SignalBasedOn and
    /// capital figures.
    /// </summary>
    class BackTestResultsForStrong
    {
        public int SNo { get; set; }
        public DateTime TransactionDate { get; set; }
        /// <summary>
        /// StartDate and EndDate are strings, unlike the DateTime TransactionDate, so sorting or
        /// comparing them works on text rather than on time.
        /// </summary>
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public string PairItem { get; set; }
        public string SymbolOne { get; set; }
        public string SymbolTwo { get; set; }
        public string SignalBasedOn { get; set; }
        public string Sector { get; set; }
        public double LTPOne { get; set; }
        public double LTPTwo { get; set; }
        public double LotSizeOne { get; set; }
        public double LotSizeTwo { get; set; }
        public double Correlation { get; set; }
        public double CorrelationBT { get; set; }
        public double Spread { get; set; }
        public double Ratio { get; set; }
        public string ZScore { get; set; }
        public double StdDevPeriod { get; set; }
        public double StdDevMean { get; set; }
        public double InitialCapital { get; set; }
        public double EndingCapital { get; set; }
        /// <summary>
        /// Commission is text while InitialCapital and EndingCapital are doubles, so it must be
        /// parsed before any arithmetic with them.
        /// </summary>
        public string Commission { get; set; }
        public int PriceRatioRecommendation { get; set; }
        public int SpreadRecommendation { get; set; }
        public int ContractsTradedOne { get; set; }
        public int ContractsTradedTwo { get; set; }
        public bool IsSignalOpen { get; set; }
        public int BuySellSignal { get; set; }
        public double ProfitLoss { get; set; }
        public int WinLoss { get; set; }
    }

    class BackTestDataToPrint
    {
        public int SNo { get; set; }
        public string S1 { get; set; }
        public string S2 { get; set; }
        public string S1Signal { get; set; }
        public string S2Signal { get; set; }
        public int S1Lot { get; set; }
        public int S2Lot { get; set; }
        public DateTime TransactionDate { get; set; }
        public DateTime ExitTransactionDate { get; set; }
        public double S1Price { get; set; }
        public double S2Price { get; set; }
        public double ExitS1Price { get; set; }
        public double ExitS2Price { get; set; }

        public double EntryCorreal { get; set; }
        public double EntrySpread { get; set; }
        public double EntryRatio { get; set; }
        public double EntryZScore { get; set; }
        public double EntrySTDDeviation { get; set; }

        public double ExitCorreal { get; set; }
        public double ExitSpread { get; set; }
        public double ExitRatio { get; set; }
        public double ExitZScore { get; set; }
        public double ExitSTDDeviation { get; set; }

        public double ProfitLoss { get; set; }

        /// <summary>
        /// HoldingPeriod is a string rather than a TimeSpan, so it holds whatever text the filling
        /// code writes and can't be added or compared as a duration without parsing.
        /// </summary>
        public string HoldingPeriod { get; set; }
    }
}
