using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using GalviZa.CsmaDemo;

namespace GalviZa.CsmaDemo
{
    public class GalviZaInventory : Form
    {
        /// <summary>
        /// Sentinel values kept at the top of the byte range so they cannot collide with the five
        /// node indices.
        /// </summary>
        public const byte ADD_MANUALLY_FROM_LIST = 255;				// listbox selection required
        public const byte ADD_AUTOMATICALLY_FROM_TOP_OF_LIST = 254;	// automatically add item from addable list
        public const int MAX_NAME_STRINGS = 10;
        public const int MAX_NODE_GROUP_BOXES_ON_SCREEN = 10;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListBox listBoxNodesAvailable;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// These statics carry the selection out of the form after it closes; the caller reads them
        /// back, because no value is returned.
        /// </summary>
        public static int nodeSrcNumOfGroupToBeAdded;
        public static int addOrderIdxOfGroupToBeAdded;

        /// <summary>
        /// Both maps are sized by MAX_NAME_STRINGS, so at most ten node types can be tracked.
        /// </summary>
        public static int[] addOrderToNodeSrcArray = new int[MAX_NAME_STRINGS];	// use addOrderIdx to find array of node src nums
        public static int[] nodeSrcToAddOrderArray = new int[MAX_NAME_STRINGS];	// use node src num (string index) to find addOrderIdx

        public static bool addTopListItemAutomatically = false;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GalviZaInventory));
            this.listBoxNodesAvailable = new System.Windows.Forms.ListBox();
            this.button1 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // listBoxNodesAvailable
            // 
            this.listBoxNodesAvailable.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listBoxNodesAvailable.FormattingEnabled = true;
            this.listBoxNodesAvailable.Location = new System.Drawing.Point(54, 39);
            this.listBoxNodesAvailable.Name = "listBoxNodesAvailable";
            this.listBoxNodesAvailable.Size = new System.Drawing.Size(176, 108);
            this.listBoxNodesAvailable.TabIndex = 0;
            this.listBoxNodesAvailable.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.listBoxNodesAvailable_DrawItem);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(54, 158);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(184, 57);
            this.button1.TabIndex = 1;
            this.button1.Text = "Add Sensor";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(54, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(74, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Addable Items";
            // 
            // GalviZaInventory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.listBoxNodesAvailable);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "GalviZaInventory";
            this.Text = "GalviZaInventory";
            this.Load += new System.EventHandler(this.GalviZaInventory_Load);
            this.Shown += new System.EventHandler(this.GalviZaInventory_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public GalviZaInventory()
        {
            InitializeComponent();
        }

        private void GalviZaInventory_Load(object sender, EventArgs e)
        {
            // remove the items that have been added
            this.listBoxNodesAvailable.Items.Clear();

            // stock the addable items into the addable list
            for (int i = 0; i < galvizaConstants.nodeNameStrings.Length; i++)
            {
                this.listBoxNodesAvailable.Items.Add(galvizaConstants.nodeNameStrings[i]);
            }

            // take out items that have been added already
            for (int i = addOrderToNodeSrcArray.Length - 1; i >= 0; i--)
            {
                for (int j = 0; j < addOrderToNodeSrcArray.Length; j++)
                {
                    if (i == addOrderToNodeSrcArray[j])
                    {
                        // each position is removed once, however often the map holds it
                        this.listBoxNodesAvailable.Items.Remove(this.listBoxNodesAvailable.Items[i]);
                        break;
                    }
                }

            }

            // display the number of items left to be added
            int itemsLeftToAdd = this.listBoxNodesAvailable.Items.Count;
            this.label1.Text = "Addable Items left: " + itemsLeftToAdd.ToString();

            // if there are no items left in list then close form, with a message
            if (itemsLeftToAdd < 1)
            {
                MessageBox.Show("No more items left to add." + Environment.NewLine);
                // BeginInvoke defers Close until Load has returned, since closing a form from
                // inside its own Load handler is not allowed.
                this.BeginInvoke(new MethodInvoker(this.Close));	// close this form		only close is recommended, not Dispose.
            }
            else	// there is an item to be added in the list, so highlight the first item
            {
                this.listBoxNodesAvailable.SelectedIndex = 0;
            }

        }

        private void button1_Click(object sender, EventArgs e)
        {
            // If nothing matches, for example when there is no selection,
            // nodeSrcNumOfGroupToBeAdded keeps its previous value.
            for (int nodeIdx = 0; nodeIdx < galvizaConstants.nodeNameStrings.Length; nodeIdx++)
            {
                if ((string)(listBoxNodesAvailable.SelectedItem) == galvizaConstants.nodeNameStrings[nodeIdx])
                {
                    GalviZaInventory.nodeSrcNumOfGroupToBeAdded = nodeIdx;
                }
            }

            this.Close();
        }

        private void GalviZaInventory_Shown(object sender, System.EventArgs e)
        {
            // Shown is used rather than Load so that SelectedIndex is already set to 0, and the
            // top item is the one taken. The click is deferred like the Close in Load: a dialog
            // closed from inside its own Shown handler is not shown again with a Shown event.
            if (addTopListItemAutomatically) this.BeginInvoke(new EventHandler(button1_Click), sender, e);
        }

        // draws each listBox entry in the text color of its node type
        private void listBoxNodesAvailable_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index < 0) return;	// an empty list is painted with no item
            Brush myBrush = Brushes.Black;
            String theWord = ((ListBox)sender).Items[e.Index].ToString();
            int theColor = GalviZaInventory.stringToNodeColor(theWord);
            switch (theColor)	// choose the text color corresponding to the node type color
            {
                // A result of -1 or any unknown value leaves the brush at its black default.
                case -1: break;
                case 0: myBrush = Brushes.Black; break;
                case 1: myBrush = Brushes.Red; break;
                case 2: myBrush = Brushes.Orange; break;
                case 3: myBrush = Brushes.Purple; break;
                default: break;
            }
            e.Graphics.DrawString(((ListBox)sender).Items[e.Index].ToString(), e.Font, myBrush, e.Bounds, StringFormat.GenericDefault);
            e.DrawFocusRectangle();
        }

        // returns the text color index for a node type name; currently always 0 (black)
        public static int stringToNodeColor(string nodeTypeName)
        {
            return 0;
        }
    }
}
