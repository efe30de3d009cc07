/*
 * Loads end-of-day pair rows from an .mdb file and turns them into EODPairsData items.
 * GetEODPairsData builds a SELECT with optional correlation and level filters and picks the file
 * from the day count. It runs the query through MDBHelper and maps each row, filling the spread
 * (_S) and price-ratio (_P) statistics only for a side whose signal is positive. Any failure, and
 * a result with no tables, comes back as null rather than an empty collection.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Globalization;
using System.Text;
using PairTradeAnalyser.Models;
using IxreTor.DAL;

namespace PairTradeAnalyser.DAL
{
    public class EODPairsDataAccess : DataAccessBase
    {

        /// <summary>
        /// nDays selects the file, while dCorrelation and nLevel are filters that apply only when
        /// above zero; the defaults give an unfiltered query against 0.mdb.
        /// </summary>
        public ObservableCollection<EODPairsData> GetEODPairsData(int nDays = 0, double dCorrelation = 0, int nLevel = 0)
        {
            ObservableCollection<EODPairsData> oData = new ObservableCollection<EODPairsData>();
            try
            {
                EODPairsData eodData;

                var sb = new StringBuilder();
                sb.Append("SELECT * from Data");
                if (dCorrelation > 0)
                {
                    // A pair passes when either correlation reaches the threshold;
                    // InvariantCulture keeps a dot as the decimal separator, so 0.8 gives " where
                    // (CR_S >=0.8 or CR_P >=0.8)" on every locale.
                    sb.Append(" where (CR_S >=" + dCorrelation.ToString(CultureInfo.InvariantCulture) + " or CR_P >=" + dCorrelation.ToString(CultureInfo.InvariantCulture) + ")");
                }
                if (nLevel > 0)
                {
                    // The keyword depends on whether the correlation clause exists: with 0.8 and
                    // level 2 the text ends " and STDLevel =2", and with level 2 alone it becomes
                    // " where STDLevel =2".
                    sb.Append((dCorrelation > 0 ? " and" : " where") + " STDLevel =" + nLevel);
                }

                // The day count names the file, so 30 opens "30.mdb" appended to the base
                // connection string.
                var SourcePath = nDays + ".mdb";
                DataSet ds = MDBHelper.ExecuteDataset(MDBConnectionString + SourcePath, CommandType.Text, sb.ToString());

                if (ds == null || ds.Tables.Count <= 0)
                    return null;

                // Sno is a 1-based running number in query order, not a database key.
                var count = 1;
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    eodData = new EODPairsData();
                    eodData.Sno = count++;
                    eodData.Id = GetIntegerFromString(row["Id"].ToString());
                    eodData.LTPOne = GetDoubleFromString(row["LTPOne"].ToString());
                    eodData.LTPTwo = GetDoubleFromString(row["LTPTwo"].ToString());
                    eodData.Pair = row["Pair"].ToString();
                    eodData.PairSector = row["PairSector"].ToString();
                    eodData.SymbolOne = row["SymbolOne"].ToString();
                    eodData.SymbolTwo = row["SymbolTwo"].ToString();

                    eodData.Signal_S = GetIntegerFromString(row["Signal_S"].ToString());
                    eodData.Signal_P = GetIntegerFromString(row["Signal_P"].ToString());

                    // Signal 1 reads as SELL and any other positive value as BUY; zero or negative
                    // leaves the label and every _S statistic at its default.
                    if (eodData.Signal_S > 0)
                    {
                        eodData.SpreadSignal = eodData.Signal_S == 1 ? "SELL" : "BUY";
                        eodData.AveTradeDays_S = GetDoubleFromString(row["AveTradeDays_S"].ToString());
                        eodData.CR = GetDoubleFromString(row["CR_S"].ToString());
                        eodData.Date_S = GetDateFromObject(row["Date_S"]);
                        eodData.Date_S_Display = GetDateFromObject(row["Date_S"]).ToString("dd-MMM-yyyy");
                        eodData.MaxLoss_S = GetDoubleFromString(row["MaxLoss_S"].ToString());
                        eodData.MaxProfit_S = GetDoubleFromString(row["MaxProfit_S"].ToString());
                        eodData.NoOfTrades_S = GetIntegerFromString(row["NoOfTrades_S"].ToString());
                        eodData.PercentageWins_S = GetDoubleFromString(row["PercentageWins_S"].ToString());
                        eodData.Profit_S = GetDoubleFromString(row["Profit_S"].ToString());
                    }

                    if (eodData.Signal_P > 0)
                    {
                        eodData.PriceRatioSignal = eodData.Signal_P == 1 ? "SELL" : "BUY";
                        eodData.AveTradeDays_P = GetDoubleFromString(row["AveTradeDays_P"].ToString());
                        // CR is shared by both sides, so when both signals are positive the
                        // price-ratio correlation replaces the spread one.
                        eodData.CR = GetDoubleFromString(row["CR_P"].ToString());
                        eodData.Date_P = GetDateFromObject(row["Date_P"]);
                        eodData.Date_P_Display = GetDateFromObject(row["Date_P"]).ToString("dd-MMM-yyyy");
                        eodData.MaxLoss_P = GetDoubleFromString(row["MaxLoss_P"].ToString());
                        eodData.MaxProfit_P = GetDoubleFromString(row["MaxProfit_P"].ToString());
                        eodData.NoOfTrades_P = GetIntegerFromString(row["NoOfTrades_P"].ToString());
                        eodData.PercentageWins_P = GetDoubleFromString(row["PercentageWins_P"].ToString());
                        eodData.Profit_P = GetDoubleFromString(row["Profit_P"].ToString());
                    }

                    oData.Add(eodData);
                }
                return oData;
            }
            catch (Exception)
            {
                // Errors are swallowed, so callers get null for a bad file, a missing column or a
                // failed query and must check for it.
                return null;
            }
        }
    }
}
