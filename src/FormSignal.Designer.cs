namespace PGEDITOR3
{
    partial class FormSignal
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.DVSignal = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.DVSignal)).BeginInit();
            this.SuspendLayout();
            // 
            // DVSignal
            // 
            this.DVSignal.AllowUserToAddRows = false;
            this.DVSignal.AllowUserToDeleteRows = false;
            this.DVSignal.AllowUserToResizeColumns = false;
            this.DVSignal.AllowUserToResizeRows = false;
            this.DVSignal.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.DVSignal.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.DVSignal.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DVSignal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DVSignal.EnableHeadersVisualStyles = false;
            this.DVSignal.Location = new System.Drawing.Point(0, 0);
            this.DVSignal.Name = "DVSignal";
            this.DVSignal.RowHeadersVisible = false;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.PaleGoldenrod;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.DVSignal.RowsDefaultCellStyle = dataGridViewCellStyle1;
            this.DVSignal.RowTemplate.Height = 23;
            this.DVSignal.Size = new System.Drawing.Size(563, 538);
            this.DVSignal.TabIndex = 27;
            // 
            // FormSignal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(563, 538);
            this.Controls.Add(this.DVSignal);
            this.Name = "FormSignal";
            this.Text = "信号通道电压电流";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormSignal_FormClosing);
            this.Load += new System.EventHandler(this.FormSignal_Load);
            ((System.ComponentModel.ISupportInitialize)(this.DVSignal)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView DVSignal;
    }
}
