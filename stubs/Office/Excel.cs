// Stand-in for Microsoft Excel as its interop assembly (Microsoft.Office.Interop.Excel) shows it:
// an in-memory Excel whose workbooks hold one sheet of text cells, with only the members
// LanveLio.OfficeLink and its callers use. Range.Text over cells of different text reads
// DBNull, as Excel's Null does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using WindowsHost;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlSaveAction { xlDoNotSaveChanges = 2 }

    /// <summary>A started Excel: it registers as "Excel.Application" and shows a window of class "XLMain".</summary>
    public class Application
    {
        protected Application()
        {
            Workbooks = new Workbooks(this);
            ComHost.Register("Excel.Application", this);
            Desktop.CreateWindow("XLMain", this);
        }

        public bool Visible { get; set; }

        public Workbooks Workbooks { get; private set; }

        public Workbook ActiveWorkbook { get; internal set; }

        public object Selection
        {
            get { return ActiveWorkbook == null ? null : ActiveWorkbook.selection; }
        }

        public Range ActiveCell
        {
            get { return ActiveWorkbook == null ? null : ActiveWorkbook.Cell(ActiveWorkbook.activeRow, ActiveWorkbook.activeColumn); }
        }

        /// <summary>The cells of the active workbook at an address such as "B2" or "A1:B3".</summary>
        public Range get_Range(object Cell1, object Cell2 = null)
        {
            // Cell2 is ignored here, unlike Excel, where it gives the opposite corner of the
            // range.
            string[] corners = ((string)Cell1).Split(':');
            int[] from = Workbook.Address(corners[0]);
            int[] to = Workbook.Address(corners[corners.Length - 1]);
            return new Range(ActiveWorkbook, from[0], from[1], to[0], to[1]);
        }

        public void Quit()
        {
            Visible = false;
            Desktop.DestroyWindow(this);
            ComHost.Revoke(this);
        }
    }

    public class ApplicationClass : Application
    {
    }

    public class Workbooks : IEnumerable
    {
        readonly Application application;
        readonly List<Workbook> list = new List<Workbook>();

        internal Workbooks(Application application)
        {
            this.application = application;
        }

        public int Count
        {
            get { return list.Count; }
        }

        /// <summary>Reads a text file: one row a line, the cells parted by tabs.</summary>
        public Workbook Open(string Filename)
        {
            string[] lines = File.ReadAllLines(Filename);
            Workbook workbook = Add((object)null);
            for (int row = 0; row < lines.Length; row++)
            {
                string[] cells = lines[row].Split('\t');
                for (int column = 0; column < cells.Length; column++)
                    workbook.cells[Workbook.Key(row + 1, column + 1)] = cells[column];
            }
            return workbook;
        }

        public Workbook Add(object Template)
        {
            Workbook workbook = new Workbook(application);
            list.Add(workbook);
            workbook.Activate();
            return workbook;
        }

        /// <summary>Enumerates a copy, so that closing workbooks while enumerating them works.</summary>
        public IEnumerator GetEnumerator()
        {
            return list.ToArray().GetEnumerator();
        }

        internal void Remove(Workbook workbook)
        {
            list.Remove(workbook);
            if (application.ActiveWorkbook == workbook)
                application.ActiveWorkbook = list.Count > 0 ? list[list.Count - 1] : null;
        }
    }

    public class Workbook
    {
        readonly Application application;
        internal readonly Dictionary<long, string> cells = new Dictionary<long, string>();
        internal Range selection;
        internal int activeRow = 1, activeColumn = 1;

        internal Workbook(Application application)
        {
            this.application = application;
            selection = Cell(1, 1);
        }

        public void Activate()
        {
            application.ActiveWorkbook = this;
        }

        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
            // SaveChanges, Filename and RouteWorkbook are ignored and nothing is written, unlike
            // Excel, which saves the workbook when SaveChanges is true.
            application.Workbooks.Remove(this);
        }

        internal Range Cell(int row, int column)
        {
            return new Range(this, row, column, row, column);
        }

        internal static long Key(int row, int column)
        {
            return ((long)row << 16) | (uint)column;
        }

        /// <summary>"B3" gives row 3, column 2.</summary>
        internal static int[] Address(string address)
        {
            int column = 0, i = 0;
            for (; i < address.Length && char.IsLetter(address[i]); i++)
                column = column * 26 + char.ToUpperInvariant(address[i]) - 'A' + 1;
            return new[] { int.Parse(address.Substring(i)), column };
        }
    }

    public class Range
    {
        readonly Workbook workbook;
        readonly int top, left, bottom, right;

        internal Range(Workbook workbook, int top, int left, int bottom, int right)
        {
            this.workbook = workbook;
            this.top = top;
            this.left = left;
            this.bottom = bottom;
            this.right = right;
        }

        /// <summary>The text all cells show, or DBNull when they differ.</summary>
        public object Text
        {
            get
            {
                string text = CellText(top, left);
                for (int row = top; row <= bottom; row++)
                {
                    for (int column = left; column <= right; column++)
                    {
                        if (CellText(row, column) != text)
                            return DBNull.Value;
                    }
                }
                return text;
            }
        }

        public object FormulaR1C1
        {
            // Over several cells this reads only the top-left cell, unlike Excel, which gives an
            // array of all of them.
            get { return CellText(top, left); }
            set
            {
                for (int row = top; row <= bottom; row++)
                {
                    for (int column = left; column <= right; column++)
                        workbook.cells[Workbook.Key(row, column)] = Convert.ToString(value);
                }
            }
        }

        public void Select()
        {
            workbook.selection = this;
            workbook.activeRow = top;
            workbook.activeColumn = left;
        }

        string CellText(int row, int column)
        {
            string text;
            return workbook.cells.TryGetValue(Workbook.Key(row, column), out text) ? text : "";
        }
    }
}
