/*
 * Settings dialog that edits the shared configuration in FormMain.configParam and drives the
 * shared serial port FormMain.port directly. UpdateButtonState copies config and port state into
 * the controls, and GetButtonState copies polarity and the enable checkbox back into config.
 * Setting a radio button's Checked in code raises radioLevel_CheckedChanged, so the bLock flag
 * makes both methods return early while controls are being filled. Picking a port replaces
 * FormMain.port with a newly opened 9600-baud port, and OK saves the config.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO.Ports;
using CommonLib.LOG;

namespace PGEDITOR3
{
    public partial class FormSetup : Form
    {
        public FormSetup()
        {
            InitializeComponent();
        }
        /// <summary>
        /// True only while UpdateButtonState writes to controls, so change handlers fired by those
        /// writes neither re-enter it nor copy half-updated controls into config.
        /// </summary>
        bool bLock = false;
        void UpdateButtonState()
        {
            if (bLock) return;
            bLock = true;

            var config = FormMain.configParam;
            this.cmbPorts.Text = config.ComPort;
            this.radioHighLevel.Checked = config.ONHighLevel;
            this.radioLowLevel.Checked = !config.ONHighLevel;

            var port = FormMain.port;
            this.BtnConnect.Text = port.IsOpen ? "断开" : "连接";

            // The Test label depends on both polarity and RTS: with high polarity RTS on gives the
            // connected text, and with low polarity the mapping is reversed.
            if (config.ONHighLevel)
            {
                this.BtnTest.Text = port.RtsEnable ? "PG输出接通" : "PG输出断开";
            }
            else
            {
                this.BtnTest.Text = port.RtsEnable ? "PG输出断开" : "PG输出接通";
            }
            // RTS can only be toggled while the port is open.
            this.BtnTest.Enabled = port.IsOpen;

            this.chkCtrlPort.Checked = config.EnCtrlPort;
            bLock = false;
        }

        void GetButtonState()
        {
            if (bLock) return;
            FormMain.configParam.ONHighLevel = this.radioHighLevel.Checked;
            FormMain.configParam.EnCtrlPort = this.chkCtrlPort.Checked;
        }
        private void FormSetup_Load(object sender, EventArgs e)
        {
            try
            {
                UpdateButtonState();
                // Port names are added after cmbPorts.Text was already set from config, and only
                // once per dialog load.
                var pts = SerialPort.GetPortNames();
                this.cmbPorts.Items.AddRange(pts);
            }
            catch (Exception ex)
            {
                LogStorage.Logs.Add(LogLevel.Error, ex.ToString());
            }
        }

        private void BtnConnect_Click(object sender, EventArgs e)
        {
            try
            {
                var port = FormMain.port;
                if (port.IsOpen)
                    port.Close();
                else
                    port.Open();

                UpdateButtonState();
            }
            catch (Exception ex)
            {
                LogStorage.Logs.Add(LogLevel.Error, ex.ToString());
            }
        }

        private void cmbPorts_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                var config = FormMain.configParam;

                // The old port is closed before being replaced; config.ComPort is written before
                // Open, so a name whose Open fails is still stored.
                if (FormMain.port.IsOpen)
                    FormMain.port.Close();

                var portName = this.cmbPorts.Text;
                config.ComPort = this.cmbPorts.Text;

                FormMain.port = new SerialPort(portName, 9600);
                FormMain.port.Open();
            }
            catch (Exception ex)
            {
                LogStorage.Logs.Add(LogLevel.Error, ex.ToString());
            }

            // Runs outside the try so the controls show the resulting port state even after a
            // logged failure.
            UpdateButtonState();
        }

        private void BtnTest_Click(object sender, EventArgs e)
        {
            FormMain.port.RtsEnable = !FormMain.port.RtsEnable;
            UpdateButtonState();
        }

        private void radioLevel_CheckedChanged(object sender, EventArgs e)
        {
            // Polarity is stored first so the refresh redraws the Test label with the new mapping.
            GetButtonState();
            UpdateButtonState();
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            // The port name needs no copy here because cmbPorts_SelectedIndexChanged already wrote
            // it to config.
            GetButtonState();
            FormMain.configParam.SaveConfig();
        }
    }
}
