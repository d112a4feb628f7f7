namespace PGEDITOR3
{
    partial class FormAnyWave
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAnyWave));
            this.tableLayoutAny = new System.Windows.Forms.TableLayoutPanel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.BtnQuit = new System.Windows.Forms.Button();
            this.BtnSave = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panelHeader = new System.Windows.Forms.Panel();
            this.chkPreView = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxHTime = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.textPatternName = new System.Windows.Forms.TextBox();
            this.textBoxCycle = new System.Windows.Forms.TextBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.BtnConstVolt = new System.Windows.Forms.Button();
            this.BtnPasteRow = new System.Windows.Forms.Button();
            this.BtnCopyRow = new System.Windows.Forms.Button();
            this.BtnPaste = new System.Windows.Forms.Button();
            this.BtnStep = new System.Windows.Forms.Button();
            this.BtnCopy = new System.Windows.Forms.Button();
            this.BtnClear = new System.Windows.Forms.Button();
            this.BtnDown = new System.Windows.Forms.Button();
            this.BtnUp = new System.Windows.Forms.Button();
            this.BtnDel = new System.Windows.Forms.Button();
            this.BtnNew = new System.Windows.Forms.Button();
            this.dViewPin = new System.Windows.Forms.DataGridView();
            this.panelJson = new System.Windows.Forms.Panel();
            this.dViewPinWave = new System.Windows.Forms.DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.fPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmTop = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmBottom = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmPrevious = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmNext = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmDeleteChart = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmDeleteAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tableLayoutAny.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panelHeader.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dViewPin)).BeginInit();
            this.panelJson.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dViewPinWave)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutAny
            // 
            this.tableLayoutAny.ColumnCount = 3;
            this.tableLayoutAny.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 307F));
            this.tableLayoutAny.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 75.97938F));
            this.tableLayoutAny.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 24.02062F));
            this.tableLayoutAny.Controls.Add(this.panel4, 2, 4);
            this.tableLayoutAny.Controls.Add(this.panel2, 1, 4);
            this.tableLayoutAny.Controls.Add(this.panelHeader, 0, 0);
            this.tableLayoutAny.Controls.Add(this.panel3, 0, 1);
            this.tableLayoutAny.Controls.Add(this.dViewPin, 0, 2);
            this.tableLayoutAny.Controls.Add(this.panelJson, 1, 2);
            this.tableLayoutAny.Controls.Add(this.panel1, 0, 4);
            this.tableLayoutAny.Controls.Add(this.fPanel1, 0, 3);
            this.tableLayoutAny.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutAny.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutAny.Name = "tableLayoutAny";
            this.tableLayoutAny.RowCount = 5;
            this.tableLayoutAny.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutAny.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutAny.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 64.97253F));
            this.tableLayoutAny.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 35.02747F));
            this.tableLayoutAny.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutAny.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutAny.Size = new System.Drawing.Size(1206, 889);
            this.tableLayoutAny.TabIndex = 0;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.BtnQuit);
            this.panel4.Controls.Add(this.BtnSave);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(993, 841);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(210, 45);
            this.panel4.TabIndex = 13;
            // 
            // BtnQuit
            // 
            this.BtnQuit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnQuit.Location = new System.Drawing.Point(118, 10);
            this.BtnQuit.Name = "BtnQuit";
            this.BtnQuit.Size = new System.Drawing.Size(77, 26);
            this.BtnQuit.TabIndex = 10;
            this.BtnQuit.Text = "Quit";
            this.BtnQuit.UseVisualStyleBackColor = true;
            // 
            // BtnSave
            // 
            this.BtnSave.Location = new System.Drawing.Point(12, 10);
            this.BtnSave.Name = "BtnSave";
            this.BtnSave.Size = new System.Drawing.Size(77, 26);
            this.BtnSave.TabIndex = 9;
            this.BtnSave.Text = "Save";
            this.BtnSave.UseVisualStyleBackColor = true;
            this.BtnSave.Click += new System.EventHandler(this.BtnSave_Click);
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(310, 841);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(677, 45);
            this.panel2.TabIndex = 12;
            // 
            // panelHeader
            // 
            this.tableLayoutAny.SetColumnSpan(this.panelHeader, 3);
            this.panelHeader.Controls.Add(this.chkPreView);
            this.panelHeader.Controls.Add(this.label4);
            this.panelHeader.Controls.Add(this.label3);
            this.panelHeader.Controls.Add(this.textBoxHTime);
            this.panelHeader.Controls.Add(this.label2);
            this.panelHeader.Controls.Add(this.label1);
            this.panelHeader.Controls.Add(this.textPatternName);
            this.panelHeader.Controls.Add(this.textBoxCycle);
            this.panelHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelHeader.Location = new System.Drawing.Point(3, 3);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new System.Drawing.Size(1200, 44);
            this.panelHeader.TabIndex = 5;
            // 
            // chkPreView
            // 
            this.chkPreView.AutoSize = true;
            this.chkPreView.Location = new System.Drawing.Point(694, 10);
            this.chkPreView.Name = "chkPreView";
            this.chkPreView.Size = new System.Drawing.Size(72, 16);
            this.chkPreView.TabIndex = 8;
            this.chkPreView.Text = "波形预览";
            this.chkPreView.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(603, 11);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(84, 15);
            this.label4.TabIndex = 7;
            this.label4.Text = "uS";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(405, 11);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(84, 15);
            this.label3.TabIndex = 6;
            this.label3.Text = "uS    H Time";
            // 
            // textBoxHTime
            // 
            this.textBoxHTime.Location = new System.Drawing.Point(496, 8);
            this.textBoxHTime.Name = "textBoxHTime";
            this.textBoxHTime.Size = new System.Drawing.Size(100, 21);
            this.textBoxHTime.TabIndex = 5;
            this.textBoxHTime.Text = "13.77";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(14, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(84, 10);
            this.label2.TabIndex = 4;
            this.label2.Text = "Pattern Name";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(207, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(84, 15);
            this.label1.TabIndex = 4;
            this.label1.Text = "Period cycle";
            // 
            // textPatternName
            // 
            this.textPatternName.Location = new System.Drawing.Point(105, 8);
            this.textPatternName.Name = "textPatternName";
            this.textPatternName.Size = new System.Drawing.Size(95, 21);
            this.textPatternName.TabIndex = 3;
            // 
            // textBoxCycle
            // 
            this.textBoxCycle.Location = new System.Drawing.Point(298, 8);
            this.textBoxCycle.Name = "textBoxCycle";
            this.textBoxCycle.Size = new System.Drawing.Size(100, 21);
            this.textBoxCycle.TabIndex = 3;
            // 
            // panel3
            // 
            this.tableLayoutAny.SetColumnSpan(this.panel3, 3);
            this.panel3.Controls.Add(this.BtnConstVolt);
            this.panel3.Controls.Add(this.BtnPasteRow);
            this.panel3.Controls.Add(this.BtnCopyRow);
            this.panel3.Controls.Add(this.BtnPaste);
            this.panel3.Controls.Add(this.BtnStep);
            this.panel3.Controls.Add(this.BtnCopy);
            this.panel3.Controls.Add(this.BtnClear);
            this.panel3.Controls.Add(this.BtnDown);
            this.panel3.Controls.Add(this.BtnUp);
            this.panel3.Controls.Add(this.BtnDel);
            this.panel3.Controls.Add(this.BtnNew);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(3, 53);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1200, 54);
            this.panel3.TabIndex = 6;
            // 
            // BtnConstVolt
            // 
            this.BtnConstVolt.Location = new System.Drawing.Point(1012, 3);
            this.BtnConstVolt.Name = "BtnConstVolt";
            this.BtnConstVolt.Size = new System.Drawing.Size(95, 48);
            this.BtnConstVolt.TabIndex = 17;
            this.BtnConstVolt.Text = "Const Voltage";
            this.BtnConstVolt.UseVisualStyleBackColor = true;
            this.BtnConstVolt.Click += new System.EventHandler(this.BtnConstVolt_Click);
            // 
            // BtnPasteRow
            // 
            this.BtnPasteRow.Location = new System.Drawing.Point(911, 3);
            this.BtnPasteRow.Name = "BtnPasteRow";
            this.BtnPasteRow.Size = new System.Drawing.Size(95, 48);
            this.BtnPasteRow.TabIndex = 16;
            this.BtnPasteRow.Text = "Paste Row";
            this.BtnPasteRow.UseVisualStyleBackColor = true;
            this.BtnPasteRow.Click += new System.EventHandler(this.BtnPasteRow_Click);
            // 
            // BtnCopyRow
            // 
            this.BtnCopyRow.Location = new System.Drawing.Point(810, 3);
            this.BtnCopyRow.Name = "BtnCopyRow";
            this.BtnCopyRow.Size = new System.Drawing.Size(95, 48);
            this.BtnCopyRow.TabIndex = 15;
            this.BtnCopyRow.Text = "Copy Row";
            this.BtnCopyRow.UseVisualStyleBackColor = true;
            this.BtnCopyRow.Click += new System.EventHandler(this.BtnCopyRow_Click);
            // 
            // BtnPaste
            // 
            this.BtnPaste.Location = new System.Drawing.Point(609, 3);
            this.BtnPaste.Name = "BtnPaste";
            this.BtnPaste.Size = new System.Drawing.Size(95, 48);
            this.BtnPaste.TabIndex = 14;
            this.BtnPaste.Text = "Paste Pin";
            this.BtnPaste.UseVisualStyleBackColor = true;
            this.BtnPaste.Click += new System.EventHandler(this.BtnPaste_Click);
            // 
            // BtnStep
            // 
            this.BtnStep.Location = new System.Drawing.Point(710, 3);
            this.BtnStep.Name = "BtnStep";
            this.BtnStep.Size = new System.Drawing.Size(95, 48);
            this.BtnStep.TabIndex = 13;
            this.BtnStep.Text = "Auto Step";
            this.BtnStep.UseVisualStyleBackColor = true;
            this.BtnStep.Click += new System.EventHandler(this.BtnStep_Click);
            // 
            // BtnCopy
            // 
            this.BtnCopy.Location = new System.Drawing.Point(508, 3);
            this.BtnCopy.Name = "BtnCopy";
            this.BtnCopy.Size = new System.Drawing.Size(95, 48);
            this.BtnCopy.TabIndex = 12;
            this.BtnCopy.Text = "Copy Pin";
            this.BtnCopy.UseVisualStyleBackColor = true;
            this.BtnCopy.Click += new System.EventHandler(this.BtnCopy_Click);
            // 
            // BtnClear
            // 
            this.BtnClear.Location = new System.Drawing.Point(407, 3);
            this.BtnClear.Name = "BtnClear";
            this.BtnClear.Size = new System.Drawing.Size(95, 48);
            this.BtnClear.TabIndex = 11;
            this.BtnClear.Text = "Clear";
            this.BtnClear.UseVisualStyleBackColor = true;
            this.BtnClear.Click += new System.EventHandler(this.BtnClear_Click);
            // 
            // BtnDown
            // 
            this.BtnDown.Location = new System.Drawing.Point(306, 3);
            this.BtnDown.Name = "BtnDown";
            this.BtnDown.Size = new System.Drawing.Size(95, 48);
            this.BtnDown.TabIndex = 10;
            this.BtnDown.Text = "Move Down";
            this.BtnDown.UseVisualStyleBackColor = true;
            this.BtnDown.Click += new System.EventHandler(this.BtnDown_Click);
            // 
            // BtnUp
            // 
            this.BtnUp.Location = new System.Drawing.Point(205, 3);
            this.BtnUp.Name = "BtnUp";
            this.BtnUp.Size = new System.Drawing.Size(95, 48);
            this.BtnUp.TabIndex = 9;
            this.BtnUp.Text = "Move Up";
            this.BtnUp.UseVisualStyleBackColor = true;
            this.BtnUp.Click += new System.EventHandler(this.BtnUp_Click);
            // 
            // BtnDel
            // 
            this.BtnDel.Location = new System.Drawing.Point(104, 3);
            this.BtnDel.Name = "BtnDel";
            this.BtnDel.Size = new System.Drawing.Size(95, 48);
            this.BtnDel.TabIndex = 8;
            this.BtnDel.Text = "Delete";
            this.BtnDel.UseVisualStyleBackColor = true;
            this.BtnDel.Click += new System.EventHandler(this.BtnDel_Click);
            // 
            // BtnNew
            // 
            this.BtnNew.Location = new System.Drawing.Point(3, 3);
            this.BtnNew.Name = "BtnNew";
            this.BtnNew.Size = new System.Drawing.Size(95, 48);
            this.BtnNew.TabIndex = 7;
            this.BtnNew.Text = "New";
            this.BtnNew.UseVisualStyleBackColor = true;
            this.BtnNew.Click += new System.EventHandler(this.BtnNew_Click);
            // 
            // dViewPin
            // 
            this.dViewPin.AllowUserToAddRows = false;
            this.dViewPin.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dViewPin.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dViewPin.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dViewPin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dViewPin.Location = new System.Drawing.Point(3, 113);
            this.dViewPin.Name = "dViewPin";
            this.dViewPin.ReadOnly = true;
            this.dViewPin.RowHeadersVisible = false;
            this.dViewPin.RowTemplate.Height = 23;
            this.dViewPin.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dViewPin.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dViewPin.Size = new System.Drawing.Size(301, 467);
            this.dViewPin.TabIndex = 7;
            this.dViewPin.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dViewPin_CellContentClick);
            this.dViewPin.SelectionChanged += new System.EventHandler(this.dViewPin_SelectionChanged);
            // 
            // panelJson
            // 
            this.tableLayoutAny.SetColumnSpan(this.panelJson, 2);
            this.panelJson.Controls.Add(this.dViewPinWave);
            this.panelJson.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelJson.Location = new System.Drawing.Point(310, 113);
            this.panelJson.Name = "panelJson";
            this.panelJson.Size = new System.Drawing.Size(893, 467);
            this.panelJson.TabIndex = 9;
            // 
            // dViewPinWave
            // 
            this.dViewPinWave.AllowUserToAddRows = false;
            this.dViewPinWave.AllowUserToDeleteRows = false;
            this.dViewPinWave.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dViewPinWave.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dViewPinWave.Location = new System.Drawing.Point(0, 0);
            this.dViewPinWave.Name = "dViewPinWave";
            this.dViewPinWave.RowHeadersVisible = false;
            this.dViewPinWave.RowTemplate.Height = 23;
            this.dViewPinWave.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dViewPinWave.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dViewPinWave.Size = new System.Drawing.Size(893, 467);
            this.dViewPinWave.TabIndex = 8;
            this.dViewPinWave.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dViewPinWave_CellEndEdit);
            this.dViewPinWave.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dViewPinWave_CellFormatting);
            this.dViewPinWave.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dViewPinWave_DataBindingComplete);
            this.dViewPinWave.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dViewPinWave_DataError);
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 841);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(301, 45);
            this.panel1.TabIndex = 11;
            // 
            // fPanel1
            // 
            this.fPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fPanel1.AutoScroll = true;
            this.fPanel1.BackColor = System.Drawing.SystemColors.ControlDark;
            this.fPanel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tableLayoutAny.SetColumnSpan(this.fPanel1, 3);
            this.fPanel1.Cursor = System.Windows.Forms.Cursors.Default;
            this.fPanel1.FlowDirection = System.Windows.Forms.FlowDirection.BottomUp;
            this.fPanel1.Location = new System.Drawing.Point(3, 586);
            this.fPanel1.Name = "fPanel1";
            this.fPanel1.Size = new System.Drawing.Size(1200, 249);
            this.fPanel1.TabIndex = 14;
            this.fPanel1.WrapContents = false;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmTop,
            this.tsmBottom,
            this.tsmPrevious,
            this.tsmNext,
            this.tsmDeleteChart,
            this.tsmDeleteAll});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(125, 136);
            // 
            // tsmTop
            // 
            this.tsmTop.Name = "tsmTop";
            this.tsmTop.Size = new System.Drawing.Size(124, 22);
            this.tsmTop.Text = "置顶";
            this.tsmTop.Click += new System.EventHandler(this.tsmTop_Click);
            // 
            // tsmBottom
            // 
            this.tsmBottom.Name = "tsmBottom";
            this.tsmBottom.Size = new System.Drawing.Size(124, 22);
            this.tsmBottom.Text = "置底";
            this.tsmBottom.Click += new System.EventHandler(this.tsmBottom_Click);
            // 
            // tsmPrevious
            // 
            this.tsmPrevious.Name = "tsmPrevious";
            this.tsmPrevious.Size = new System.Drawing.Size(124, 22);
            this.tsmPrevious.Text = "上移";
            this.tsmPrevious.Click += new System.EventHandler(this.tsmPrevious_Click);
            // 
            // tsmNext
            // 
            this.tsmNext.Name = "tsmNext";
            this.tsmNext.Size = new System.Drawing.Size(124, 22);
            this.tsmNext.Text = "下移";
            this.tsmNext.Click += new System.EventHandler(this.tsmNext_Click);
            // 
            // tsmDeleteChart
            // 
            this.tsmDeleteChart.Name = "tsmDeleteChart";
            this.tsmDeleteChart.Size = new System.Drawing.Size(124, 22);
            this.tsmDeleteChart.Text = "删除";
            this.tsmDeleteChart.Click += new System.EventHandler(this.tsmDeleteChart_Click);
            // 
            // tsmDeleteAll
            // 
            this.tsmDeleteAll.Name = "tsmDeleteAll";
            this.tsmDeleteAll.Size = new System.Drawing.Size(124, 22);
            this.tsmDeleteAll.Text = "全部删除";
            this.tsmDeleteAll.Click += new System.EventHandler(this.tsmDeleteAll_Click);
            // 
            // FormAnyWave
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1206, 889);
            this.Controls.Add(this.tableLayoutAny);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormAnyWave";
            this.Text = "FormAnyWave";
            this.Load += new System.EventHandler(this.FormAnyWave_Load);
            this.SizeChanged += new System.EventHandler(this.FormAnyWave_SizeChanged);
            this.tableLayoutAny.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panelHeader.ResumeLayout(false);
            this.panelHeader.PerformLayout();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dViewPin)).EndInit();
            this.panelJson.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dViewPinWave)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutAny;
        private System.Windows.Forms.Panel panelHeader;
        private System.Windows.Forms.TextBox textBoxCycle;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textPatternName;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button BtnStep;
        private System.Windows.Forms.Button BtnCopy;
        private System.Windows.Forms.Button BtnClear;
        private System.Windows.Forms.Button BtnDown;
        private System.Windows.Forms.Button BtnUp;
        private System.Windows.Forms.Button BtnDel;
        private System.Windows.Forms.Button BtnNew;
        private System.Windows.Forms.DataGridView dViewPin;
        private System.Windows.Forms.Panel panelJson;
        private System.Windows.Forms.DataGridView dViewPinWave;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button BtnQuit;
        private System.Windows.Forms.Button BtnSave;
        private System.Windows.Forms.Button BtnPaste;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxHTime;
        private System.Windows.Forms.Button BtnPasteRow;
        private System.Windows.Forms.Button BtnCopyRow;
        private System.Windows.Forms.CheckBox chkPreView;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem tsmTop;
        private System.Windows.Forms.ToolStripMenuItem tsmBottom;
        private System.Windows.Forms.ToolStripMenuItem tsmPrevious;
        private System.Windows.Forms.ToolStripMenuItem tsmNext;
        private System.Windows.Forms.ToolStripMenuItem tsmDeleteChart;
        private System.Windows.Forms.ToolStripMenuItem tsmDeleteAll;
        private System.Windows.Forms.Button BtnConstVolt;
        private System.Windows.Forms.FlowLayoutPanel fPanel1;
    }
}
