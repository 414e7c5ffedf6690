using System;
using System.Windows.Forms;
using GalviZa.LightningChart;

namespace GalviZa.CsmaDemo
{
    //! RSSI sniff window: sweeps the hub's receiver over a channel plan and shows the peak RSSI of
    //! each channel as a bar. The main form pauses its polling while this window is open.
    public class CsmaDemoRssiForm : Form
    {
        private const uint RSSI_SAMPLES_POW_OF_2 = 4;

        private HubApi hubApi;
        private double startHz = 915985000; // first channel of the plan last applied (the chart's default plan)

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblStart;
        private System.Windows.Forms.TextBox txtStartMHz;
        private System.Windows.Forms.Label lblStop;
        private System.Windows.Forms.TextBox txtStopMHz;
        private System.Windows.Forms.Label lblChannels;
        private System.Windows.Forms.TextBox txtChannels;
        private System.Windows.Forms.CheckBox cbShowValues;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnScan;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.Timer tmrSweep;

        public CsmaDemoRssiForm(ref HubApi hubApi)
        {
            this.hubApi = hubApi;
            InitializeComponent();
            RssiBarChartInWinForm.addToForm(this, cbShowValues.Checked, btnApply.Top);
            this.Resize += new System.EventHandler(this.CsmaDemoRssiForm_Resize);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblStart = new System.Windows.Forms.Label();
            this.txtStartMHz = new System.Windows.Forms.TextBox();
            this.lblStop = new System.Windows.Forms.Label();
            this.txtStopMHz = new System.Windows.Forms.TextBox();
            this.lblChannels = new System.Windows.Forms.Label();
            this.txtChannels = new System.Windows.Forms.TextBox();
            this.cbShowValues = new System.Windows.Forms.CheckBox();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnScan = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.tmrSweep = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            AnchorStyles bottomLeft = AnchorStyles.Bottom | AnchorStyles.Left;
            // 
            // lblStart, txtStartMHz
            // 
            this.lblStart.Anchor = bottomLeft;
            this.lblStart.Location = new System.Drawing.Point(10, 389);
            this.lblStart.Size = new System.Drawing.Size(65, 15);
            this.lblStart.Text = "Start (MHz)";
            this.txtStartMHz.Anchor = bottomLeft;
            this.txtStartMHz.Location = new System.Drawing.Point(77, 386);
            this.txtStartMHz.Name = "txtStartMHz";
            this.txtStartMHz.Size = new System.Drawing.Size(60, 20);
            this.txtStartMHz.Text = (915.985).ToString();
            // 
            // lblStop, txtStopMHz
            // 
            this.lblStop.Anchor = bottomLeft;
            this.lblStop.Location = new System.Drawing.Point(145, 389);
            this.lblStop.Size = new System.Drawing.Size(65, 15);
            this.lblStop.Text = "Stop (MHz)";
            this.txtStopMHz.Anchor = bottomLeft;
            this.txtStopMHz.Location = new System.Drawing.Point(212, 386);
            this.txtStopMHz.Name = "txtStopMHz";
            this.txtStopMHz.Size = new System.Drawing.Size(60, 20);
            this.txtStopMHz.Text = (918.716).ToString();
            // 
            // lblChannels, txtChannels
            // 
            this.lblChannels.Anchor = bottomLeft;
            this.lblChannels.Location = new System.Drawing.Point(280, 389);
            this.lblChannels.Size = new System.Drawing.Size(55, 15);
            this.lblChannels.Text = "Channels";
            this.txtChannels.Anchor = bottomLeft;
            this.txtChannels.Location = new System.Drawing.Point(337, 386);
            this.txtChannels.Name = "txtChannels";
            this.txtChannels.Size = new System.Drawing.Size(30, 20);
            this.txtChannels.Text = "10";
            // 
            // cbShowValues
            // 
            this.cbShowValues.Anchor = bottomLeft;
            this.cbShowValues.Location = new System.Drawing.Point(375, 386);
            this.cbShowValues.Name = "cbShowValues";
            this.cbShowValues.Size = new System.Drawing.Size(95, 20);
            this.cbShowValues.Text = "show values";
            this.cbShowValues.Checked = true;
            // 
            // btnApply, btnScan, btnStop
            // 
            this.btnApply.Anchor = bottomLeft;
            this.btnApply.Location = new System.Drawing.Point(475, 384);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(50, 25);
            this.btnApply.Text = "Apply";
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            this.btnScan.Anchor = bottomLeft;
            this.btnScan.Location = new System.Drawing.Point(530, 384);
            this.btnScan.Name = "btnScan";
            this.btnScan.Size = new System.Drawing.Size(50, 25);
            this.btnScan.Text = "Scan";
            this.btnScan.Click += new System.EventHandler(this.btnScan_Click);
            this.btnStop.Anchor = bottomLeft;
            this.btnStop.Location = new System.Drawing.Point(585, 384);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(50, 25);
            this.btnStop.Text = "Stop";
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // tmrSweep: one sweep over all bars per tick
            // 
            this.tmrSweep.Interval = 250;
            this.tmrSweep.Tick += new System.EventHandler(this.tmrSweep_Tick);
            // 
            // CsmaDemoRssiForm
            // 
            this.ClientSize = new System.Drawing.Size(645, 420);
            this.Controls.Add(this.lblStart);
            this.Controls.Add(this.txtStartMHz);
            this.Controls.Add(this.lblStop);
            this.Controls.Add(this.txtStopMHz);
            this.Controls.Add(this.lblChannels);
            this.Controls.Add(this.txtChannels);
            this.Controls.Add(this.cbShowValues);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnScan);
            this.Controls.Add(this.btnStop);
            this.Name = "CsmaDemoRssiForm";
            this.Text = "RSSI Sniff";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CsmaDemoRssiForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            double newStartHz = double.Parse(txtStartMHz.Text) * 1000000;
            double newStopHz = double.Parse(txtStopMHz.Text) * 1000000;
            // The chart refuses fewer than 5 channels with its own message and keeps the old bars.
            if (RssiBarChartInWinForm.updateRssiFormAfterTextEntry(this, newStartHz, newStopHz, HubApi.CHAN_WIDTH, int.Parse(txtChannels.Text), cbShowValues.Checked))
            {
                startHz = newStartHz;
            }
        }

        private void btnScan_Click(object sender, EventArgs e)
        {
            hubApi.stopRssi = false;
            tmrSweep.Enabled = true;
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            hubApi.stopRssi = true;
        }

        private void tmrSweep_Tick(object sender, EventArgs e)
        {
            if (hubApi.stopRssi)
            {
                tmrSweep.Enabled = false;
                return;
            }
            string errMsg = "";
            for (int j = 0; j < RssiBarChartInWinForm.getBarCount(); j++)
            {
                // Bar j is channel N; N = ADIV*17 + MDIV*16 is split as btnApplyFreq_Click splits it.
                int n = (int)Math.Round((startHz + j * HubApi.CHAN_WIDTH) / HubApi.CHAN_WIDTH);
                HubApi.RAD_CHAN_SPECS specs = new HubApi.RAD_CHAN_SPECS();
                specs.synthChADiv = (byte)(((n - HubApi.SYNTH_Q) % 16) + HubApi.SYNTH_Q);
                specs.synthChMDiv = (byte)((n - specs.synthChADiv * 17) / 16);
                int peak = hubApi.rssi(ref specs, RSSI_SAMPLES_POW_OF_2, ref errMsg);
                if (peak < 0)
                {
                    hubApi.stopRssi = true;
                    tmrSweep.Enabled = false;
                    MessageBox.Show("RSSI scan failed. " + errMsg);
                    return;
                }
                hubApi.rssiResults[j] = (byte)peak;
                RssiBarChartInWinForm.cwupdateOneBar(j, peak, (peak - HubApi.RSSI_TO_DB).ToString() + " dB", !cbShowValues.Checked);
            }
        }

        private void CsmaDemoRssiForm_Resize(object sender, EventArgs e)
        {
            RssiBarChartInWinForm.resizeLcHeightAndBars(btnApply.Top, ClientSize.Width);
        }

        private void CsmaDemoRssiForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            hubApi.stopRssi = true;
            tmrSweep.Enabled = false;
        }
    }
}
