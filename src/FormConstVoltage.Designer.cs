namespace PGEDITOR3
{
    partial class FormConstVoltage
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
            this.dViewVoltage = new System.Windows.Forms.DataGridView();
            this.colName = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colVoltage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BtnOK = new System.Windows.Forms.Button();
            this.BtnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dViewVoltage)).BeginInit();
            this.SuspendLayout();
            // 
            // dViewVoltage
            // 
            this.dViewVoltage.AutoGenerateColumns = false;
            this.dViewVoltage.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.colName, this.colVoltage });
            this.dViewVoltage.Location = new System.Drawing.Point(12, 12);
            this.dViewVoltage.Name = "dViewVoltage";
            this.dViewVoltage.Size = new System.Drawing.Size(300, 220);
            this.dViewVoltage.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dViewVoltage_DataError);
            // 
            // colName
            // 
            this.colName.DataPropertyName = "Name";
            this.colName.HeaderText = "Name";
            this.colName.Name = "colName";
            this.colName.Width = 150;
            // 
            // colVoltage
            // 
            this.colVoltage.DataPropertyName = "Voltage";
            this.colVoltage.HeaderText = "Voltage";
            this.colVoltage.Name = "colVoltage";
            // 
            // BtnOK
            // 
            this.BtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.BtnOK.Location = new System.Drawing.Point(60, 245);
            this.BtnOK.Name = "BtnOK";
            this.BtnOK.Size = new System.Drawing.Size(75, 23);
            this.BtnOK.Text = "确定";
            this.BtnOK.Click += new System.EventHandler(this.BtnOK_Click);
            // 
            // BtnCancel
            // 
            this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnCancel.Location = new System.Drawing.Point(190, 245);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(75, 23);
            this.BtnCancel.Text = "取消";
            // 
            // FormConstVoltage
            // 
            this.CancelButton = this.BtnCancel;
            this.ClientSize = new System.Drawing.Size(325, 280);
            this.Controls.Add(this.dViewVoltage);
            this.Controls.Add(this.BtnOK);
            this.Controls.Add(this.BtnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormConstVoltage";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Const Voltage";
            this.Load += new System.EventHandler(this.FormConstVoltage_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dViewVoltage)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.DataGridView dViewVoltage;
        private System.Windows.Forms.DataGridViewComboBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colVoltage;
        private System.Windows.Forms.Button BtnOK;
        private System.Windows.Forms.Button BtnCancel;
    }
}
