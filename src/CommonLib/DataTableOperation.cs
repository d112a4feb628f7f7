/*
 * Moves the selected row of a DataTable-bound grid one place up or down.
 */
using System.Data;
using System.Windows.Forms;

namespace CommonLib.UserDB
{
    public static class DataTableOperation
    {
        public static void DataRowUp(DataGridView grid)
        {
            Move(grid, -1);
        }

        public static void DataRowDown(DataGridView grid)
        {
            Move(grid, 1);
        }

        /// <summary>
        /// Swaps the selected row of the bound table with its neighbour and keeps it selected.
        /// </summary>
        private static void Move(DataGridView grid, int step)
        {
            DataTable dt = grid.DataSource as DataTable;
            if (dt == null || grid.SelectedRows.Count == 0) return;
            // The grid row index is used as the table row index, so this holds only while the grid
            // shows the table in its own order.
            int index = grid.SelectedRows[0].Index;
            int other = index + step;
            // At the top going up, or at the bottom going down, nothing changes; for example,
            // index 0 with step -1 gives -1.
            if (other < 0 || other >= dt.Rows.Count) return;
            object[] items = dt.Rows[index].ItemArray;
            // Values are exchanged through ItemArray, so the DataRow objects stay in place and
            // only their contents swap.
            dt.Rows[index].ItemArray = dt.Rows[other].ItemArray;
            dt.Rows[other].ItemArray = items;
            grid.ClearSelection();
            grid.Rows[other].Selected = true;
        }
    }
}
