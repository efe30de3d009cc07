using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using ExcelDataReader;
using PairTradeAnalyser.PTAService;

namespace PairTradeAnalyser.Library
{
    /// <summary>
    /// Reads the daily prices of one symbol from a file uploaded for the back test
    /// (UserDataUpload): a CSV file, or the first sheet of an xls or xlsx workbook. Columns are
    /// named by their letters, A to Z. A row whose date or close cannot be read, such as a header
    /// or a malformed line, is skipped; an open, high or low that is not a number takes the close.
    /// </summary>
    public static class ExternalDataFile
    {
        #region Methods
        /// <summary>
        /// The prices of the file, oldest first, each with strSymbol as its name. Throws
        /// IOException when the file cannot be read, and ExcelDataReader's ExcelReaderException
        /// when a workbook is not one.
        /// </summary>
        public static ObservableCollection<Symbol> ReadPrices(string strPath, string strSymbol, string strDateColumn,
            string strOpenColumn, string strHighColumn, string strLowColumn, string strCloseColumn)
        {
            int nDate = GetColumnIndex(strDateColumn);
            int nOpen = GetColumnIndex(strOpenColumn);
            int nHigh = GetColumnIndex(strHighColumn);
            int nLow = GetColumnIndex(strLowColumn);
            int nClose = GetColumnIndex(strCloseColumn);

            List<Symbol> lstSymbols = new List<Symbol>();
            foreach (object[] arrRow in ReadRows(strPath))
            {
                DateTime dtDate;
                double dClose;
                if (!TryGetDate(GetCell(arrRow, nDate), out dtDate) || !TryGetDouble(GetCell(arrRow, nClose), out dClose))
                    continue;

                lstSymbols.Add(new Symbol
                {
                    SymbolName = strSymbol,
                    SymbolDate = dtDate,
                    Open = GetDoubleOr(GetCell(arrRow, nOpen), dClose),
                    High = GetDoubleOr(GetCell(arrRow, nHigh), dClose),
                    Low = GetDoubleOr(GetCell(arrRow, nLow), dClose),
                    Close = dClose
                });
            }
            return new ObservableCollection<Symbol>(lstSymbols.OrderBy(s => s.SymbolDate));
        }

        /// <summary>
        /// The cells of every row: the fields of each line of a .csv file, otherwise the values of
        /// the first sheet of the workbook.
        /// </summary>
        private static List<object[]> ReadRows(string strPath)
        {
            if (string.Equals(Path.GetExtension(strPath), ".csv", StringComparison.OrdinalIgnoreCase))
                return File.ReadAllLines(strPath).Select(l => SplitCsvLine(l).ToArray<object>()).ToList();

            List<object[]> lstRows = new List<object[]>();
            using (FileStream objStream = File.Open(strPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (IExcelDataReader objReader = ExcelReaderFactory.CreateReader(objStream))
            {
                while (objReader.Read())
                {
                    object[] arrRow = new object[objReader.FieldCount];
                    for (int i = 0; i < arrRow.Length; i++)
                        arrRow[i] = objReader.GetValue(i);
                    lstRows.Add(arrRow);
                }
            }
            return lstRows;
        }

        /// <summary>
        /// Splits a line at its commas. A field in double quotes may hold commas, and "" inside it
        /// stands for one quote; a field cannot run over two lines.
        /// </summary>
        private static List<string> SplitCsvLine(string strLine)
        {
            List<string> lstFields = new List<string>();
            StringBuilder sbField = new StringBuilder();
            bool bInQuotes = false;
            for (int i = 0; i < strLine.Length; i++)
            {
                char c = strLine[i];
                if (bInQuotes)
                {
                    if (c != '"')
                        sbField.Append(c);
                    else if (i + 1 < strLine.Length && strLine[i + 1] == '"')
                        sbField.Append(strLine[++i]);
                    else
                        bInQuotes = false;
                }
                else if (c == '"')
                    bInQuotes = true;
                else if (c == ',')
                {
                    lstFields.Add(sbField.ToString());
                    sbField.Clear();
                }
                else
                    sbField.Append(c);
            }
            lstFields.Add(sbField.ToString());
            return lstFields;
        }

        /// <summary>
        /// "A" is 0 and "Z" 25; anything else is -1, a column that no row has.
        /// </summary>
        private static int GetColumnIndex(string strColumn)
        {
            if (string.IsNullOrEmpty(strColumn) || strColumn.Length != 1 || !char.IsLetter(strColumn[0]))
                return -1;
            return char.ToUpperInvariant(strColumn[0]) - 'A';
        }

        private static object GetCell(object[] arrRow, int nColumn)
        {
            return (nColumn >= 0 && nColumn < arrRow.Length) ? arrRow[nColumn] : null;
        }

        /// <summary>
        /// A workbook date cell, or text that reads as a date in the current culture; the time of
        /// day is dropped.
        /// </summary>
        private static bool TryGetDate(object objCell, out DateTime dtDate)
        {
            if (objCell is DateTime)
            {
                dtDate = ((DateTime)objCell).Date;
                return true;
            }
            string strText = Convert.ToString(objCell, CultureInfo.InvariantCulture);
            bool bRead = DateTime.TryParse(strText, CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces, out dtDate);
            dtDate = dtDate.Date;
            return bRead;
        }

        /// <summary>
        /// A workbook number cell, or text that reads as a number with '.' as the decimal point
        /// and ',' between thousands.
        /// </summary>
        private static bool TryGetDouble(object objCell, out double dValue)
        {
            if (objCell is double)
            {
                dValue = (double)objCell;
                return true;
            }
            string strText = Convert.ToString(objCell, CultureInfo.InvariantCulture);
            return double.TryParse(strText, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out dValue);
        }

        private static double GetDoubleOr(object objCell, double dDefault)
        {
            double dValue;
            return TryGetDouble(objCell, out dValue) ? dValue : dDefault;
        }
        #endregion
    }
}
