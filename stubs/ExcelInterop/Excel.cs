// Stand-in for Microsoft.Office.Interop.Excel (Excel is a host program that no registry serves):
// only the members BTStrongSymbols calls; it keeps the cells written and shows nothing.
using System;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlSheetType
    {
        xlWorksheet = -4167
    }

    /// <summary>
    /// An Excel instance. Nothing is shown, whatever Visible is set to.
    /// </summary>
    public class Application
    {
        private readonly Workbooks m_Workbooks;

        public Application()
        {
            m_Workbooks = new Workbooks(this);
        }

        public bool Visible { get; set; }

        public Workbooks Workbooks
        {
            get { return m_Workbooks; }
        }

        /// <summary>
        /// The sheet of the workbook added last (a Worksheet), or null before any is added.
        /// </summary>
        public object ActiveSheet { get; internal set; }
    }

    public class Workbooks
    {
        private readonly Application m_Application;

        internal Workbooks(Application application)
        {
            m_Application = application;
        }

        /// <summary>
        /// Adds a workbook of one empty sheet, which becomes the active sheet.
        /// </summary>
        public Workbook Add(object Template)
        {
            Workbook objWorkbook = new Workbook();
            m_Application.ActiveSheet = objWorkbook.Sheet;
            return objWorkbook;
        }
    }

    public class Workbook
    {
        internal readonly Worksheet Sheet = new Sheet();
    }

    public interface Worksheet
    {
        Range Cells { get; }
    }

    internal class Sheet : Worksheet
    {
        private readonly Range m_Cells = new Range();

        public Range Cells
        {
            get { return m_Cells; }
        }
    }

    /// <summary>
    /// The cells of a sheet, by row and column (both from 1).
    /// </summary>
    public class Range
    {
        private readonly Dictionary<Tuple<int, int>, object> m_dictValues = new Dictionary<Tuple<int, int>, object>();

        /// <summary>
        /// The value written to the cell, or null.
        /// </summary>
        public object this[object RowIndex, object ColumnIndex]
        {
            get
            {
                object objValue;
                return m_dictValues.TryGetValue(Key(RowIndex, ColumnIndex), out objValue) ? objValue : null;
            }
            set { m_dictValues[Key(RowIndex, ColumnIndex)] = value; }
        }

        private static Tuple<int, int> Key(object RowIndex, object ColumnIndex)
        {
            return Tuple.Create(Convert.ToInt32(RowIndex), Convert.ToInt32(ColumnIndex));
        }
    }
}
