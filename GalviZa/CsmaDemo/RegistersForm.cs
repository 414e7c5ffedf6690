using System;
using System.Globalization;
using System.Windows.Forms;

namespace GalviZa.CsmaDemo
{
    //! Hub register window: the register descriptions from the register file, each with the value
    //! read now from the hub, and a write of one writable register.
    public class RegistersForm : Form
    {
        private const int VALUE_COLUMN = 6;

        private HubApi hubApi;
        private RegInfo regInfo = new RegInfo();

        private System.Windows.Forms.ListView lvRegisters;
        private System.Windows.Forms.Button btnRead;
        private System.Windows.Forms.Button btnWrite;
        private System.Windows.Forms.TextBox txtWriteValue;
        private System.Windows.Forms.Label lblWriteValue;

        public RegistersForm(HubApi hubApi)
        {
            this.hubApi = hubApi;
            InitializeComponent();

            // Only page 0 is loaded; addresses without a description have no name.
            for (int addr = 0; addr < regInfo.regInfo.GetLength(1); addr++)
            {
                RegInfo.REG_INFO ri = regInfo.regInfo[0, addr];
                if (ri.Name != null)
                {
                    ListViewItem item = new ListViewItem(new string[] { ri.Addr.ToString(), ri.Category, ri.Name, ri.Type,
                        ri.Bits.ToString(), ri.ResetVal, "", ri.Description });
                    item.Tag = ri;
                    lvRegisters.Items.Add(item);
                }
            }
            readAllRegisters();
        }

        private void InitializeComponent()
        {
            this.lvRegisters = new System.Windows.Forms.ListView();
            this.btnRead = new System.Windows.Forms.Button();
            this.btnWrite = new System.Windows.Forms.Button();
            this.txtWriteValue = new System.Windows.Forms.TextBox();
            this.lblWriteValue = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lvRegisters
            // 
            this.lvRegisters.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lvRegisters.Location = new System.Drawing.Point(12, 12);
            this.lvRegisters.Name = "lvRegisters";
            this.lvRegisters.Size = new System.Drawing.Size(736, 360);
            this.lvRegisters.View = View.Details;
            this.lvRegisters.FullRowSelect = true;
            this.lvRegisters.MultiSelect = false;
            this.lvRegisters.HideSelection = false;
            this.lvRegisters.Columns.Add("Addr", 40);
            this.lvRegisters.Columns.Add("Category", 80);
            this.lvRegisters.Columns.Add("Name", 110);
            this.lvRegisters.Columns.Add("Type", 50);
            this.lvRegisters.Columns.Add("Bits", 40);
            this.lvRegisters.Columns.Add("Reset", 70);
            this.lvRegisters.Columns.Add("Value", 70);
            this.lvRegisters.Columns.Add("Description", 260);
            // 
            // btnRead
            // 
            this.btnRead.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnRead.Location = new System.Drawing.Point(12, 382);
            this.btnRead.Name = "btnRead";
            this.btnRead.Size = new System.Drawing.Size(75, 25);
            this.btnRead.Text = "Read";
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            // 
            // lblWriteValue
            // 
            this.lblWriteValue.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblWriteValue.Location = new System.Drawing.Point(110, 387);
            this.lblWriteValue.Name = "lblWriteValue";
            this.lblWriteValue.Size = new System.Drawing.Size(120, 15);
            this.lblWriteValue.Text = "Value (hex) to write:";
            // 
            // txtWriteValue
            // 
            this.txtWriteValue.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.txtWriteValue.Location = new System.Drawing.Point(232, 384);
            this.txtWriteValue.Name = "txtWriteValue";
            this.txtWriteValue.Size = new System.Drawing.Size(40, 20);
            // 
            // btnWrite
            // 
            this.btnWrite.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnWrite.Location = new System.Drawing.Point(280, 382);
            this.btnWrite.Name = "btnWrite";
            this.btnWrite.Size = new System.Drawing.Size(75, 25);
            this.btnWrite.Text = "Write";
            this.btnWrite.Click += new System.EventHandler(this.btnWrite_Click);
            // 
            // RegistersForm
            // 
            this.ClientSize = new System.Drawing.Size(760, 420);
            this.Controls.Add(this.lvRegisters);
            this.Controls.Add(this.btnRead);
            this.Controls.Add(this.lblWriteValue);
            this.Controls.Add(this.txtWriteValue);
            this.Controls.Add(this.btnWrite);
            this.Name = "RegistersForm";
            this.Text = "RegistersForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void readRegister(ListViewItem item)
        {
            int regVal = hubApi.registerRead((uint)((RegInfo.REG_INFO)item.Tag).Addr);
            item.SubItems[VALUE_COLUMN].Text = (regVal < 0) ? "read error" : regVal.ToString("X2");
        }

        private void readAllRegisters()
        {
            foreach (ListViewItem item in lvRegisters.Items)
            {
                readRegister(item);
            }
        }

        private void btnRead_Click(object sender, EventArgs e)
        {
            readAllRegisters();
        }

        private void btnWrite_Click(object sender, EventArgs e)
        {
            byte regVal;
            if (lvRegisters.SelectedItems.Count == 0)
            {
                MessageBox.Show("Select the register to write.");
                return;
            }
            ListViewItem item = lvRegisters.SelectedItems[0];
            RegInfo.REG_INFO ri = (RegInfo.REG_INFO)item.Tag;
            if (!ri.write)
            {
                MessageBox.Show("Register " + ri.Name + " is not writable.");
                return;
            }
            if (!Byte.TryParse(txtWriteValue.Text, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out regVal))
            {
                MessageBox.Show("Enter the value as one hex byte, 00 to FF.");
                return;
            }
            if (hubApi.registerWrite((uint)ri.Addr, regVal) < 0)
            {
                MessageBox.Show("Failed to write register " + ri.Name + ".");
            }
            readRegister(item);
        }
    }
}
