namespace PGEDITOR3
{
    partial class FormImport
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.radBtnFromPattern = new System.Windows.Forms.RadioButton();
            this.radBtnFromPGFile = new System.Windows.Forms.RadioButton();
            this.BtnOK = new System.Windows.Forms.Button();
            this.BtnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // radBtnFromPattern
            // 
            this.radBtnFromPattern.Checked = true;
            this.radBtnFromPattern.Location = new System.Drawing.Point(30, 20);
            this.radBtnFromPattern.Name = "radBtnFromPattern";
            this.radBtnFromPattern.Size = new System.Drawing.Size(180, 20);
            this.radBtnFromPattern.Text = "从Pattern文件导入";
            // 
            // radBtnFromPGFile
            // 
            this.radBtnFromPGFile.Location = new System.Drawing.Point(30, 50);
            this.radBtnFromPGFile.Name = "radBtnFromPGFile";
            this.radBtnFromPGFile.Size = new System.Drawing.Size(180, 20);
            this.radBtnFromPGFile.Text = "从PG文件导入";
            // 
            // BtnOK
            // 
            this.BtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.BtnOK.Location = new System.Drawing.Point(30, 90);
            this.BtnOK.Name = "BtnOK";
            this.BtnOK.Size = new System.Drawing.Size(75, 23);
            this.BtnOK.Text = "确定";
            this.BtnOK.Click += new System.EventHandler(this.BtnOK_Click);
            // 
            // BtnCancel
            // 
            this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnCancel.Location = new System.Drawing.Point(135, 90);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(75, 23);
            this.BtnCancel.Text = "取消";
            // 
            // FormImport
            // 
            this.AcceptButton = this.BtnOK;
            this.CancelButton = this.BtnCancel;
            this.ClientSize = new System.Drawing.Size(240, 130);
            this.Controls.Add(this.radBtnFromPattern);
            this.Controls.Add(this.radBtnFromPGFile);
            this.Controls.Add(this.BtnOK);
            this.Controls.Add(this.BtnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormImport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Import";
            this.ResumeLayout(false);
        }

        #endregion

        public System.Windows.Forms.RadioButton radBtnFromPattern;
        private System.Windows.Forms.RadioButton radBtnFromPGFile;
        private System.Windows.Forms.Button BtnOK;
        private System.Windows.Forms.Button BtnCancel;
    }
}
