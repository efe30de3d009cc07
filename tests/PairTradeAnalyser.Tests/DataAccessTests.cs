/*
 * Checks culture handling in the data-access layer: a co-integration p-value parsed from text, and
 * the SQL fragments that the query builders paste into Jet WHERE clauses. The culture is switched
 * on the current thread and restored in finally, so later tests on that thread keep their own
 * culture.
 */
using System;
using System.Globalization;
using System.Threading;
using PairTradeAnalyser.DAL;
using PairTradeAnalyser.Support;
using Xunit;

namespace PairTradeAnalyser.Tests
{
    public class DataAccessTests
    {
        /// <summary>
        /// Opens the SQL fragment helpers that the data-access classes build their queries with.
        /// </summary>
        private class SqlFragments : DataAccessBase
        {
            public string Date(DateTime dt) { return GetStringFromDate(dt); }
            public string Numeric(string strValue, bool bPartial) { return ConstructIndividualWhereStatementForNumerics("Id", strValue, bPartial, false); }
            public string Dates(string strValue) { return ConstructIndividualWhereStatementForDates("TDate", strValue, false, true); }
        }

        [Fact]
        public void CoIntegrationPValue_KeepsEveryDecimal()
        {
            CultureInfo objCulture = Thread.CurrentThread.CurrentCulture;
            // Under the invariant culture the decimal separator is a dot, so both values must come
            // back with every digit kept.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                Assert.Equal(0.0045, CoIntegrationData.GetDoubleFromString("0.0045"));
                Assert.Equal(0.049, CoIntegrationData.GetDoubleFromString("0.049"));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = objCulture;
            }
        }

        [Fact]
        public void WhereFragments_AreValidJetSql_InAnyCulture()
        {
            SqlFragments objSql = new SqlFragments();
            CultureInfo objCulture = Thread.CurrentThread.CurrentCulture;
            // German culture writes dates and decimals differently. The date fragment must still
            // use slashes in year-first order, whatever the thread culture is.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal("Cdate('2026/03/09')", objSql.Date(new DateTime(2026, 3, 9)));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = objCulture;
            }
            // A partial match wraps the value in a like pattern, and an exact match compares with
            // =. The date fragment ends in AND so the next condition can be appended.
            Assert.Equal(" Id like '%12%'", objSql.Numeric("12", true));
            Assert.Equal(" Id=12", objSql.Numeric("12", false));
            Assert.Equal(" TDate = '2020-01-02' AND ", objSql.Dates("2020-01-02"));
        }
    }
}
