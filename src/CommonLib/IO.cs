using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace CommonLib.IO
{
    public static class CommonFile
    {
        /// <summary>
        /// The files of dir that match pattern; empty when the folder is missing.
        /// </summary>
        public static List<FileInfo> GetAllFilesInDirectory(string dir, string pattern)
        {
            if (!Directory.Exists(dir)) return new List<FileInfo>();
            return new DirectoryInfo(dir).GetFiles(pattern).OrderBy(f => f.Name).ToList();
        }
    }

    /// <summary>
    /// Moving average: the last depth values seen at each index.
    /// </summary>
    public static class DeadQueue
    {
        private static readonly Dictionary<int, Queue<float>> queues = new Dictionary<int, Queue<float>>();

        public static float Average(float[] values, int index, int depth)
        {
            lock (queues)
            {
                if (!queues.TryGetValue(index, out Queue<float> q)) queues[index] = q = new Queue<float>();
                q.Enqueue(values[index]);
                while (q.Count > depth) q.Dequeue();
                return q.Average();
            }
        }
    }

    public static class ExcelFileHelper
    {
        /// <summary>
        /// Writes the table to an .xls sheet: a header row of column names, then one row a DataRow.
        /// </summary>
        public static void ExportToExcel(DataTable dt, string sheetName, string fileName)
        {
            var book = new HSSFWorkbook();
            ISheet sheet = book.CreateSheet(sheetName);
            IRow header = sheet.CreateRow(0);
            for (int c = 0; c < dt.Columns.Count; c++) header.CreateCell(c).SetCellValue(dt.Columns[c].ColumnName);
            DataRow[] rows = dt.Select();
            for (int r = 0; r < rows.Length; r++)
            {
                IRow row = sheet.CreateRow(r + 1);
                for (int c = 0; c < dt.Columns.Count; c++) row.CreateCell(c).SetCellValue(rows[r][c].ToString());
            }
            using (var stream = File.Create(fileName)) book.Write(stream);
        }
    }
}
