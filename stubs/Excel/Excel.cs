// Stand-in for Excel's interop assembly, for building and testing where Excel can't run. It holds
// only the members that Pic'd calls: Workbooks.Open reads a real .xlsx file through MiniExcel, a
// new workbook lives in memory, no window opens and nothing is saved.
using System.Collections.Generic;
using System.Linq;
using MiniExcelLibs;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        // Excel's window can't open here: each Application is kept until it quits, so that a test
        // can read the sheet the user would see and find any Excel left running.
        public static readonly List<Application> Running = new List<Application>();

        public Application() { Running.Add(this); }

        public Workbooks Workbooks { get; } = new Workbooks();

        public bool Visible { get; set; }

        // The first sheet of the workbook added or opened last.
        public _Worksheet ActiveSheet => Workbooks.books.Last().Sheets[1];

        public void Quit() { Running.Remove(this); }
    }

    public class Workbooks
    {
        internal readonly List<_Workbook> books = new List<_Workbook>();

        public _Workbook Add()
        {
            var book = new _Workbook();
            book.Sheets.sheets.Add(new _Worksheet());
            books.Add(book);
            return book;
        }

        // Row 1 and column 1 of each sheet are at cell A1; empty cells are left out.
        public _Workbook Open(string path)
        {
            var book = new _Workbook();
            foreach (var name in MiniExcel.GetSheetNames(path))
            {
                var sheet = new _Worksheet();
                var row = 0;
                foreach (IDictionary<string, object> cells in MiniExcel.Query(path, sheetName: name).Cast<object>())
                {
                    row++;
                    var column = 0;
                    foreach (var cell in cells.Values)
                        sheet.Cells[row, ++column].Value2 = cell;
                }
                book.Sheets.sheets.Add(sheet);
            }
            books.Add(book);
            return book;
        }
    }

    public class _Workbook
    {
        public Sheets Sheets { get; } = new Sheets();

        // Nothing is saved, so closing leaves nothing to do.
        public void Close() { }
    }

    public class Sheets
    {
        internal readonly List<_Worksheet> sheets = new List<_Worksheet>();

        public _Worksheet this[int index] => sheets[index - 1];
    }

    public class _Worksheet
    {
        internal readonly Dictionary<(int, int), object> values = new Dictionary<(int, int), object>();

        public Range Cells => new Range(this, 1, 1, 1048576, 16384);

        // From A1 to the last used row and column.
        public Range UsedRange => new Range(this, 1, 1,
            values.Keys.Select(cell => cell.Item1).DefaultIfEmpty(1).Max(),
            values.Keys.Select(cell => cell.Item2).DefaultIfEmpty(1).Max());
    }

    public class Range
    {
        private readonly _Worksheet sheet;
        private readonly int top, left, rows, columns;

        internal Range(_Worksheet sheet, int top, int left, int rows, int columns)
        {
            this.sheet = sheet;
            this.top = top;
            this.left = left;
            this.rows = rows;
            this.columns = columns;
        }

        public int Count => rows * columns;

        // One cell a row, so that its Count counts the rows.
        public Range Rows => new Range(sheet, top, left, rows, 1);

        public Range Cells => this;

        public Range this[int row, int column] => new Range(sheet, top + row - 1, left + column - 1, 1, 1);

        // Text as string, numbers as double, an empty cell null.
        public dynamic Value2
        {
            get { return sheet.values.TryGetValue((top, left), out var value) ? value : null; }
            set { if ((object)value == null) sheet.values.Remove((top, left)); else sheet.values[(top, left)] = value; }
        }
    }
}
