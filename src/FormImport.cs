using System;
using System.Windows.Forms;

namespace PGEDITOR3
{
    /// <summary>
    /// Import pin names from a pattern file or from a PG file.
    /// </summary>
    public partial class FormImport : Form
    {
        public RadioButton radioBtn;

        public FormImport()
        {
            InitializeComponent();
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            radioBtn = radBtnFromPattern.Checked ? radBtnFromPattern : radBtnFromPGFile;
        }
    }
}
