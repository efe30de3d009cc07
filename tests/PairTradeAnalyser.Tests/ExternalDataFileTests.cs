/*
 * Checks ExternalDataFile.ReadPrices, which turns a user's CSV or XLSX file into Symbol price bars
 * sorted oldest first. It is given a symbol name and the column letters for date, open, high, low
 * and close. Each test instance gets its own temporary folder, created in the constructor and
 * deleted with its contents in Dispose, and writes its input files there. The XLSX input is built
 * by hand as a minimal SpreadsheetML zip package, so no spreadsheet library is needed to make it.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using PairTradeAnalyser.Library;
using PairTradeAnalyser.PTAService;
using Xunit;

namespace PairTradeAnalyser.Tests
{
    public class ExternalDataFileTests : IDisposable
    {
        private readonly string m_strFolder = Path.Combine(Path.GetTempPath(), "PTATests-" + Guid.NewGuid().ToString("N"));

        public ExternalDataFileTests()
        {
            Directory.CreateDirectory(m_strFolder);
        }

        public void Dispose()
        {
            Directory.Delete(m_strFolder, true);
        }

        private string WriteFile(string strName, string strText)
        {
            string strPath = Path.Combine(m_strFolder, strName);
            File.WriteAllText(strPath, strText);
            return strPath;
        }

        [Fact]
        public void ReadPrices_Csv_SkipsTheHeaderAndMalformedLines_AndSortsOldestFirst()
        {
            // Of the six lines, only two are valid prices. The header, a line whose date is text,
            // a line with too few columns and a line whose close is no number are all dropped.
            // Quoted fields with thousands separators, such as "1,001.25", still parse as numbers.
            string strPath = WriteFile("one.csv",
                "Date,Open,High,Low,Close\n" +
                "2024-01-03,11,12,10,11.5\n" +
                "not a date,1,2,3,4\n" +
                "2024-01-04,12,13\n" +
                "2024-01-05,12,13,11,n/a\n" +
                "2024-01-02,\"1,001.25\",\"1,010\",990,\"1,005.75\"\n");

            ObservableCollection<Symbol> colPrices = ExternalDataFile.ReadPrices(strPath, "ONE", "A", "B", "C", "D", "E");

            // The line listed last in the file comes first in the result, so the order is by date,
            // not by file position.
            Assert.Equal(2, colPrices.Count);
            Symbol objFirst = colPrices[0];
            Assert.Equal(new DateTime(2024, 1, 2), objFirst.SymbolDate);
            Assert.Equal("ONE", objFirst.SymbolName);
            Assert.Equal(1001.25, objFirst.Open);
            Assert.Equal(1010.0, objFirst.High);
            Assert.Equal(990.0, objFirst.Low);
            Assert.Equal(1005.75, objFirst.Close);
            Assert.Equal(new DateTime(2024, 1, 3), colPrices[1].SymbolDate);
            Assert.Equal(11.5, colPrices[1].Close);
        }

        [Fact]
        public void ReadPrices_Csv_OpenHighLowThatAreNoNumber_TakeTheClose()
        {
            // UserDataUpload's default columns: the date in A, open, high and low in A too, the
            // close in D.
            string strPath = WriteFile("two.csv", "2024-02-01,x,y,250.5\n");

            // Open, high and low all read column A, whose date text is no number, so each falls
            // back to the close read from D. The x and y in B and C are never read.
            Symbol objPrice = ExternalDataFile.ReadPrices(strPath, "TWO", "A", "A", "A", "A", "D").Single();

            Assert.Equal(250.5, objPrice.Open);
            Assert.Equal(250.5, objPrice.High);
            Assert.Equal(250.5, objPrice.Low);
            Assert.Equal(250.5, objPrice.Close);
        }

        [Fact]
        public void ReadPrices_Csv_QuotedFieldMayHoldCommasAndQuotes()
        {
            // Column A is a quoted field holding a comma and doubled quotes. If it were split at
            // that comma, column B would no longer hold the date.
            string strPath = WriteFile("three.csv", "\"say \"\"hi\"\", then go\",2024-03-01,7\n");

            Symbol objPrice = ExternalDataFile.ReadPrices(strPath, "THREE", "B", "C", "C", "C", "C").Single();

            Assert.Equal(new DateTime(2024, 3, 1), objPrice.SymbolDate);
            Assert.Equal(7.0, objPrice.Close);
        }

        [Fact]
        public void ReadPrices_MissingFile_ThrowsIOException()
        {
            // A missing file surfaces as an IOException or a subtype such as
            // FileNotFoundException, not as an empty collection.
            Assert.ThrowsAny<IOException>(() => ExternalDataFile.ReadPrices(Path.Combine(m_strFolder, "none.csv"), "X", "A", "A", "A", "A", "B"));
        }

        [Fact]
        public void ReadPrices_Xlsx_ReadsTheFirstSheet()
        {
            string strPath = Path.Combine(m_strFolder, "four.xlsx");
            // Dates are stored as inline strings and prices as plain numeric cells. The header row
            // and the reversed dates exercise the same skipping and sorting as the CSV case: 100
            // in B3 and 101.5 in B2 come back oldest first.
            WriteWorkbook(strPath,
                "<row r=\"1\"><c r=\"A1\" t=\"inlineStr\"><is><t>Date</t></is></c><c r=\"B1\" t=\"inlineStr\"><is><t>Close</t></is></c></row>" +
                "<row r=\"2\"><c r=\"A2\" t=\"inlineStr\"><is><t>2024-04-02</t></is></c><c r=\"B2\"><v>101.5</v></c></row>" +
                "<row r=\"3\"><c r=\"A3\" t=\"inlineStr\"><is><t>2024-04-01</t></is></c><c r=\"B3\"><v>100</v></c></row>");

            ObservableCollection<Symbol> colPrices = ExternalDataFile.ReadPrices(strPath, "FOUR", "A", "A", "A", "A", "B");

            Assert.Equal(new[] { new DateTime(2024, 4, 1), new DateTime(2024, 4, 2) }, colPrices.Select(p => p.SymbolDate));
            Assert.Equal(new[] { 100.0, 101.5 }, colPrices.Select(p => p.Close));
        }

        /// <summary>
        /// A workbook of one sheet holding the rows given (SpreadsheetML).
        /// </summary>
        private static void WriteWorkbook(string strPath, string strRows)
        {
            using (ZipArchive objZip = ZipFile.Open(strPath, ZipArchiveMode.Create))
            {
                // The content types declare the workbook and sheet parts. The package relationship
                // points to the workbook, whose relationship rId1 points to sheet1, and that chain
                // is how a reader finds the first sheet.
                AddEntry(objZip, "[Content_Types].xml",
                    "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\">" +
                    "<Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/>" +
                    "<Default Extension=\"xml\" ContentType=\"application/xml\"/>" +
                    "<Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/>" +
                    "<Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/></Types>");
                AddEntry(objZip, "_rels/.rels",
                    "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">" +
                    "<Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>");
                AddEntry(objZip, "xl/workbook.xml",
                    "<?xml version=\"1.0\" encoding=\"UTF-8\"?><workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" " +
                    "xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"><sheets><sheet name=\"Prices\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>");
                AddEntry(objZip, "xl/_rels/workbook.xml.rels",
                    "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">" +
                    "<Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>");
                AddEntry(objZip, "xl/worksheets/sheet1.xml",
                    "<?xml version=\"1.0\" encoding=\"UTF-8\"?><worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData>" +
                    strRows + "</sheetData></worksheet>");
            }
        }

        private static void AddEntry(ZipArchive objZip, string strName, string strText)
        {
            // Each part is written as UTF-8 without a byte order mark, so it begins exactly with
            // its XML declaration.
            using (StreamWriter objWriter = new StreamWriter(objZip.CreateEntry(strName).Open(), new UTF8Encoding(false)))
            {
                objWriter.Write(strText);
            }
        }
    }
}
