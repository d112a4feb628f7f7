// Stand-in for Microsoft.Office.Interop.Excel: Excel is a host program and is not rebuilt here.
// Only the members that common.cs calls; the workbook is read and written through NPOI (.xls and .xlsx).
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        public Workbooks Workbooks { get; } = new Workbooks();

        /// <summary>
        /// Empty in this stub. Excel's Quit closes the Excel application.
        /// </summary>
        public void Quit()
        {
        }
    }

    public class Workbooks
    {
        public Workbook Open(string fileName)
        {
            return new Workbook(fileName);
        }
    }

    public class Workbook
    {
        private readonly string fileName;
        private readonly IWorkbook book;

        internal Workbook(string fileName)
        {
            this.fileName = fileName;
            using (var stream = File.OpenRead(fileName))
                book = Path.GetExtension(fileName).ToLower() == ".xls" ? (IWorkbook)new HSSFWorkbook(stream) : new XSSFWorkbook(stream);
        }

        public Sheets Worksheets => new Sheets(book);

        public void Save()
        {
            using (var stream = File.Create(fileName))
                book.Write(stream);
        }

        /// <summary>
        /// All three arguments are ignored and nothing is saved here. Excel's Close saves the
        /// workbook when saveChanges is true.
        /// </summary>
        public void Close(object saveChanges, object fileName, object routeWorkbook)
        {
            book.Close();
        }
    }

    public class Sheets
    {
        private readonly IWorkbook book;

        internal Sheets(IWorkbook book)
        {
            this.book = book;
        }

        // 1-based, as in Excel
        public object this[int index] => new Worksheet(book.GetSheetAt(index - 1));
    }

    public class Worksheet
    {
        internal Worksheet(ISheet sheet)
        {
            Cells = new Range(sheet);
        }

        public Range Cells { get; }
    }

    public class Range
    {
        private readonly ISheet sheet;
        private readonly ICell cell;

        internal Range(ISheet sheet, ICell cell = null)
        {
            this.sheet = sheet;
            this.cell = cell;
        }

        // The cell's shown text
        public object Text => cell == null ? string.Empty : new DataFormatter().FormatCellValue(cell);

        // Row and column are 1-based
        public dynamic this[int row, int column]
        {
            get
            {
                return new Range(sheet, sheet.GetRow(row - 1)?.GetCell(column - 1));
            }
            set
            {
                IRow r = sheet.GetRow(row - 1) ?? sheet.CreateRow(row - 1);
                (r.GetCell(column - 1) ?? r.CreateCell(column - 1)).SetCellValue(value?.ToString());
            }
        }
    }
}
