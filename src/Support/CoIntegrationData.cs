/*
 * Loads co-integration test rows from the CI.mdb database into an observable collection of
 * CoIntegration records, converting each column's text with lenient parsers that fall back to 0. A
 * separate helper wraps text as a quoted SQL string literal.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using IxreTor.DAL;
using PairTradeAnalyser.DAL;

namespace PairTradeAnalyser.Support
{
    /// <summary>
    /// Plain record for one symbol pair's test outcome; the loader fills Id, SymbolOne, SymbolTwo,
    /// DFTStatic, pValue and LagOrder, leaving Pair and Sno at their defaults.
    /// </summary>
    public class CoIntegration
    {
        public int Id{ get; set; }
        public int Sno{ get; set; }
        public string Pair{ get; set; }
        public string SymbolOne{ get; set; }
        public string SymbolTwo{ get; set; }
        public double DFTStatic{ get; set; }
        public double pValue{ get; set; }
        public int LagOrder{ get; set; }
    }

    public class CoIntegrationData
    {
        /// <summary>
        /// Returns 0 for null, empty or non-numeric text, so a DBNull cell, whose ToString is
        /// empty, also becomes 0.
        /// </summary>
        public int GetIntegerFromString(string str) 
        {
            int intOut;
            if (int.TryParse(str, out intOut)) 
            {
                return intOut;
            }
            return 0;
        }

        /// <summary>
        /// Doubles each embedded quote, trims, then wraps the text in quotes: "it's " becomes
        /// 'it''s'. Null or empty input yields two quotes, since concatenating null adds nothing.
        /// </summary>
        public static string GetStringWithSingleQuotes(string st)
        {
            // Put a '' in front for single quotes:
            return "'" + (!string.IsNullOrEmpty(st) ? st.Replace("'", "''").Trim() : st) + "'";
        }

        /// <summary>
        /// Parses with the current culture and keeps every decimal, so a p-value such as "0.0045"
        /// stays 0.0045. Unparsable text yields 0.
        /// </summary>
        public static double GetDoubleFromString(string str) 
        {
            double doublevar;
            if (double.TryParse(str, out doublevar)) 
            {
                return doublevar;
            }
            return 0;
        }

        public ObservableCollection<CoIntegration> GetCoIntegrationDataFromMDB()
        {
            string queryString = "Select * from CoIntegration ";
            DataSet dsCoIntegrationData = MDBHelper.ExecuteDataset(DataAccessBase.MDBConnectionString + "CI.mdb", System.Data.CommandType.Text, queryString);
           
            // Returns null rather than an empty collection when the query gives no dataset or no
            // table; only the first table's rows are read.
            if (dsCoIntegrationData == null || dsCoIntegrationData.Tables.Count < 1) 
            {
                return null;
            }
            ObservableCollection<CoIntegration> collectionCoIntegration = new ObservableCollection<CoIntegration>();
            foreach (DataRow row in dsCoIntegrationData.Tables[0].Rows)
            {
                CoIntegration coIntegration = new CoIntegration();

                coIntegration.Id = GetIntegerFromString(row["Id"].ToString());
                coIntegration.SymbolOne = row["SymbolOne"].ToString();
                coIntegration.SymbolTwo = row["SymbolTwo"].ToString();
                coIntegration.DFTStatic = GetDoubleFromString(row["DFTStatic"].ToString());
                coIntegration.pValue = GetDoubleFromString(row["pValue"].ToString());
                coIntegration.LagOrder = GetIntegerFromString(row["LagOrder"].ToString());
                collectionCoIntegration.Add(coIntegration);
            }
            return collectionCoIntegration;
        }
    }
}
