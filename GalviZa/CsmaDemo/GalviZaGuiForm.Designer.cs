namespace GalviZa.CsmaDemo
{
    partial class GalviZaGuiForm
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GalviZaGuiForm));
            this.gpAllNodes = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblLearningScheme = new System.Windows.Forms.Label();
            this.gpNodeInst3 = new System.Windows.Forms.GroupBox();
            this.lblValNodeInst3Con = new System.Windows.Forms.Label();
            this.lblNodeInst3Link = new System.Windows.Forms.Label();
            this.btnDatDispNodeInst3 = new System.Windows.Forms.Button();
            this.lblValNodeInst3Bat = new System.Windows.Forms.Label();
            this.lblNodeInst3Bat = new System.Windows.Forms.Label();
            this.lblValNodeInst3HubRSSI = new System.Windows.Forms.Label();
            this.lblValNodeInst3RSSI = new System.Windows.Forms.Label();
            this.lblNodeInst3HubRSSI = new System.Windows.Forms.Label();
            this.lblNodeInst3RSSI = new System.Windows.Forms.Label();
            this.gpNodeInst1 = new System.Windows.Forms.GroupBox();
            this.lblNodeInst1Link = new System.Windows.Forms.Label();
            this.lblValNodeInst1Con = new System.Windows.Forms.Label();
            this.btnDatDispNodeInst1 = new System.Windows.Forms.Button();
            this.lblValNodeInst1Bat = new System.Windows.Forms.Label();
            this.lblNodeInst1Bat = new System.Windows.Forms.Label();
            this.lblValNodeInst1HubRSSI = new System.Windows.Forms.Label();
            this.lblValNodeInst1RSSI = new System.Windows.Forms.Label();
            this.lblNodeInst1HubRSSI = new System.Windows.Forms.Label();
            this.lblNodeInst1RSSI = new System.Windows.Forms.Label();
            this.gpNodeInst2 = new System.Windows.Forms.GroupBox();
            this.lblValNodeInst2Con = new System.Windows.Forms.Label();
            this.lblNodeInst2Link = new System.Windows.Forms.Label();
            this.btnDatDispNodeInst2 = new System.Windows.Forms.Button();
            this.lblValNodeInst2Bat = new System.Windows.Forms.Label();
            this.lblNodeInst2Bat = new System.Windows.Forms.Label();
            this.lblValNodeInst2HubRSSI = new System.Windows.Forms.Label();
            this.lblValNodeInst2RSSI = new System.Windows.Forms.Label();
            this.lblNodeInst2HubRSSI = new System.Windows.Forms.Label();
            this.lblNodeInst2RSSI = new System.Windows.Forms.Label();
            this.lblClickToShowTerminal = new System.Windows.Forms.Label();
            this.btnHubRegisters = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnEeprom = new System.Windows.Forms.Button();
            this.btnCalAll = new System.Windows.Forms.Button();
            this.btnStopRadioTask = new System.Windows.Forms.Button();
            this.txtOpState = new System.Windows.Forms.TextBox();
            this.btnApplyFreq = new System.Windows.Forms.Button();
            this.cbEnableBreak = new System.Windows.Forms.CheckBox();
            this.btnAdvFunctions = new System.Windows.Forms.Button();
            this.txtOperFreq = new System.Windows.Forms.TextBox();
            this.btnRssi = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.tmrPollHub = new System.Windows.Forms.Timer(this.components);
            this.tmrDiscoveredNewSrc = new System.Windows.Forms.Timer(this.components);
            this.tmrCompleteAddNode = new System.Windows.Forms.Timer(this.components);
            this.tmrCompleteAddChart = new System.Windows.Forms.Timer(this.components);
            this.tmrRestartPollAfterRssi = new System.Windows.Forms.Timer(this.components);
            this.gpAllNodes.SuspendLayout();
            this.panel1.SuspendLayout();
            this.gpNodeInst3.SuspendLayout();
            this.gpNodeInst1.SuspendLayout();
            this.gpNodeInst2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // gpAllNodes
            // 
            this.gpAllNodes.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.gpAllNodes.Controls.Add(this.panel1);
            this.gpAllNodes.Location = new System.Drawing.Point(12, 1);
            this.gpAllNodes.Name = "gpAllNodes";
            this.gpAllNodes.Size = new System.Drawing.Size(592, 250);
            this.gpAllNodes.TabIndex = 1;
            this.gpAllNodes.TabStop = false;
            this.gpAllNodes.Text = "Node Configuration and Status";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.panel1.Controls.Add(this.lblLearningScheme);
            this.panel1.Controls.Add(this.gpNodeInst3);
            this.panel1.Controls.Add(this.gpNodeInst1);
            this.panel1.Controls.Add(this.gpNodeInst2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 16);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(586, 231);
            this.panel1.TabIndex = 5;
            // 
            // lblLearningScheme
            // 
            this.lblLearningScheme.Location = new System.Drawing.Point(17, 133);
            this.lblLearningScheme.Name = "lblLearningScheme";
            this.lblLearningScheme.Size = new System.Drawing.Size(455, 91);
            this.lblLearningScheme.TabIndex = 7;
            this.lblLearningScheme.Text = resources.GetString("lblLearningScheme.Text");
            // 
            // gpNodeInst3
            // 
            this.gpNodeInst3.BackColor = System.Drawing.Color.GhostWhite;
            this.gpNodeInst3.Controls.Add(this.lblValNodeInst3Con);
            this.gpNodeInst3.Controls.Add(this.lblNodeInst3Link);
            this.gpNodeInst3.Controls.Add(this.btnDatDispNodeInst3);
            this.gpNodeInst3.Controls.Add(this.lblValNodeInst3Bat);
            this.gpNodeInst3.Controls.Add(this.lblNodeInst3Bat);
            this.gpNodeInst3.Controls.Add(this.lblValNodeInst3HubRSSI);
            this.gpNodeInst3.Controls.Add(this.lblValNodeInst3RSSI);
            this.gpNodeInst3.Controls.Add(this.lblNodeInst3HubRSSI);
            this.gpNodeInst3.Controls.Add(this.lblNodeInst3RSSI);
            this.gpNodeInst3.Location = new System.Drawing.Point(338, 10);
            this.gpNodeInst3.Name = "gpNodeInst3";
            this.gpNodeInst3.Size = new System.Drawing.Size(134, 100);
            this.gpNodeInst3.TabIndex = 6;
            this.gpNodeInst3.TabStop = false;
            this.gpNodeInst3.Text = "Accelerometer #3";
            // 
            // lblValNodeInst3Con
            // 
            this.lblValNodeInst3Con.BackColor = System.Drawing.Color.Red;
            this.lblValNodeInst3Con.Location = new System.Drawing.Point(80, 82);
            this.lblValNodeInst3Con.Name = "lblValNodeInst3Con";
            this.lblValNodeInst3Con.Size = new System.Drawing.Size(50, 12);
            this.lblValNodeInst3Con.TabIndex = 13;
            this.lblValNodeInst3Con.Text = "No Data";
            // 
            // lblNodeInst3Link
            // 
            this.lblNodeInst3Link.Location = new System.Drawing.Point(8, 82);
            this.lblNodeInst3Link.Name = "lblNodeInst3Link";
            this.lblNodeInst3Link.Size = new System.Drawing.Size(70, 12);
            this.lblNodeInst3Link.TabIndex = 10;
            this.lblNodeInst3Link.Text = "Link";
            // 
            // btnDatDispNodeInst3
            // 
            this.btnDatDispNodeInst3.BackColor = System.Drawing.Color.White;
            this.btnDatDispNodeInst3.Location = new System.Drawing.Point(11, 14);
            this.btnDatDispNodeInst3.Name = "btnDatDispNodeInst3";
            this.btnDatDispNodeInst3.Size = new System.Drawing.Size(110, 25);
            this.btnDatDispNodeInst3.TabIndex = 4;
            this.btnDatDispNodeInst3.Text = "Data Display";
            this.btnDatDispNodeInst3.UseVisualStyleBackColor = false;
            this.btnDatDispNodeInst3.Click += new System.EventHandler(this.btnDatDispNodeInst1_Click);
            // 
            // lblValNodeInst3Bat
            // 
            this.lblValNodeInst3Bat.BackColor = System.Drawing.Color.Red;
            this.lblValNodeInst3Bat.Location = new System.Drawing.Point(80, 68);
            this.lblValNodeInst3Bat.Name = "lblValNodeInst3Bat";
            this.lblValNodeInst3Bat.Size = new System.Drawing.Size(50, 12);
            this.lblValNodeInst3Bat.TabIndex = 5;
            this.lblValNodeInst3Bat.Text = "30%";
            // 
            // lblNodeInst3Bat
            // 
            this.lblNodeInst3Bat.Location = new System.Drawing.Point(7, 68);
            this.lblNodeInst3Bat.Name = "lblNodeInst3Bat";
            this.lblNodeInst3Bat.Size = new System.Drawing.Size(70, 12);
            this.lblNodeInst3Bat.TabIndex = 4;
            this.lblNodeInst3Bat.Text = "Battery Level";
            // 
            // lblValNodeInst3HubRSSI
            // 
            this.lblValNodeInst3HubRSSI.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblValNodeInst3HubRSSI.Location = new System.Drawing.Point(80, 54);
            this.lblValNodeInst3HubRSSI.Name = "lblValNodeInst3HubRSSI";
            this.lblValNodeInst3HubRSSI.Size = new System.Drawing.Size(46, 12);
            this.lblValNodeInst3HubRSSI.TabIndex = 3;
            this.lblValNodeInst3HubRSSI.Text = "****";
            // 
            // lblValNodeInst3RSSI
            // 
            this.lblValNodeInst3RSSI.BackColor = System.Drawing.Color.Red;
            this.lblValNodeInst3RSSI.Location = new System.Drawing.Point(80, 40);
            this.lblValNodeInst3RSSI.Name = "lblValNodeInst3RSSI";
            this.lblValNodeInst3RSSI.Size = new System.Drawing.Size(50, 12);
            this.lblValNodeInst3RSSI.TabIndex = 2;
            this.lblValNodeInst3RSSI.Text = "-xx dBm";
            // 
            // lblNodeInst3HubRSSI
            // 
            this.lblNodeInst3HubRSSI.Location = new System.Drawing.Point(7, 54);
            this.lblNodeInst3HubRSSI.Name = "lblNodeInst3HubRSSI";
            this.lblNodeInst3HubRSSI.Size = new System.Drawing.Size(70, 12);
            this.lblNodeInst3HubRSSI.TabIndex = 1;
            this.lblNodeInst3HubRSSI.Text = "Hub RSSI";
            // 
            // lblNodeInst3RSSI
            // 
            this.lblNodeInst3RSSI.Location = new System.Drawing.Point(7, 40);
            this.lblNodeInst3RSSI.Name = "lblNodeInst3RSSI";
            this.lblNodeInst3RSSI.Size = new System.Drawing.Size(70, 12);
            this.lblNodeInst3RSSI.TabIndex = 0;
            this.lblNodeInst3RSSI.Text = "Node RSSI";
            // 
            // gpNodeInst1
            // 
            this.gpNodeInst1.BackColor = System.Drawing.Color.GhostWhite;
            this.gpNodeInst1.Controls.Add(this.lblNodeInst1Link);
            this.gpNodeInst1.Controls.Add(this.lblValNodeInst1Con);
            this.gpNodeInst1.Controls.Add(this.btnDatDispNodeInst1);
            this.gpNodeInst1.Controls.Add(this.lblValNodeInst1Bat);
            this.gpNodeInst1.Controls.Add(this.lblNodeInst1Bat);
            this.gpNodeInst1.Controls.Add(this.lblValNodeInst1HubRSSI);
            this.gpNodeInst1.Controls.Add(this.lblValNodeInst1RSSI);
            this.gpNodeInst1.Controls.Add(this.lblNodeInst1HubRSSI);
            this.gpNodeInst1.Controls.Add(this.lblNodeInst1RSSI);
            this.gpNodeInst1.Location = new System.Drawing.Point(20, 10);
            this.gpNodeInst1.Name = "gpNodeInst1";
            this.gpNodeInst1.Size = new System.Drawing.Size(134, 100);
            this.gpNodeInst1.TabIndex = 3;
            this.gpNodeInst1.TabStop = false;
            this.gpNodeInst1.Text = "Accelerometer #1";
            // 
            // lblNodeInst1Link
            // 
            this.lblNodeInst1Link.Location = new System.Drawing.Point(7, 82);
            this.lblNodeInst1Link.Name = "lblNodeInst1Link";
            this.lblNodeInst1Link.Size = new System.Drawing.Size(70, 12);
            this.lblNodeInst1Link.TabIndex = 8;
            this.lblNodeInst1Link.Text = "Link";
            // 
            // lblValNodeInst1Con
            // 
            this.lblValNodeInst1Con.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lblValNodeInst1Con.Location = new System.Drawing.Point(79, 82);
            this.lblValNodeInst1Con.Name = "lblValNodeInst1Con";
            this.lblValNodeInst1Con.Size = new System.Drawing.Size(50, 12);
            this.lblValNodeInst1Con.TabIndex = 11;
            this.lblValNodeInst1Con.Text = "Good";
            // 
            // btnDatDispNodeInst1
            // 
            this.btnDatDispNodeInst1.BackColor = System.Drawing.Color.White;
            this.btnDatDispNodeInst1.Location = new System.Drawing.Point(11, 14);
            this.btnDatDispNodeInst1.Name = "btnDatDispNodeInst1";
            this.btnDatDispNodeInst1.Size = new System.Drawing.Size(110, 25);
            this.btnDatDispNodeInst1.TabIndex = 4;
            this.btnDatDispNodeInst1.Text = "Data Display";
            this.btnDatDispNodeInst1.UseVisualStyleBackColor = false;
            this.btnDatDispNodeInst1.Click += new System.EventHandler(this.btnDatDispNodeInst1_Click);
            // 
            // lblValNodeInst1Bat
            // 
            this.lblValNodeInst1Bat.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lblValNodeInst1Bat.Location = new System.Drawing.Point(80, 68);
            this.lblValNodeInst1Bat.Name = "lblValNodeInst1Bat";
            this.lblValNodeInst1Bat.Size = new System.Drawing.Size(50, 12);
            this.lblValNodeInst1Bat.TabIndex = 5;
            this.lblValNodeInst1Bat.Text = "50%";
            // 
            // lblNodeInst1Bat
            // 
            this.lblNodeInst1Bat.Location = new System.Drawing.Point(7, 68);
            this.lblNodeInst1Bat.Name = "lblNodeInst1Bat";
            this.lblNodeInst1Bat.Size = new System.Drawing.Size(70, 12);
            this.lblNodeInst1Bat.TabIndex = 4;
            this.lblNodeInst1Bat.Text = "Battery Level";
            // 
            // lblValNodeInst1HubRSSI
            // 
            this.lblValNodeInst1HubRSSI.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblValNodeInst1HubRSSI.Location = new System.Drawing.Point(80, 54);
            this.lblValNodeInst1HubRSSI.Name = "lblValNodeInst1HubRSSI";
            this.lblValNodeInst1HubRSSI.Size = new System.Drawing.Size(46, 12);
            this.lblValNodeInst1HubRSSI.TabIndex = 3;
            this.lblValNodeInst1HubRSSI.Text = "****";
            // 
            // lblValNodeInst1RSSI
            // 
            this.lblValNodeInst1RSSI.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lblValNodeInst1RSSI.Location = new System.Drawing.Point(80, 40);
            this.lblValNodeInst1RSSI.Name = "lblValNodeInst1RSSI";
            this.lblValNodeInst1RSSI.Size = new System.Drawing.Size(50, 12);
            this.lblValNodeInst1RSSI.TabIndex = 2;
            this.lblValNodeInst1RSSI.Text = "-86 dBm";
            // 
            // lblNodeInst1HubRSSI
            // 
            this.lblNodeInst1HubRSSI.Location = new System.Drawing.Point(7, 54);
            this.lblNodeInst1HubRSSI.Name = "lblNodeInst1HubRSSI";
            this.lblNodeInst1HubRSSI.Size = new System.Drawing.Size(70, 12);
            this.lblNodeInst1HubRSSI.TabIndex = 1;
            this.lblNodeInst1HubRSSI.Text = "Hub RSSI";
            // 
            // lblNodeInst1RSSI
            // 
            this.lblNodeInst1RSSI.Location = new System.Drawing.Point(7, 40);
            this.lblNodeInst1RSSI.Name = "lblNodeInst1RSSI";
            this.lblNodeInst1RSSI.Size = new System.Drawing.Size(70, 12);
            this.lblNodeInst1RSSI.TabIndex = 0;
            this.lblNodeInst1RSSI.Text = "Node RSSI";
            // 
            // gpNodeInst2
            // 
            this.gpNodeInst2.BackColor = System.Drawing.Color.GhostWhite;
            this.gpNodeInst2.Controls.Add(this.lblValNodeInst2Con);
            this.gpNodeInst2.Controls.Add(this.lblNodeInst2Link);
            this.gpNodeInst2.Controls.Add(this.btnDatDispNodeInst2);
            this.gpNodeInst2.Controls.Add(this.lblValNodeInst2Bat);
            this.gpNodeInst2.Controls.Add(this.lblNodeInst2Bat);
            this.gpNodeInst2.Controls.Add(this.lblValNodeInst2HubRSSI);
            this.gpNodeInst2.Controls.Add(this.lblValNodeInst2RSSI);
            this.gpNodeInst2.Controls.Add(this.lblNodeInst2HubRSSI);
            this.gpNodeInst2.Controls.Add(this.lblNodeInst2RSSI);
            this.gpNodeInst2.Location = new System.Drawing.Point(178, 10);
            this.gpNodeInst2.Name = "gpNodeInst2";
            this.gpNodeInst2.Size = new System.Drawing.Size(134, 100);
            this.gpNodeInst2.TabIndex = 6;
            this.gpNodeInst2.TabStop = false;
            this.gpNodeInst2.Text = "Accelerometer #2";
            // 
            // lblValNodeInst2Con
            // 
            this.lblValNodeInst2Con.BackColor = System.Drawing.Color.Yellow;
            this.lblValNodeInst2Con.Location = new System.Drawing.Point(80, 82);
            this.lblValNodeInst2Con.Name = "lblValNodeInst2Con";
            this.lblValNodeInst2Con.Size = new System.Drawing.Size(50, 12);
            this.lblValNodeInst2Con.TabIndex = 12;
            this.lblValNodeInst2Con.Text = "Fair";
            // 
            // lblNodeInst2Link
            // 
            this.lblNodeInst2Link.Location = new System.Drawing.Point(7, 82);
            this.lblNodeInst2Link.Name = "lblNodeInst2Link";
            this.lblNodeInst2Link.Size = new System.Drawing.Size(70, 12);
            this.lblNodeInst2Link.TabIndex = 9;
            this.lblNodeInst2Link.Text = "Link";
            // 
            // btnDatDispNodeInst2
            // 
            this.btnDatDispNodeInst2.BackColor = System.Drawing.Color.White;
            this.btnDatDispNodeInst2.Location = new System.Drawing.Point(11, 14);
            this.btnDatDispNodeInst2.Name = "btnDatDispNodeInst2";
            this.btnDatDispNodeInst2.Size = new System.Drawing.Size(110, 25);
            this.btnDatDispNodeInst2.TabIndex = 4;
            this.btnDatDispNodeInst2.Text = "Data Display";
            this.btnDatDispNodeInst2.UseVisualStyleBackColor = false;
            this.btnDatDispNodeInst2.Click += new System.EventHandler(this.btnDatDispNodeInst1_Click);
            // 
            // lblValNodeInst2Bat
            // 
            this.lblValNodeInst2Bat.BackColor = System.Drawing.Color.Yellow;
            this.lblValNodeInst2Bat.Location = new System.Drawing.Point(80, 68);
            this.lblValNodeInst2Bat.Name = "lblValNodeInst2Bat";
            this.lblValNodeInst2Bat.Size = new System.Drawing.Size(50, 12);
            this.lblValNodeInst2Bat.TabIndex = 5;
            this.lblValNodeInst2Bat.Text = "40%";
            // 
            // lblNodeInst2Bat
            // 
            this.lblNodeInst2Bat.Location = new System.Drawing.Point(7, 68);
            this.lblNodeInst2Bat.Name = "lblNodeInst2Bat";
            this.lblNodeInst2Bat.Size = new System.Drawing.Size(70, 12);
            this.lblNodeInst2Bat.TabIndex = 4;
            this.lblNodeInst2Bat.Text = "Battery Level";
            // 
            // lblValNodeInst2HubRSSI
            // 
            this.lblValNodeInst2HubRSSI.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblValNodeInst2HubRSSI.Location = new System.Drawing.Point(80, 54);
            this.lblValNodeInst2HubRSSI.Name = "lblValNodeInst2HubRSSI";
            this.lblValNodeInst2HubRSSI.Size = new System.Drawing.Size(46, 12);
            this.lblValNodeInst2HubRSSI.TabIndex = 3;
            this.lblValNodeInst2HubRSSI.Text = "****";
            // 
            // lblValNodeInst2RSSI
            // 
            this.lblValNodeInst2RSSI.BackColor = System.Drawing.Color.Yellow;
            this.lblValNodeInst2RSSI.Location = new System.Drawing.Point(80, 40);
            this.lblValNodeInst2RSSI.Name = "lblValNodeInst2RSSI";
            this.lblValNodeInst2RSSI.Size = new System.Drawing.Size(50, 12);
            this.lblValNodeInst2RSSI.TabIndex = 2;
            this.lblValNodeInst2RSSI.Text = "-86 dBm";
            // 
            // lblNodeInst2HubRSSI
            // 
            this.lblNodeInst2HubRSSI.Location = new System.Drawing.Point(7, 54);
            this.lblNodeInst2HubRSSI.Name = "lblNodeInst2HubRSSI";
            this.lblNodeInst2HubRSSI.Size = new System.Drawing.Size(70, 12);
            this.lblNodeInst2HubRSSI.TabIndex = 1;
            this.lblNodeInst2HubRSSI.Text = "Hub RSSI";
            // 
            // lblNodeInst2RSSI
            // 
            this.lblNodeInst2RSSI.Location = new System.Drawing.Point(7, 40);
            this.lblNodeInst2RSSI.Name = "lblNodeInst2RSSI";
            this.lblNodeInst2RSSI.Size = new System.Drawing.Size(70, 12);
            this.lblNodeInst2RSSI.TabIndex = 0;
            this.lblNodeInst2RSSI.Text = "Node RSSI";
            // 
            // lblClickToShowTerminal
            // 
            this.lblClickToShowTerminal.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblClickToShowTerminal.Location = new System.Drawing.Point(525, 18);
            this.lblClickToShowTerminal.Name = "lblClickToShowTerminal";
            this.lblClickToShowTerminal.Size = new System.Drawing.Size(48, 71);
            this.lblClickToShowTerminal.TabIndex = 11;
            this.lblClickToShowTerminal.Text = "Click to show Terminal";
            this.lblClickToShowTerminal.Click += new System.EventHandler(this.lblClickToShowTerminal_Click);
            // 
            // btnHubRegisters
            // 
            this.btnHubRegisters.BackColor = System.Drawing.Color.White;
            this.btnHubRegisters.Enabled = false;
            this.btnHubRegisters.Location = new System.Drawing.Point(260, 12);
            this.btnHubRegisters.Name = "btnHubRegisters";
            this.btnHubRegisters.Size = new System.Drawing.Size(68, 35);
            this.btnHubRegisters.TabIndex = 3;
            this.btnHubRegisters.Text = "ZL70251 Registers";
            this.btnHubRegisters.UseVisualStyleBackColor = true;
            this.btnHubRegisters.Click += new System.EventHandler(this.btnHubRegisters_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.White;
            this.groupBox2.Controls.Add(this.btnEeprom);
            this.groupBox2.Controls.Add(this.lblClickToShowTerminal);
            this.groupBox2.Controls.Add(this.btnCalAll);
            this.groupBox2.Controls.Add(this.btnStopRadioTask);
            this.groupBox2.Controls.Add(this.txtOpState);
            this.groupBox2.Controls.Add(this.btnApplyFreq);
            this.groupBox2.Controls.Add(this.cbEnableBreak);
            this.groupBox2.Controls.Add(this.btnAdvFunctions);
            this.groupBox2.Controls.Add(this.txtOperFreq);
            this.groupBox2.Controls.Add(this.btnRssi);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.btnHubRegisters);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Location = new System.Drawing.Point(12, 257);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(592, 100);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Hub Status and Control";
            // 
            // btnEeprom
            // 
            this.btnEeprom.Location = new System.Drawing.Point(260, 53);
            this.btnEeprom.Name = "btnEeprom";
            this.btnEeprom.Size = new System.Drawing.Size(68, 35);
            this.btnEeprom.TabIndex = 20;
            this.btnEeprom.Text = "EEPROM";
            this.btnEeprom.UseVisualStyleBackColor = true;
            this.btnEeprom.Click += new System.EventHandler(this.btnEeprom_Click);
            // 
            // btnCalAll
            // 
            this.btnCalAll.Enabled = false;
            this.btnCalAll.Location = new System.Drawing.Point(400, 12);
            this.btnCalAll.Name = "btnCalAll";
            this.btnCalAll.Size = new System.Drawing.Size(68, 35);
            this.btnCalAll.TabIndex = 18;
            this.btnCalAll.Text = "Cal All";
            this.btnCalAll.UseVisualStyleBackColor = true;
            this.btnCalAll.Click += new System.EventHandler(this.btnCalAll_Click);
            // 
            // btnStopRadioTask
            // 
            this.btnStopRadioTask.Location = new System.Drawing.Point(330, 53);
            this.btnStopRadioTask.Name = "btnStopRadioTask";
            this.btnStopRadioTask.Size = new System.Drawing.Size(68, 35);
            this.btnStopRadioTask.TabIndex = 19;
            this.btnStopRadioTask.Text = "Stop Radio Task";
            this.btnStopRadioTask.UseVisualStyleBackColor = true;
            this.btnStopRadioTask.Visible = false;
            // 
            // txtOpState
            // 
            this.txtOpState.Location = new System.Drawing.Point(68, 25);
            this.txtOpState.Name = "txtOpState";
            this.txtOpState.Size = new System.Drawing.Size(122, 20);
            this.txtOpState.TabIndex = 11;
            this.txtOpState.Text = "****";
            // 
            // btnApplyFreq
            // 
            this.btnApplyFreq.Location = new System.Drawing.Point(196, 61);
            this.btnApplyFreq.Name = "btnApplyFreq";
            this.btnApplyFreq.Size = new System.Drawing.Size(46, 20);
            this.btnApplyFreq.TabIndex = 10;
            this.btnApplyFreq.Text = "Apply";
            this.btnApplyFreq.UseVisualStyleBackColor = true;
            this.btnApplyFreq.Click += new System.EventHandler(this.btnApplyFreq_Click);
            // 
            // cbEnableBreak
            // 
            this.cbEnableBreak.AutoSize = true;
            this.cbEnableBreak.Location = new System.Drawing.Point(500, 19);
            this.cbEnableBreak.Name = "cbEnableBreak";
            this.cbEnableBreak.Size = new System.Drawing.Size(45, 17);
            this.cbEnableBreak.TabIndex = 15;
            this.cbEnableBreak.Text = "Ebp";
            this.cbEnableBreak.UseVisualStyleBackColor = true;
            this.cbEnableBreak.Visible = false;
            // 
            // btnAdvFunctions
            // 
            this.btnAdvFunctions.Location = new System.Drawing.Point(400, 53);
            this.btnAdvFunctions.Name = "btnAdvFunctions";
            this.btnAdvFunctions.Size = new System.Drawing.Size(68, 35);
            this.btnAdvFunctions.TabIndex = 17;
            this.btnAdvFunctions.Text = "Advanced";
            this.btnAdvFunctions.UseVisualStyleBackColor = true;
            this.btnAdvFunctions.Visible = false;
            this.btnAdvFunctions.Click += new System.EventHandler(this.btnAdvFunctions_Click);
            // 
            // txtOperFreq
            // 
            this.txtOperFreq.Location = new System.Drawing.Point(106, 61);
            this.txtOperFreq.Name = "txtOperFreq";
            this.txtOperFreq.Size = new System.Drawing.Size(84, 20);
            this.txtOperFreq.TabIndex = 9;
            this.txtOperFreq.Text = "****";
            // 
            // btnRssi
            // 
            this.btnRssi.Enabled = false;
            this.btnRssi.Location = new System.Drawing.Point(330, 12);
            this.btnRssi.Name = "btnRssi";
            this.btnRssi.Size = new System.Drawing.Size(68, 35);
            this.btnRssi.TabIndex = 16;
            this.btnRssi.Text = "RSSI";
            this.btnRssi.UseVisualStyleBackColor = true;
            this.btnRssi.Click += new System.EventHandler(this.btnRssi_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 58);
            this.label1.MaximumSize = new System.Drawing.Size(100, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 26);
            this.label1.TabIndex = 8;
            this.label1.Text = "Operational Frequency (MHz)";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 23);
            this.label7.MaximumSize = new System.Drawing.Size(70, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(64, 26);
            this.label7.TabIndex = 6;
            this.label7.Text = "Operational State";
            // 
            // tmrPollHub
            // 
            this.tmrPollHub.Interval = 25;
            this.tmrPollHub.Tick += new System.EventHandler(this.tmrPollHub_Tick);
            // 
            // tmrDiscoveredNewSrc
            // 
            this.tmrDiscoveredNewSrc.Interval = 500;
            this.tmrDiscoveredNewSrc.Tick += new System.EventHandler(this.tmrDiscoveredNewSrc_Tick);
            // 
            // tmrCompleteAddNode
            // 
            this.tmrCompleteAddNode.Interval = 500;
            this.tmrCompleteAddNode.Tick += new System.EventHandler(this.tmrCompleteAddNode_Tick);
            // 
            // tmrCompleteAddChart
            // 
            this.tmrCompleteAddChart.Interval = 2000;
            this.tmrCompleteAddChart.Tick += new System.EventHandler(this.tmrCompleteAddChart_Tick);
            // 
            // tmrRestartPollAfterRssi
            // 
            this.tmrRestartPollAfterRssi.Interval = 1000;
            this.tmrRestartPollAfterRssi.Tick += new System.EventHandler(this.tmrRestartPollAfterRssi_Tick);
            // 
            // GalviZaGuiForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(616, 368);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.gpAllNodes);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "GalviZaGuiForm";
            this.Text = "ZL70251 WSN Evaluation Kit ";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GalviZaGuiForm_FormClosing);
            this.Shown += new System.EventHandler(this.GalviZaGuiForm_Shown);
            this.Resize += new System.EventHandler(this.GalviZaGuiForm_Resize);
            this.gpAllNodes.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.gpNodeInst3.ResumeLayout(false);
            this.gpNodeInst1.ResumeLayout(false);
            this.gpNodeInst2.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox gpAllNodes;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox gpNodeInst1;
        private System.Windows.Forms.Label lblNodeInst1RSSI;
        private System.Windows.Forms.Label lblValNodeInst1HubRSSI;
        private System.Windows.Forms.Label lblValNodeInst1RSSI;
        private System.Windows.Forms.Label lblNodeInst1HubRSSI;
        private System.Windows.Forms.Label lblValNodeInst1Bat;
        private System.Windows.Forms.Label lblNodeInst1Bat;
        private System.Windows.Forms.Button btnDatDispNodeInst1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox gpNodeInst2;
        private System.Windows.Forms.Button btnDatDispNodeInst2;
        private System.Windows.Forms.Label lblValNodeInst2Bat;
        private System.Windows.Forms.Label lblNodeInst2Bat;
        private System.Windows.Forms.Label lblValNodeInst2HubRSSI;
        private System.Windows.Forms.Label lblValNodeInst2RSSI;
        private System.Windows.Forms.Label lblNodeInst2HubRSSI;
        private System.Windows.Forms.Label lblNodeInst2RSSI;
        private System.Windows.Forms.GroupBox gpNodeInst3;
        private System.Windows.Forms.Button btnDatDispNodeInst3;
        private System.Windows.Forms.Label lblValNodeInst3Bat;
        private System.Windows.Forms.Label lblNodeInst3Bat;
        private System.Windows.Forms.Label lblValNodeInst3HubRSSI;
        private System.Windows.Forms.Label lblValNodeInst3RSSI;
        private System.Windows.Forms.Label lblNodeInst3HubRSSI;
        private System.Windows.Forms.Label lblNodeInst3RSSI;
        private System.Windows.Forms.Label lblLearningScheme;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Timer tmrPollHub;
        private System.Windows.Forms.Label lblNodeInst1Link;
        private System.Windows.Forms.Label lblNodeInst3Link;
        private System.Windows.Forms.Label lblValNodeInst3Con;
        private System.Windows.Forms.Label lblValNodeInst2Con;
        private System.Windows.Forms.Label lblNodeInst2Link;
        private System.Windows.Forms.Label lblValNodeInst1Con;
        private System.Windows.Forms.Label lblClickToShowTerminal;
        private System.Windows.Forms.Timer tmrDiscoveredNewSrc;
        private System.Windows.Forms.Timer tmrCompleteAddNode;
        private System.Windows.Forms.Timer tmrCompleteAddChart;
        private System.Windows.Forms.CheckBox cbEnableBreak;
        private System.Windows.Forms.Button btnHubRegisters;
        private System.Windows.Forms.Button btnRssi;
        private System.Windows.Forms.Timer tmrRestartPollAfterRssi;
        private System.Windows.Forms.Button btnApplyFreq;
        private System.Windows.Forms.TextBox txtOperFreq;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtOpState;
        private System.Windows.Forms.Button btnAdvFunctions;
        private System.Windows.Forms.Button btnCalAll;
        private System.Windows.Forms.Button btnStopRadioTask;
        private System.Windows.Forms.Button btnEeprom;
    }
}
