using System.Windows.Forms;

namespace PGEDITOR3
{
    /// <summary>
    /// Import from a PG file: a plain OK/Cancel dialog; the caller does nothing with its answer.
    /// </summary>
    public partial class FormImportFromPGFile : Form
    {
        public FormImportFromPGFile()
        {
            InitializeComponent();
        }
    }
}
