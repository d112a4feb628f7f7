/*
 * Extension helpers for DataGridView columns, plus a modal combo-box prompt built entirely in
 * code.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CommonLib.Windows
{
    public static class CustomWindows
    {
        public static int GetColumnIndex(this DataGridView grid, string name)
        {
            // Returns -1 when the grid has no column of that name, rather than throwing.
            return grid.Columns.Contains(name) ? grid.Columns[name].Index : -1;
        }

        public static void AutoColumnSize(this DataGridView grid, bool auto)
        {
            grid.AutoSizeColumnsMode = auto ? DataGridViewAutoSizeColumnsMode.AllCells : DataGridViewAutoSizeColumnsMode.None;
        }

        public static void EnableColumnSort(this DataGridView grid, bool enable)
        {
            // Applies only to the columns present now; columns added later keep their own sort
            // mode.
            foreach (DataGridViewColumn col in grid.Columns)
                col.SortMode = enable ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
        }

        /// <summary>
        /// A small modal box with a combo; the chosen text, or null on Cancel.
        /// </summary>
        public static string ComboBoxInputBox(string prompt, string[] items, string defaultText)
        {
            using (var form = new Form { Text = prompt, ClientSize = new Size(260, 90), FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent })
            {
                var label = new Label { Text = prompt, Location = new Point(10, 10), AutoSize = true };
                // The combo keeps the default editable style, so the user may type text not among
                // items; defaultText is shown first.
                var combo = new ComboBox { Name = "combo", Location = new Point(10, 30), Width = 240, Text = defaultText };
                combo.Items.AddRange(items);
                var ok = new Button { Text = "确定", DialogResult = DialogResult.OK, Location = new Point(90, 60) };
                var cancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Location = new Point(175, 60) };
                form.Controls.AddRange(new Control[] { label, combo, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                // Enter triggers OK through AcceptButton and Esc triggers Cancel; any result other
                // than OK, such as closing the window, returns null. The text is read before the
                // using block disposes the form.
                return form.ShowDialog() == DialogResult.OK ? combo.Text : null;
            }
        }
    }
}
