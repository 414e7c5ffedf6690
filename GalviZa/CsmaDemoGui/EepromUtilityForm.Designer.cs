namespace GalviZa.CsmaDemoGui
{
    partial class EepromUtilityForm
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
            this.btnNodeLoadEeprom = new System.Windows.Forms.Button();
            this.btnNodeSaveEeprom = new System.Windows.Forms.Button();
            this.lblNodeId = new System.Windows.Forms.Label();
            this.udNodeEepromHubId = new System.Windows.Forms.NumericUpDown();
            this.lblHubId = new System.Windows.Forms.Label();
            this.udNodeId = new System.Windows.Forms.NumericUpDown();
            this.udNodeEepromNetId = new System.Windows.Forms.NumericUpDown();
            this.lblNetworkId = new System.Windows.Forms.Label();
            this.grpNodeEeprom = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.grpHubEeprom = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.udHubEepromHubId = new System.Windows.Forms.NumericUpDown();
            this.btnHubLoadEeprom = new System.Windows.Forms.Button();
            this.btnHubSaveEeprom = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.udHubEepromNetId = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.sfdEepromData = new System.Windows.Forms.SaveFileDialog();
            this.ofdEepromData = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.udNodeEepromHubId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udNodeId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udNodeEepromNetId)).BeginInit();
            this.grpNodeEeprom.SuspendLayout();
            this.grpHubEeprom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udHubEepromHubId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udHubEepromNetId)).BeginInit();
            this.SuspendLayout();
            // 
            // btnNodeLoadEeprom
            // 
            this.btnNodeLoadEeprom.Location = new System.Drawing.Point(25, 117);
            this.btnNodeLoadEeprom.Name = "btnNodeLoadEeprom";
            this.btnNodeLoadEeprom.Size = new System.Drawing.Size(45, 20);
            this.btnNodeLoadEeprom.TabIndex = 0;
            this.btnNodeLoadEeprom.Text = "Load";
            this.btnNodeLoadEeprom.UseVisualStyleBackColor = true;
            this.btnNodeLoadEeprom.Click += new System.EventHandler(this.btnNodeLoadEeprom_Click);
            // 
            // btnNodeSaveEeprom
            // 
            this.btnNodeSaveEeprom.Location = new System.Drawing.Point(85, 117);
            this.btnNodeSaveEeprom.Name = "btnNodeSaveEeprom";
            this.btnNodeSaveEeprom.Size = new System.Drawing.Size(45, 20);
            this.btnNodeSaveEeprom.TabIndex = 1;
            this.btnNodeSaveEeprom.Text = "Save";
            this.btnNodeSaveEeprom.UseVisualStyleBackColor = true;
            this.btnNodeSaveEeprom.Click += new System.EventHandler(this.btnNodeSaveEeprom_Click);
            // 
            // lblNodeId
            // 
            this.lblNodeId.AutoSize = true;
            this.lblNodeId.Location = new System.Drawing.Point(26, 89);
            this.lblNodeId.Name = "lblNodeId";
            this.lblNodeId.Size = new System.Drawing.Size(47, 13);
            this.lblNodeId.TabIndex = 3;
            this.lblNodeId.Text = "Node ID";
            // 
            // udNodeEepromHubId
            // 
            this.udNodeEepromHubId.Location = new System.Drawing.Point(89, 60);
            this.udNodeEepromHubId.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.udNodeEepromHubId.Name = "udNodeEepromHubId";
            this.udNodeEepromHubId.Size = new System.Drawing.Size(41, 20);
            this.udNodeEepromHubId.TabIndex = 4;
            this.udNodeEepromHubId.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.udNodeEepromHubId.Value = new decimal(new int[] { 128, 0, 0, 0 });
            // 
            // lblHubId
            // 
            this.lblHubId.AutoSize = true;
            this.lblHubId.Location = new System.Drawing.Point(32, 63);
            this.lblHubId.Name = "lblHubId";
            this.lblHubId.Size = new System.Drawing.Size(41, 13);
            this.lblHubId.TabIndex = 5;
            this.lblHubId.Text = "Hub ID";
            // 
            // udNodeId
            // 
            this.udNodeId.Location = new System.Drawing.Point(89, 86);
            this.udNodeId.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.udNodeId.Name = "udNodeId";
            this.udNodeId.Size = new System.Drawing.Size(41, 20);
            this.udNodeId.TabIndex = 6;
            this.udNodeId.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // udNodeEepromNetId
            // 
            this.udNodeEepromNetId.Location = new System.Drawing.Point(89, 34);
            this.udNodeEepromNetId.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.udNodeEepromNetId.Name = "udNodeEepromNetId";
            this.udNodeEepromNetId.Size = new System.Drawing.Size(41, 20);
            this.udNodeEepromNetId.TabIndex = 7;
            this.udNodeEepromNetId.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.udNodeEepromNetId.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // lblNetworkId
            // 
            this.lblNetworkId.AutoSize = true;
            this.lblNetworkId.Location = new System.Drawing.Point(12, 37);
            this.lblNetworkId.Name = "lblNetworkId";
            this.lblNetworkId.Size = new System.Drawing.Size(61, 13);
            this.lblNetworkId.TabIndex = 8;
            this.lblNetworkId.Text = "Network ID";
            this.lblNetworkId.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // grpNodeEeprom
            // 
            this.grpNodeEeprom.Controls.Add(this.label1);
            this.grpNodeEeprom.Controls.Add(this.udNodeEepromHubId);
            this.grpNodeEeprom.Controls.Add(this.btnNodeLoadEeprom);
            this.grpNodeEeprom.Controls.Add(this.btnNodeSaveEeprom);
            this.grpNodeEeprom.Controls.Add(this.lblNetworkId);
            this.grpNodeEeprom.Controls.Add(this.lblNodeId);
            this.grpNodeEeprom.Controls.Add(this.udNodeEepromNetId);
            this.grpNodeEeprom.Controls.Add(this.lblHubId);
            this.grpNodeEeprom.Controls.Add(this.udNodeId);
            this.grpNodeEeprom.Location = new System.Drawing.Point(193, 26);
            this.grpNodeEeprom.Name = "grpNodeEeprom";
            this.grpNodeEeprom.Size = new System.Drawing.Size(149, 152);
            this.grpNodeEeprom.TabIndex = 9;
            this.grpNodeEeprom.TabStop = false;
            this.grpNodeEeprom.Text = "Node EEPROM";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(92, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(26, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = "Hex";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // grpHubEeprom
            // 
            this.grpHubEeprom.Controls.Add(this.label2);
            this.grpHubEeprom.Controls.Add(this.udHubEepromHubId);
            this.grpHubEeprom.Controls.Add(this.btnHubLoadEeprom);
            this.grpHubEeprom.Controls.Add(this.btnHubSaveEeprom);
            this.grpHubEeprom.Controls.Add(this.label3);
            this.grpHubEeprom.Controls.Add(this.udHubEepromNetId);
            this.grpHubEeprom.Controls.Add(this.label5);
            this.grpHubEeprom.Location = new System.Drawing.Point(21, 26);
            this.grpHubEeprom.Name = "grpHubEeprom";
            this.grpHubEeprom.Size = new System.Drawing.Size(149, 152);
            this.grpHubEeprom.TabIndex = 10;
            this.grpHubEeprom.TabStop = false;
            this.grpHubEeprom.Text = "Hub EEPROM";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(92, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(26, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "Hex";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // udHubEepromHubId
            // 
            this.udHubEepromHubId.Location = new System.Drawing.Point(89, 60);
            this.udHubEepromHubId.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.udHubEepromHubId.Name = "udHubEepromHubId";
            this.udHubEepromHubId.Size = new System.Drawing.Size(41, 20);
            this.udHubEepromHubId.TabIndex = 4;
            this.udHubEepromHubId.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.udHubEepromHubId.Value = new decimal(new int[] { 128, 0, 0, 0 });
            // 
            // btnHubLoadEeprom
            // 
            this.btnHubLoadEeprom.Location = new System.Drawing.Point(25, 117);
            this.btnHubLoadEeprom.Name = "btnHubLoadEeprom";
            this.btnHubLoadEeprom.Size = new System.Drawing.Size(45, 20);
            this.btnHubLoadEeprom.TabIndex = 0;
            this.btnHubLoadEeprom.Text = "Load";
            this.btnHubLoadEeprom.UseVisualStyleBackColor = true;
            this.btnHubLoadEeprom.Click += new System.EventHandler(this.btnHubLoadEeprom_Click);
            // 
            // btnHubSaveEeprom
            // 
            this.btnHubSaveEeprom.Location = new System.Drawing.Point(85, 117);
            this.btnHubSaveEeprom.Name = "btnHubSaveEeprom";
            this.btnHubSaveEeprom.Size = new System.Drawing.Size(45, 20);
            this.btnHubSaveEeprom.TabIndex = 1;
            this.btnHubSaveEeprom.Text = "Save";
            this.btnHubSaveEeprom.UseVisualStyleBackColor = true;
            this.btnHubSaveEeprom.Click += new System.EventHandler(this.btnHubSaveEeprom_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 37);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(61, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Network ID";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // udHubEepromNetId
            // 
            this.udHubEepromNetId.Location = new System.Drawing.Point(89, 34);
            this.udHubEepromNetId.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.udHubEepromNetId.Name = "udHubEepromNetId";
            this.udHubEepromNetId.Size = new System.Drawing.Size(41, 20);
            this.udHubEepromNetId.TabIndex = 7;
            this.udHubEepromNetId.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.udHubEepromNetId.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(32, 63);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 13);
            this.label5.TabIndex = 5;
            this.label5.Text = "Hub ID";
            // 
            // ofdEepromData
            // 
            this.ofdEepromData.FileName = "openFileDialog1";
            // 
            // EepromUtilityForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(374, 203);
            this.Controls.Add(this.grpHubEeprom);
            this.Controls.Add(this.grpNodeEeprom);
            this.Name = "EepromUtilityForm";
            this.Text = "EEPROM Utility";
            ((System.ComponentModel.ISupportInitialize)(this.udNodeEepromHubId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udNodeId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udNodeEepromNetId)).EndInit();
            this.grpNodeEeprom.ResumeLayout(false);
            this.grpNodeEeprom.PerformLayout();
            this.grpHubEeprom.ResumeLayout(false);
            this.grpHubEeprom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udHubEepromHubId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udHubEepromNetId)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button btnNodeLoadEeprom;
        private System.Windows.Forms.Button btnNodeSaveEeprom;
        private System.Windows.Forms.Label lblNodeId;
        private System.Windows.Forms.NumericUpDown udNodeEepromHubId;
        private System.Windows.Forms.Label lblHubId;
        private System.Windows.Forms.NumericUpDown udNodeId;
        private System.Windows.Forms.NumericUpDown udNodeEepromNetId;
        private System.Windows.Forms.Label lblNetworkId;
        private System.Windows.Forms.GroupBox grpNodeEeprom;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox grpHubEeprom;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown udHubEepromHubId;
        private System.Windows.Forms.Button btnHubLoadEeprom;
        private System.Windows.Forms.Button btnHubSaveEeprom;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown udHubEepromNetId;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.SaveFileDialog sfdEepromData;
        private System.Windows.Forms.OpenFileDialog ofdEepromData;
    }
}
