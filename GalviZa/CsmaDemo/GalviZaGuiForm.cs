/*
 * Runs a live dashboard for a wireless sensor hub: a WinForms timer polls the hub through a shared
 * HubApi object, checks each returned packet's source, type, length and sequence number, and
 * decodes its samples by that source's packing style. The samples go either straight into the
 * source's chart window or into per-axis FIFO queues that are drained at a measured pace on every
 * tick. Status boxes for nodes are built at run time by copying a hidden design-time template, and
 * the three template boxes also supply the RSSI thresholds, link colors and layout spacing. Two
 * inventory maps (add-order slot to node source and back) tie status boxes to chart windows, and
 * short one-shot timers pause polling, add a discovered node or chart, then reconnect to the hub.
 * The set of added nodes is saved when the form closes and restored at the next start.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Configuration;

using GalviZa.CsmaDemo.Util;

using GalviZa.LightningChart;

namespace GalviZa.CsmaDemo
{
    public partial class GalviZaGuiForm : Form
    {


        #region fields

        /// <summary>
        /// Chart windows are indexed by node source byte, not by add-order slot. A slot can hold a
        /// disposed form after the user closes that window, so every access here goes through
        /// lcExistsAndNotDisposed first.
        /// </summary>
        LCProPopUpForm[] arrLcPopupWinForm = new LCProPopUpForm[galvizaConstants.maxNodeCnt]; // to keep track of display windows [nodeSrcOrder]

        /// <summary>
        /// Per-source chart settings copied from galvizaConstants by addNewNode. The trace count
        /// decides how many of the X, Y and Z series are queued and drawn; the Y range of the
        /// pulse-ox source is later moved as its level drifts.
        /// </summary>
        int[] arrLcYaxesCountInSrcOrder = new int[galvizaConstants.maxNodeCnt];
        double[] arrLcYaxesMax = new double[galvizaConstants.maxNodeCnt];
        double[] arrLcYaxesMin = new double[galvizaConstants.maxNodeCnt];
        /// <summary>
        /// Static per-source labels filled by addNewNode and passed to the chart window when it is
        /// built or logged by dumpOneNodesParms.
        /// </summary>
        static string[] arrNodeNameStrings = new string[galvizaConstants.maxNodeCnt];
        static string[] arrNodeUnitsStrings = new string[galvizaConstants.maxNodeCnt];
        static string[] arrNodeYtitleStrings = new string[galvizaConstants.maxNodeCnt];

        /// <summary>
        /// Centre of the ±0.05 window used for the pulse-ox Y axis; it is recentred on the mean of
        /// a packet's four samples whenever the first sample falls outside that window.
        /// </summary>
        double pulseOxXAverage = 0.55; // used for flywheel'ed Pulse Ox display

        /// <summary>
        /// Sample rate, divisor and packing style for each source. The packing style picks which
        /// decoder in tmrPollHub_Tick unpacks a data frame, the divisor turns raw bytes into
        /// plotted values, and the rate sets how many queued samples are drawn per tick.
        /// </summary>
        double[] arrSamPerSecInSrcOrder = new double[galvizaConstants.maxNodeCnt];
        double[] arrScalingThisNodeInSrcOrder = new double[galvizaConstants.maxNodeCnt];
        galvizaConstants.packingStyle[] arrPackingThisNodeInSrcOrder = new galvizaConstants.packingStyle[galvizaConstants.maxNodeCnt];
        /// <summary>
        /// Set once a source's queue first reaches its catch-up depth; until then
        /// deTrainDataOneNode draws nothing so that a buffer can build up, and
        /// initForEstablishCommWithHub clears it again on each reconnect.
        /// </summary>
        bool[] arrDetrainStartedInSrcOrder = new bool[galvizaConstants.maxNodeCnt];
        /// <summary>
        /// Microsecond time at which a FAIR or LOST link display ends for each source, or -1 when
        /// none is running. While it is set, ordinary RSSI updates leave the link label alone; when
        /// the time passes, the poll tick blanks the box.
        /// </summary>
        public static double[] linkOneShotEndsInSrcOrder = new double[galvizaConstants.maxNodeCnt];
        /// <summary>
        /// State pairs passed by ref to Util.qpcDelta; the first pair yields pollTickDeltaTimeUS,
        /// the measured gap between poll ticks.
        /// </summary>
        double baseTimeForPollUniformity = -1;  // -1 indicates uninitialized
        double lastTimeForPollUniformity = -1;  // -1 indicates uninitialized
        double baseTimeForMultiplePacketsWithinOneTick = -1;  // -1 indicates uninitialized
        double lastTimeForMultiplePacketsWithinOneTick = -1;  // -1 indicates uninitialized
        double[] fillPacket20X = new double[20];
        double[] fillPacket20Y = new double[20];
        double[] fillPacket20Z = new double[20];
        double[] fillPacket60X = new double[60];
        double[] fillPacket40X = new double[40];
        double[] lastSamplePriorBlockX = new double[galvizaConstants.maxNodeCnt];
        double[] lastSamplePriorBlockY = new double[galvizaConstants.maxNodeCnt];
        double[] lastSamplePriorBlockZ = new double[galvizaConstants.maxNodeCnt];
        /// <summary>
        /// Running count of samples each source's chart has taken from its queue. It has five
        /// entries, like the queues and timelines, and displayAllNodes drains sources 0 to 4 only.
        /// </summary>
        double[] timeSampleCount = new double[5];
        double[] mqDepthAfterEntrain = new double[5];

        /// <summary>
        /// Microseconds since a source began draining; until then the base follows the current
        /// tick, so the timeline stays at zero.
        /// </summary>
        double[] pcTimelineThisNode = new double[5];
        double[] pcTimelineBaseTimeThisNode = new double[5];

        /// <summary>
        /// Time of the current tick and the measured gap since the previous one, both in
        /// microseconds; the gap sets how many queued samples each chart takes on this tick.
        /// </summary>
        double pollTickNowTimeUs;
        double pollTickDeltaTimeUS;
        /// <summary>
        /// Per-source sample queues for each axis, built from the nested Queue&lt;T&gt; below,
        /// which hides the framework Queue&lt;T&gt; inside this class. They stay null until the
        /// first successful hub init, and displayAllNodes only runs after such an init, so they are
        /// never read while null.
        /// </summary>
        public Queue<double>[] queuesX = new Queue<double>[5];
        public Queue<double>[] queuesY = new Queue<double>[5];
        public Queue<double>[] queuesZ = new Queue<double>[5];

        /// <summary>
        /// Guards against one tick running inside another: modal calls such as MessageBox.Show pump
        /// messages, so the timer can fire again before the outer tick has returned. Every return
        /// from tmrPollHub_Tick must clear withinTmrPollHub_Tick or all later ticks are skipped as
        /// nested.
        /// </summary>
        int nestedTimerDetected = 0; // for checks
        bool withinTmrPollHub_Tick = false; // for checks
        int pollTicksTotalCount = 0;
        /// <summary>
        /// Samples decoded from the current packet, added to the chart's sampleCounter; the
        /// four-float packing leaves it at 0.
        /// </summary>
        int countSampsInUsbPacket = 0;
        int rotator = 0;
        int extraSamples = 0;
        /// <summary>
        /// Unknown source held between the poll tick that finds it and tmrDiscoveredNewSrc_Tick,
        /// which adds its status box; 255 while none is pending.
        /// </summary>
        byte nodeSrcDiscoveredToAdd = 255;
        /// <summary>
        /// Step counter for btnDemo_Click; above 30 the button does nothing.
        /// </summary>
        int demoState = 0;

        /// <summary>
        /// Dynamic status boxes by add-order slot; a free slot holds null.
        /// </summary>
        GroupBox[] nodeGroupBoxesInAddOrder = new GroupBox[galvizaConstants.maxNodeCnt];

        /// <summary>
        /// Indexes into each status box's Controls collection. They follow the order of
        /// Controls.Add for gpNodeInst1 (1 link value, 3 battery value, 5 hub RSSI value, 6 node
        /// RSSI value), and addNewNode copies the template's controls in that same order, so
        /// reordering the template's controls breaks every status update.
        /// </summary>
        int gnrNodeRssiValIdxWithinGrp = 6; // invariant
        int gnrHubRssiValIdxWithinGrp = 5; // invariant
        int gnrBattValIdxWithinGrp = 3; // invariant
        int gnrConnectionValIdxWithinGrp = 1; // invariant

        /// <summary>
        /// One hub connection shared by this form, the registers form and the RSSI form, which all
        /// receive this object.
        /// </summary>
        private HubApi hubApi = new HubApi(); // invariant

        /// <summary>
        /// Non-null while the registers popup is open; hubRegs_FormClosed clears it so that a later
        /// click builds a new form instead of focusing a disposed one.
        /// </summary>
        RegistersForm frmRegisters; // reference to hub register popup form

        /// <summary>
        /// Non-null while the EEPROM popup is open; cleared by eepromUtility_FormClosed.
        /// </summary>
        GalviZa.CsmaDemoGui.EepromUtilityForm frmEepromUtility; // reference to eeprom utility popup form

        //parameters that come from design
        int gnrNodeXSpacing = 0;  // invariant
        /// <summary>
        /// These design values are read once from the template boxes by learnFromDesignViewNodes,
        /// and gnrNodeXSpacing staying 0 means they are not learned yet. With the templates at X 20
        /// and 178, Y 10 and size 134×100, the spacing becomes 158, the left gutter 20 and the top
        /// gutter 10.
        /// </summary>
        int gnrNodeYSpacing = 0;  // invariant
        int gnrXleftGutter = 0;  // invariant
        int gnrYtopGutter = 0;  // invariant
        Size gnrNodeSize = new Size(0, 0);  // invariant

        /// <summary>
        /// Link colors taken from the template labels that show "Good" in the first box, "Fair" in
        /// the second and "****" in the third; each falls back to the box background if no such
        /// label is found.
        /// </summary>
        Color gnrClrLinkGood;  // invariant
        Color gnrClrLinkFair;  // invariant
        Color gnrClrLinkLost;  // invariant

        /// <summary>
        /// RSSI thresholds parsed from the "dBm" labels of the first and second templates, with
        /// colors from the first, second and third; the design has "-86 dBm" in both, so both
        /// thresholds come out as -86.
        /// </summary>
        int gnrRssiGoodThreshold = 0;  // invariant
        int gnrRssiMarginalThreshold = 0;  // invariant
        Color gnrRssiGoodColor;  // invariant
        Color gnrRssiMarginalColor;  // invariant
        Color gnrRssiBadColor;  // invariant

        /// <summary>
        /// Battery thresholds and colors, each taken from the first label containing "%" in its
        /// template that is still present when the battery loops run.
        /// </summary>
        int gnrBattGoodThreshold = 0; // invariant
        int gnrBattMarginalThreshold = 0; // invariant
        int gnrBattBadThreshold = 0; // invariant
        Color gnrBattGoodColor; // invariant
        Color gnrBattMarginalColor; // invariant
        Color gnrBattBadColor; // invariant

        /// <summary>
        /// Starts far below any real Y so the first control's Y replaces it; ends as the smallest Y
        /// among the form's controls other than the node group box.
        /// </summary>
        int gnrHighestY = 1000000;  // invariant
        /// <summary>
        /// Client size captured on the first call to learnFromDesignViewNodes.
        /// </summary>
        Size gnrOriginalClientSize = new Size(0, 0);  // invariant
        /// <summary>
        /// Set from the client height minus gnrHighestY; with a 368-pixel client height and the hub
        /// box at Y 257 this is 111.
        /// </summary>
        int gnrHtReqBelowAllNodesGroupBox; // height required below the All Nodes groupBox // invariant
        //end of parameters from design.....

        bool reportedHubApiInitErr = false;
        /// <summary>
        /// Zero until a new box would cross the panel's right edge; from then on it is the last
        /// slot index that fits in the first row, so each row holds one more box than this value.
        /// </summary>
        int highestNodeFittingWidthOfGroupBox = 0;
        /// <summary>
        /// Count of failed hub searches; its parity alternates the spinner character shown in
        /// txtOpState.
        /// </summary>
        int hubSearchTryCount = 0;
        /// <summary>
        /// False until the operating frequency has been read from the hub registers after a
        /// connect; btnRssi_Click clears it so the frequency is read again once polling resumes.
        /// </summary>
        bool radStart = false;
        int timesBeenCalled = 0;

        #endregion fields


        /// <summary>
        /// Polling starts at once: the first tick finds the hub API uninitialized and tries to
        /// connect at the initial interval, and a successful init switches the timer to the
        /// subsequent interval.
        /// </summary>
        public GalviZaGuiForm()
        {
            this.Size = new Size(632, 408);

            InitializeComponent();

            // Size is set again after InitializeComponent because that call sets AutoSize and
            // ClientSize.
            this.Size = new Size(632, 408);

            tmrPollHub.Interval = galvizaConstants.TMRPOLLHUB_INITIAL_TIMER_TICKS_MS;
            hubApi.resetAllOverduePacketTimers();
            tmrPollHub.Enabled = true;
        }

        /// <summary>
        /// Reads layout, thresholds and colors from the three template boxes exactly once, guarded
        /// by gnrNodeXSpacing being zero. It also overwrites some sample texts in the first
        /// template with "****". addNewNode copies label texts from that template, so this must run
        /// before any node is added, or new boxes would show the design-time sample values.
        /// </summary>
        void learnFromDesignViewNodes()
        {
            if (gnrNodeXSpacing == 0)
            {
                gnrOriginalClientSize = ClientSize;
                gnrNodeSize = gpNodeInst1.Size;
                gnrNodeXSpacing = gpNodeInst2.Location.X - gpNodeInst1.Location.X;
                gnrNodeYSpacing = gpNodeInst2.Location.Y + gpNodeInst1.Size.Height;
                gnrXleftGutter = gpNodeInst1.Location.X;
                gnrYtopGutter = gpNodeInst1.Location.Y;

                // find default for color display
                gnrClrLinkGood = gpNodeInst1.BackColor;
                gnrClrLinkFair = gpNodeInst1.BackColor;
                gnrClrLinkLost = gpNodeInst1.BackColor;

                foreach (Control c in gpNodeInst1.Controls)
                {
                    if (c is Label)
                    {
                        // parseInt keeps the digits behind a leading "0" and moves a minus sign to
                        // the front, so "-86 dBm" becomes "-086", which parses to -86. The == 0
                        // test keeps only the first match.
                        if (c.Text.Contains("dBm"))
                        {
                            if (gnrRssiGoodThreshold == 0)
                            {
                                gnrRssiGoodThreshold = parseInt(c.Text);
                                gnrRssiGoodColor = c.BackColor;
                            }
                            // Clearing the text here makes copies of this label start blank; the
                            // later checks in this same pass then see "****" and not the original
                            // text.
                            c.Text = "****"; // clear out any default
                        }
                        if (c.Text.Contains("Good"))
                        {
                            gnrClrLinkGood = c.BackColor;
                            c.Text = "****"; // clear out any default
                        }
                        if (c.Text.Contains("50%"))
                        {
                            c.Text = "****"; // clear out any default
                        }
                    }
                }
                // The second template supplies the marginal threshold, its color and the fair-link
                // color.
                foreach (Control c in gpNodeInst2.Controls)
                {
                    if (c is Label)
                    {
                        if (c.Text.Contains("dBm"))
                        {
                            if (gnrRssiMarginalThreshold == 0)
                            {
                                gnrRssiMarginalThreshold = parseInt(c.Text);
                                gnrRssiMarginalColor = c.BackColor;
                            }
                        }
                        if (c.Text.Contains("Fair"))
                        {
                            gnrClrLinkFair = c.BackColor;
                        }
                    }
                }
                // The third template supplies the bad-RSSI color from its dBm label and the
                // lost-link color from a label containing "****", which in the design is the hub
                // RSSI value label.
                foreach (Control c in gpNodeInst3.Controls)
                {
                    if (c is Label)
                    {
                        if (c.Text.Contains("dBm"))
                        {
                            gnrRssiBadColor = c.BackColor;
                        }
                        if (c.Text.Contains("****"))
                        {
                            gnrClrLinkLost = c.BackColor;
                        }
                    }
                }
                // Battery thresholds come from labels containing "%"; parseInt("40%") gives 40.
                foreach (Control batt in gpNodeInst1.Controls)
                {
                    if (batt is Label)
                    {
                        if (batt.Text.Contains("%"))
                        {
                            if (gnrBattGoodThreshold == 0)
                            {
                                gnrBattGoodThreshold = parseInt(batt.Text);
                                gnrBattGoodColor = batt.BackColor;
                            }
                        }
                    }
                }
                foreach (Control batt in gpNodeInst2.Controls)
                {
                    if (batt is Label)
                    {
                        if (batt.Text.Contains("%"))
                        {
                            if (gnrBattMarginalThreshold == 0)
                            {
                                gnrBattMarginalThreshold = parseInt(batt.Text);
                                gnrBattMarginalColor = batt.BackColor;
                            }
                        }
                    }
                }
                foreach (Control batt in gpNodeInst3.Controls)
                {
                    if (batt is Label)
                    {
                        if (batt.Text.Contains("%"))
                        {
                            if (gnrBattBadThreshold == 0)
                            {
                                gnrBattBadThreshold = parseInt(batt.Text);
                                gnrBattBadColor = batt.BackColor;
                            }
                        }
                    }
                }

                // identify net height below node displays required form to bottom edge of form
                foreach (Control c in this.Controls)
                {
                    // Only the node box is excluded, found by its title text, so renaming that
                    // box's title would make its own Y count here.
                    if (c is GroupBox)
                    {
                        if (!c.Text.Contains("Node Configuration and Status"))
                        {
                            if (gnrHighestY > c.Location.Y)
                            {
                                gnrHighestY = c.Location.Y;
                            }
                        }
                    }
                    else
                    {
                        if (gnrHighestY > c.Location.Y)
                        {
                            gnrHighestY = c.Location.Y;
                        }
                    }
                }
                // Height kept below the node area; passed by ref to GalviZaGuiMonitor in the Shown
                // handler so that the monitor items can be fitted and the value adjusted.
                gnrHtReqBelowAllNodesGroupBox = (this.ClientRectangle.Height - gnrHighestY);
            }
        }

        /// <summary>
        /// Builds a new Image from the embedded bitmap on every call; the caller owns it and must
        /// dispose it, as drawGroupCloseButton does with using.
        /// </summary>
        Image PlusImage
        {
            get
            {
                Stream closeImageStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("GalviZa.CsmaDemoGui.Resources.plus.bmp");
                return Image.FromStream(closeImageStream);
            }
        }
        /// <summary>
        /// Only Y, Width and Height are used; X is replaced by a position counted back from the
        /// box's display width, which puts the 11×11 glyph at the top right.
        /// </summary>
        Rectangle rectForCustomCloseNonButton = new Rectangle(8,2,11,11);

        /// <summary>
        /// Draws the glyph in the same rectangle that nodeGroupBox_MouseUp hit-tests, so both
        /// calculations must stay in step. For a display width W the glyph spans X from W−11 to W
        /// and Y from 2 to 13.
        /// </summary>
        void drawGroupCloseButton(Graphics g, object sender)
        {
            Rectangle rect = new Rectangle(((GroupBox)sender).DisplayRectangle.Width - rectForCustomCloseNonButton.Width,
                                    rectForCustomCloseNonButton.Y,
                                    rectForCustomCloseNonButton.Width,
                                    rectForCustomCloseNonButton.Height);
            using (Image plusImage = PlusImage) g.DrawImage(plusImage, rect);
        }

        /// <summary>
        /// Paint handler that addNewNode attaches to every dynamic status box.
        /// </summary>
        public void groupEventHandler_Paint(object sender, PaintEventArgs e)
        {
            drawGroupCloseButton(e.Graphics, sender);
        }

        /// <summary>
        /// Source chosen in the inventory dialog, copied from GalviZaInventory before addNewNode is
        /// called.
        /// </summary>
        public int nameStringIdxOfGroupToBeAdded = -1;
        public Color groupAddedColor = new Color();
        /// <summary>
        /// One inventory dialog instance is reused for every manual add.
        /// </summary>
        GalviZaInventory refInventoryPopup = new GalviZaInventory();

        /// <summary>
        /// A mouse release inside the glyph rectangle removes that node; any other release is
        /// passed on to the form's OnMouseUp. Removal is refused while polling runs. Otherwise the
        /// box's slot is found, its chart window is closed if open, the box is disposed and both
        /// inventory maps are cleared.
        /// </summary>
        public void nodeGroupBox_MouseUp(object sender, MouseEventArgs e)
        {
            Rectangle groupCloseBtnRect = new Rectangle(((GroupBox)sender).DisplayRectangle.Width - rectForCustomCloseNonButton.Width,
                                        rectForCustomCloseNonButton.Y,
                                        rectForCustomCloseNonButton.Width,
                                        rectForCustomCloseNonButton.Height);

            if (groupCloseBtnRect.Contains(new Point(e.X, e.Y)))
            {
                int delIdx;
                if (tmrPollHub.Enabled == true)
                {
                    MessageBox.Show("Please De-activate Hub before removing nodes " + Environment.NewLine);
                    return;
                }
                delIdx = -1;
                for (int i = 0; i < nodeGroupBoxesInAddOrder.Length; i++)
                {
                    if ((GroupBox)sender == nodeGroupBoxesInAddOrder[i])
                    {
                        delIdx = i;
                        break;
                    }
                }
                GalviZaGuiMonitor.ifMonitorConWants(GalviZaGuiMonitor.CON_DEF_OFF_B06);
                // Chart windows are keyed by source, so the slot is mapped back to its source
                // before the chart is closed.
                int delSrc = GalviZaInventory.addOrderToNodeSrcArray[delIdx];
                if (lcExistsAndNotDisposed(delSrc))
                {
                    // validate that the corresponding Db chart form has not already been disposed
                    arrLcPopupWinForm[delSrc].Close();
                }
                nodeGroupBoxesInAddOrder[delIdx].Dispose(); // this is the key action
                nodeGroupBoxesInAddOrder[delIdx] = null;
                // Both maps are cleared so a later packet from this source counts as undiscovered
                // and starts an add again. A FAIR or LOST one-shot still running for it is stopped,
                // since its box is gone.
                GalviZaInventory.nodeSrcToAddOrderArray[delSrc] = -1;
                GalviZaInventory.addOrderToNodeSrcArray[delIdx] = -1;
                linkOneShotEndsInSrcOrder[delSrc] = -1;
            }
            else
            {
                base.OnMouseUp(e);
            }
        }

        /// <summary>
        /// Takes the first free add-order slot (value -1) and records the source in both inventory
        /// maps and in GalviZaInventory.addOrderIdxOfGroupToBeAdded, which the rest of the method
        /// uses as its slot. It then copies the source's chart settings from galvizaConstants into
        /// the per-source arrays, places a new box in panel1 and fills it with copies of the first
        /// template's labels and button.
        /// </summary>
        void addNewNode(int nodeSrcNumberOfNodeToBeAdded) // .... actions taken as node is double click selected from inventory
        {
            int newNodeAddOrderIdx;
            for (newNodeAddOrderIdx = 0; newNodeAddOrderIdx < GalviZaInventory.addOrderToNodeSrcArray.Length; newNodeAddOrderIdx++)
            {
                if (GalviZaInventory.addOrderToNodeSrcArray[newNodeAddOrderIdx] == -1)
                {
                    GalviZaInventory.addOrderToNodeSrcArray[newNodeAddOrderIdx] = nodeSrcNumberOfNodeToBeAdded;
                    GalviZaInventory.addOrderIdxOfGroupToBeAdded = newNodeAddOrderIdx;
                    GalviZaInventory.nodeSrcToAddOrderArray[nodeSrcNumberOfNodeToBeAdded] = newNodeAddOrderIdx;
                    break;
                }
            }

            GalviZaGuiMonitor.ifMonitorConWants(GalviZaGuiMonitor.CON_DEF_OFF_B06);
            GalviZaGuiMonitor.ifMonitorConWants(GalviZaGuiMonitor.CON_DEF_OFF_B06);

            // AutoScroll lets rows lower than the panel height be scrolled into view.
            panel1.AutoScroll = true;
            nodeGroupBoxesInAddOrder[GalviZaInventory.addOrderIdxOfGroupToBeAdded] = new GroupBox();
            panel1.Controls.Add(nodeGroupBoxesInAddOrder[GalviZaInventory.addOrderIdxOfGroupToBeAdded]);
            nodeGroupBoxesInAddOrder[GalviZaInventory.addOrderIdxOfGroupToBeAdded].Visible = true;

            int n = nodeSrcNumberOfNodeToBeAdded; // n is more natural in remaining code

            nodeGroupBoxesInAddOrder[GalviZaInventory.addOrderIdxOfGroupToBeAdded].Text = galvizaConstants.nodeNameStrings[nodeSrcNumberOfNodeToBeAdded];
            arrNodeNameStrings[n] = galvizaConstants.nodeNameStrings[nodeSrcNumberOfNodeToBeAdded];
            arrLcYaxesCountInSrcOrder[n] = galvizaConstants.nodeNrMeasurands[nodeSrcNumberOfNodeToBeAdded];
            arrLcYaxesMax[n] = galvizaConstants.nodeYaxesMax[nodeSrcNumberOfNodeToBeAdded];
            arrLcYaxesMin[n] = galvizaConstants.nodeYaxesMin[nodeSrcNumberOfNodeToBeAdded];
            arrSamPerSecInSrcOrder[n] = galvizaConstants.nodeTimesamplesPerSec[nodeSrcNumberOfNodeToBeAdded];
            arrPackingThisNodeInSrcOrder[n] = galvizaConstants.nodePacking[nodeSrcNumberOfNodeToBeAdded];
            arrScalingThisNodeInSrcOrder[n] = galvizaConstants.nodeScaling[nodeSrcNumberOfNodeToBeAdded];
            arrNodeYtitleStrings[n] = galvizaConstants.nodeYtitleStrings[nodeSrcNumberOfNodeToBeAdded];
            arrNodeUnitsStrings[n] = galvizaConstants.nodeUnitsStrings[nodeSrcNumberOfNodeToBeAdded];
            dumpOneNodesParms(n);
            nodeSrcNumberOfNodeToBeAdded = n;

            Point nodeXY = new Point(0, 0);

            // calculate highest node fitting width of the group box
            int gbxSerialNbrWithinRow = 0;
            int gbxSerialNbrWithinColumn = 0;
            // First layout pass: before a row width is known, each box goes in row 0 at the column
            // given by its slot.
            if (highestNodeFittingWidthOfGroupBox == 0)
            {
                gbxSerialNbrWithinRow = GalviZaInventory.addOrderIdxOfGroupToBeAdded;
                gbxSerialNbrWithinColumn = 0;
            }
            else
            {
                gbxSerialNbrWithinRow = (GalviZaInventory.addOrderIdxOfGroupToBeAdded - 1) % highestNodeFittingWidthOfGroupBox;
                gbxSerialNbrWithinColumn = (GalviZaInventory.addOrderIdxOfGroupToBeAdded - 1) / highestNodeFittingWidthOfGroupBox;
            }

            GalviZaGuiMonitor.ifMonitorConWants(GalviZaGuiMonitor.CON_DEF_OFF_B06);

            nodeXY.X = gnrNodeXSpacing * gbxSerialNbrWithinRow + gnrXleftGutter;
            nodeXY.Y = gnrYtopGutter + (gnrNodeSize.Height + gnrYtopGutter) * gbxSerialNbrWithinColumn;

            GalviZaGuiMonitor.ifMonitorConWants(GalviZaGuiMonitor.CON_DEF_OFF_B06);

            // The right edge includes one gutter of margin. With spacing 158, gutter 20 and width
            // 134, slot 3 gives X 494 and a right edge of 648; with a 586-pixel display width that
            // overflows, so the row width becomes 2, meaning three boxes per row.
            int newGBRightEdge = nodeXY.X + gnrNodeSize.Width + gnrXleftGutter;
            int ptFutureXdispWidth = panel1.DisplayRectangle.Width;
            if ((newGBRightEdge > ptFutureXdispWidth) &&
                 (highestNodeFittingWidthOfGroupBox == 0))
            {
                highestNodeFittingWidthOfGroupBox = GalviZaInventory.addOrderIdxOfGroupToBeAdded - 1; // no room for another group box of this size
            }

            if (highestNodeFittingWidthOfGroupBox == 0)
            {
                gbxSerialNbrWithinRow = (GalviZaInventory.addOrderIdxOfGroupToBeAdded);
                gbxSerialNbrWithinColumn = 0;
            }
            else
            {
                // Second pass with the row width known: slot 3 lands at column 3 % 3 = 0 and row 3
                // / 3 = 1, so X = 20 and Y = 10 + (100 + 10) × 1 = 120.
                gbxSerialNbrWithinRow = (GalviZaInventory.addOrderIdxOfGroupToBeAdded) % (highestNodeFittingWidthOfGroupBox + 1);
                gbxSerialNbrWithinColumn = (GalviZaInventory.addOrderIdxOfGroupToBeAdded) / (highestNodeFittingWidthOfGroupBox + 1);
            }

            nodeXY.X = gnrNodeXSpacing * gbxSerialNbrWithinRow + gnrXleftGutter;
            nodeXY.Y = gnrYtopGutter + (gnrNodeSize.Height + gnrYtopGutter) * gbxSerialNbrWithinColumn;

            GalviZaGuiMonitor.ifMonitorConWants(GalviZaGuiMonitor.CON_DEF_OFF_B06);

            nodeGroupBoxesInAddOrder[GalviZaInventory.addOrderIdxOfGroupToBeAdded].Location = nodeXY;
            nodeGroupBoxesInAddOrder[GalviZaInventory.addOrderIdxOfGroupToBeAdded].Size = new Size(gnrNodeSize.Width, gnrNodeSize.Height);

            // Paint draws the plus glyph, and MouseUp checks it for a removal click.
            nodeGroupBoxesInAddOrder[GalviZaInventory.addOrderIdxOfGroupToBeAdded].Paint += new PaintEventHandler(groupEventHandler_Paint);
            nodeGroupBoxesInAddOrder[GalviZaInventory.addOrderIdxOfGroupToBeAdded].MouseUp += new MouseEventHandler(nodeGroupBox_MouseUp);

            // Only Label and Button children are copied, in the template's Controls order, and
            // that order is what makes the fixed index fields valid for the new box. Copies take
            // text, size and location only; label colors are set later by the status updates.
            foreach (Control c in gpNodeInst1.Controls)
            {
                if (c is Label)
                {
                    Label l = new Label();
                    l.Text = c.Text;
                    l.Size = c.Size;
                    l.Location = c.Location;
                    nodeGroupBoxesInAddOrder[GalviZaInventory.addOrderIdxOfGroupToBeAdded].Controls.Add(l);
                }
                else if (c is Button)
                {
                    // Each copied button shares btnDatDispNodeInst1_Click, which finds its slot
                    // through the button's Parent.
                    Button b = new Button();
                    b.Text = c.Text;
                    b.Size = c.Size;
                    b.Location = c.Location;
                    b.BackColor = Color.White;
                    b.Click+= new EventHandler(btnDatDispNodeInst1_Click);
                    nodeGroupBoxesInAddOrder[GalviZaInventory.addOrderIdxOfGroupToBeAdded].Controls.Add(b);
                }
                else
                {
                    GalviZaGuiMonitor.ifMonitorConWants(GalviZaGuiMonitor.CON_DEF_OFF_B04);
                }
            }
            // Make each control visible by itself
            foreach (Control c in nodeGroupBoxesInAddOrder[GalviZaInventory.addOrderIdxOfGroupToBeAdded].Controls)
            {
                // The new controls are shown one by one after all of them have been added to the
                // box.
                c.Visible = true;
            }
        }

        /// <summary>
        /// A value below maxNodeCnt is a node source, added directly without a dialog; a larger
        /// value is a flag that opens the inventory dialog in automatic or manual mode, passed
        /// through GalviZaInventory.addTopListItemAutomatically. The dialog reports its choice
        /// through nodeSrcNumOfGroupToBeAdded, which is reset to -1 first so that closing it
        /// without a choice adds nothing.
        /// </summary>
        void addInventoryNode(byte srcOrFlag)
        {
            // The form is moved to the left screen edge before any add, keeping its vertical
            // position.
            Location = new Point(0, Location.Y);
            GalviZaInventory.addTopListItemAutomatically = false;
            if (srcOrFlag == GalviZaInventory.ADD_AUTOMATICALLY_FROM_TOP_OF_LIST)
            {
                GalviZaInventory.addTopListItemAutomatically = true;

            }
            else if (srcOrFlag == GalviZaInventory.ADD_MANUALLY_FROM_LIST)
            {
                GalviZaInventory.addTopListItemAutomatically = false;
            }
            GalviZaInventory.nodeSrcNumOfGroupToBeAdded = -1;
            if (srcOrFlag < galvizaConstants.maxNodeCnt)
            {
                addNewNode(srcOrFlag);
            }
            else
            {
                refInventoryPopup.StartPosition = FormStartPosition.CenterParent;
                refInventoryPopup.ShowDialog(this);

                if (GalviZaInventory.nodeSrcNumOfGroupToBeAdded != -1)
                {
                    nameStringIdxOfGroupToBeAdded = GalviZaInventory.nodeSrcNumOfGroupToBeAdded;
                    addNewNode(nameStringIdxOfGroupToBeAdded);
                }
            }
        }

        /// <summary>
        /// Saves the monitor settings and a listing of the added nodes in add order: four
        /// characters per slot, two hex digits of flags (bit 0 set when that node's chart window is
        /// still open) followed by the source as two decimal digits, or "0099" for an empty slot. A
        /// form whose slot 0 holds source 3 with its chart open and whose slot 1 is empty saves a
        /// string that begins "01030099".
        /// </summary>
        private void GalviZaGuiForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            GalviZa.CsmaDemoGui.Properties.Settings.Default["PersistMonitorBits"] = GalviZaGuiMonitor.gMonitorItemsRequestedSet;
            GalviZa.CsmaDemoGui.Properties.Settings.Default["PersistMonitorNodeFilter"] = GalviZaGuiMonitor.gMonitorFilterOnlyThisNode;
            string str = "";
            for (int j = 0; j < galvizaConstants.maxNodeCnt; j++)
            {
                int ip = GalviZaInventory.addOrderToNodeSrcArray[j];
                if (ip != -1)
                {
                    byte flagsNPacked = 0;
                    if (lcExistsAndNotDisposed(ip))
                    {
                        flagsNPacked |= 0x01;  //validate that the corresponding Db chart form is still actually open
                    }
                    str += flagsNPacked.ToString("X2");
                    str += GalviZaInventory.addOrderToNodeSrcArray[j].ToString("D2");
                }
                else
                {
                    str += "0099";  // unequipped node
                }
            }
            GalviZa.CsmaDemoGui.Properties.Settings.Default["PersistNodesAdded"] = str;
            GalviZa.CsmaDemoGui.Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Replays the listing saved at closing. Only the first 40 characters, ten slots, are read.
        /// Entries of "0099" do not advance addOrderIdxFromLastRun; since the Shown handler clears
        /// every slot before this runs and addNewNode takes the first free slot, restored nodes
        /// fill consecutive slots and the counter follows them. An entry "0102" adds source 2 and
        /// reopens its chart.
        /// </summary>
        private void restoreNodesLastSession()
        {
            // gNodesAddedLastSession "0099009900990099009900990099009900990099"
            if (gNodesAddedLastSession != "0099009900990099009900990099009900990099")
            {
                int j;
                byte nodeSrc;
                byte addOrderIdxFromLastRun = 0;
                for (j = 0; j < 40; j += 4)
                {
                    byte nodeStatusNBits;
                    string boolX, nodeIdxStr;
                    boolX = gNodesAddedLastSession[j] + gNodesAddedLastSession[j + 1].ToString();
                    nodeStatusNBits = Convert.ToByte(boolX, 16);
                    nodeIdxStr = gNodesAddedLastSession[j + 2] + gNodesAddedLastSession[j + 3].ToString();
                    nodeSrc = Convert.ToByte(nodeIdxStr);
                    if (nodeSrc != 99)
                    {
                        addInventoryNode(nodeSrc);
                        if ((nodeStatusNBits & 1) != 0)
                        {
                            addDatDisplayWinformGivenAddOrderIdx(addOrderIdxFromLastRun);
                        }
                        addOrderIdxFromLastRun++;
                    }
                }
            }
        }

        /// <summary>
        /// Shared by the Data Display button in every status box. If polling is running, it is
        /// paused, the chart is opened, every chart is cleared and tmrCompleteAddChart reconnects
        /// to the hub two seconds later, so all charts restart together from empty timelines; with
        /// polling stopped the chart is simply opened.
        /// </summary>
        private void btnDatDispNodeInst1_Click(object sender, EventArgs e)
        {
            Button bt = (Button)sender;
            Control gbpClicked = bt.Parent;

            int addOrderIdxClicked = -1;
            for (int i = 0; i < nodeGroupBoxesInAddOrder.Length; i++)
            {
                if (gbpClicked == nodeGroupBoxesInAddOrder[i])
                {
                    addOrderIdxClicked = i;
                    break;
                }
            }

            if (tmrPollHub.Enabled == true)
            {
                tmrPollHub.Enabled = false;

                txtOpState.Text = "****";
                txtOpState.BackColor = Color.White;
                addDatDisplayWinformGivenAddOrderIdx(addOrderIdxClicked);
                resetAllLCForms();
                tmrCompleteAddChart.Enabled = true;
                return;
            }
            addDatDisplayWinformGivenAddOrderIdx(addOrderIdxClicked);
        }

        /// <summary>
        /// Register addresses passed to hubApi.registerRead. ADIV_MASK keeps ADiv's low six bits,
        /// and VCO_LOW_RANGE is the bit just above them that btnApplyFreq_Click sets for
        /// frequencies up to 795 MHz, so a read-back masks it off.
        /// </summary>
        private const byte SYNTH_CH_MDIV = 95;
        private const byte SYNTH_CH_ADIV = 96;
        private const byte ADIV_MASK = 63;
        private const byte VCO_LOW_RANGE = 64;
        private const byte VCO_CTL = 124;
        private const byte VCO_FRQ_BAND_MASK = 7;
        private const byte RF_CTL7 = 23;

        /// <summary>
        /// Opens or restores the chart for the node in an add-order slot. A missing or disposed
        /// window is rebuilt by adaptLCUtoNodeType with the node's titles and Y range; an open one
        /// is only restored from minimized. Unless the resulting index is -1, that chart is cleared
        /// to the node's X range, titled after its status box and shown.
        /// </summary>
        private void addDatDisplayWinformGivenAddOrderIdx(int addOrderIdx)
        {
            int nodeSrc = GalviZaInventory.addOrderToNodeSrcArray[addOrderIdx];
            int newIdx = -1;

            if (arrLcPopupWinForm[nodeSrc] == null)
            {
                arrLcPopupWinForm[nodeSrc] = new LCProPopUpForm();
                newIdx = arrLcPopupWinForm[nodeSrc].adaptLCUtoNodeType(nodeSrc, ref arrLcPopupWinForm, arrNodeNameStrings[nodeSrc], arrNodeYtitleStrings[nodeSrc], arrNodeUnitsStrings[nodeSrc], Color.White, arrLcYaxesMin[nodeSrc], arrLcYaxesMax[nodeSrc]);
            }
            else if (arrLcPopupWinForm[nodeSrc].IsDisposed)
            {
                arrLcPopupWinForm[nodeSrc] = new LCProPopUpForm();
                newIdx = arrLcPopupWinForm[nodeSrc].adaptLCUtoNodeType(nodeSrc, ref arrLcPopupWinForm, arrNodeNameStrings[nodeSrc], arrNodeYtitleStrings[nodeSrc], arrNodeUnitsStrings[nodeSrc], Color.White, arrLcYaxesMin[nodeSrc], arrLcYaxesMax[nodeSrc]);
            }
            else
            {
                if (arrLcPopupWinForm[nodeSrc].WindowState == FormWindowState.Minimized)
                {
                    arrLcPopupWinForm[nodeSrc].WindowState = FormWindowState.Normal;
                }
                newIdx = nodeSrc;
            }

            if (newIdx != -1)
            {
                arrLcPopupWinForm[newIdx].clearLCBeforeUsing(galvizaConstants.nodeXaxesMin[newIdx], galvizaConstants.nodeXaxesMax[newIdx]);
                arrLcPopupWinForm[newIdx].Text = nodeGroupBoxesInAddOrder[(GalviZaInventory.nodeSrcToAddOrderArray[newIdx])].Text;
                arrLcPopupWinForm[newIdx].StartPosition = FormStartPosition.Manual;
                arrLcPopupWinForm[newIdx].Show();

                // Source 4 gets extra SpO2 and HR readouts, once per window. Each non-GroupBox
                // control is shifted right by 100 px to make room on the left.
                if (newIdx == galvizaConstants.NODE_IS_PULSEOX && !arrLcPopupWinForm[newIdx].Controls.ContainsKey("SpO2GroupBox"))
                {
                    // Each non-GroupBox control is narrowed by 100 pixels and moved right by 100.
                    // The original location of the last such control becomes the SpO2 box's
                    // top-left corner, with the HR box 100 pixels below it. The boxes and labels
                    // are later found by name in tmrPollHub_Tick and updateConnectionNodeN, so
                    // their names must not change.
                    Size origPanelSize;
                    Point spo2AdditionLocn = new Point(0, 0);
                    foreach (Control c in arrLcPopupWinForm[newIdx].Controls)
                    {
                        if (!(c is GroupBox))
                        {
                            origPanelSize = c.Size;
                            spo2AdditionLocn = c.Location;
                            c.Size = new Size(origPanelSize.Width-100, origPanelSize.Height);
                            c.Location = new Point(c.Location.X + 100, c.Location.Y);
                        }
                    }

                    // insert a groupbox showing the computed SpO2 and HR
                    GroupBox spoBox = new GroupBox();
                    spoBox.Name = "SpO2GroupBox";
                    spoBox.Location = new Point(spo2AdditionLocn.X, spo2AdditionLocn.Y);
                    spoBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F,System.Drawing.FontStyle.Bold);
                    spoBox.Size = new Size(100, 100);
                    spoBox.Visible = true;
                    spoBox.Text = " SpO2 (%) ";

                    // line up a Label field inside the groupbox
                    Label spo2InGroupBox = new Label();
                    spo2InGroupBox.Name = "spo2ValueLabel";
                    spo2InGroupBox.Location = new Point(20, 30);
                    spo2InGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold);
                    spo2InGroupBox.Size = new Size(100, 60);
                    spo2InGroupBox.Text = "**";
                    spoBox.Controls.Add(spo2InGroupBox);
                    spo2InGroupBox.BringToFront();

                    arrLcPopupWinForm[newIdx].Controls.Add(spoBox);
                    spoBox.BringToFront();

                    // make the HR version of this
                    GroupBox hrBox = new GroupBox();
                    hrBox.Name = "hrGroupBox";
                    hrBox.Location = new Point(spo2AdditionLocn.X, spo2AdditionLocn.Y+100);
                    hrBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
                    hrBox.Size = new Size(100, 100);
                    hrBox.Visible = true;
                    hrBox.Text = " HR (bpm) ";

                    // line up a Label field inside the groupbox
                    Label hrInGroupBox = new Label();
                    hrInGroupBox.Name = "hrValueLabel";
                    hrInGroupBox.Location = new Point(20, 30);
                    hrInGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold);
                    hrInGroupBox.Size = new Size(100, 60);
                    hrInGroupBox.Text = "**";
                    hrBox.Controls.Add(hrInGroupBox);
                    hrInGroupBox.BringToFront();

                    arrLcPopupWinForm[newIdx].Controls.Add(hrBox);
                    hrBox.BringToFront();
                }
            }
        }

        /// <summary>
        /// True only when the array, its slot and the form all exist and the form is not disposed;
        /// closing a chart window disposes it without clearing its slot.
        /// </summary>
        private bool lcExistsAndNotDisposed(int lcIdx)
        {
            if (arrLcPopupWinForm != null)
            {
                if (arrLcPopupWinForm[lcIdx] != null)
                {
                    if (!arrLcPopupWinForm[lcIdx].IsDisposed)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Reapplies sample rates, resets every source's overdue-packet timer and clears each live
        /// chart to its source's X range. Both initForEstablishCommWithHub and
        /// btnDatDispNodeInst1_Click call it so that charts restart from an empty timeline.
        /// </summary>
        private void resetAllLCForms()
        {
            setAllChartsSamplingFreq(ref arrLcPopupWinForm);
            hubApi.resetAllOverduePacketTimers();
            for (int lcIdx = 0; lcIdx < arrLcPopupWinForm.Length; lcIdx++)
            {
                if (lcExistsAndNotDisposed(lcIdx))
                {
                    arrLcPopupWinForm[lcIdx].clearLCBeforeUsing(galvizaConstants.nodeXaxesMin[lcIdx], galvizaConstants.nodeXaxesMax[lcIdx]);
                }
            }
        }
        /// <summary>
        /// Reapplies each source's sample rate to its live chart inside a BeginLcUpdate/EndLcUpdate
        /// pair. The liveness test reads this form's own array, so callers pass that array, as
        /// every call here does.
        /// </summary>
        public void setAllChartsSamplingFreq(ref LCProPopUpForm[] arrLCPopupWinForm)
        {
            if (arrLCPopupWinForm != null)
            {
                for (int i = galvizaConstants.maxNodeCnt - 1; i > -1; i--)
                {
                    if (lcExistsAndNotDisposed(i))
                    {
                        arrLCPopupWinForm[i].BeginLcUpdate();
                        arrLCPopupWinForm[i].SetSamplingFrequency3Y(arrSamPerSecInSrcOrder[i]);
                        arrLCPopupWinForm[i].EndLcUpdate();
                    }
                }
            }
        }

        /// <summary>
        /// Runs on each poll tick on the UI thread. It connects to the hub if needed, draws queued
        /// samples, updates FAIR and LOST link displays from the overdue deadlines, and then drains
        /// the hub in a loop, one poll per pass, checking and decoding each packet for its source's
        /// chart. The loop ends only by return: when the hub has no more data, when a poll reports
        /// a non-zero status, or when a new source is discovered; skipped packets use continue to
        /// poll again.
        /// </summary>
        private void tmrPollHub_Tick(object sender, EventArgs e)
        {
            // Counted before the nesting guard, so the total includes ticks skipped as nested.
            pollTicksTotalCount += 1;
            if (withinTmrPollHub_Tick)
            {
                nestedTimerDetected++;
                return;  // can't support nesting
            }
            withinTmrPollHub_Tick = true;

            // The monitor terminal is trimmed every tick unless unlimited output is ticked.
            if (GalviZaGuiMonitor.monitorExtensionsVisible && !GalviZaGuiMonitor.cbUnlimitedTextBox.Checked)
            {
                GalviZaGuiMonitor.limitRichTextBox(this);
            }

            if (this.nestedTimerDetected > 0)
            {
                lblLearningScheme.Text = "Nesting prevented in tmrPollHub_Tick() : " + nestedTimerDetected + " times";
            }

            RichTextBox hubDumpRtf = null;
            string errMsg = "";
            // Connection attempt. The first failure is reported once (message box, hub buttons
            // disabled, state shown red); later failures only redraw the spinner, alternating
            // backslash and slash with hubSearchTryCount's parity. A success enables the buttons,
            // switches to the subsequent interval and resets queues and counters through
            // initForEstablishCommWithHub.
            if (hubApi.initialized == false)
            {
                if (GalviZaGuiMonitor.ifMonitorConWants(GalviZaGuiMonitor.CON_DEF_OFF_B17))
                {
                    hubDumpRtf = GalviZaGuiMonitor.rtfTerminal;
                }
                hubSearchTryCount++;

                GalviZaGuiMonitor.ifMonitorConWants(GalviZaGuiMonitor.CON_DEF_OFF_B31);
                int initStatus = hubApi.init(HubApi.INIT_ERR_AND_CONNECT, ref errMsg);
                if (initStatus < 0)
                {
                    if (!reportedHubApiInitErr)
                    {
                        btnHubRegisters.Enabled = false;
                        btnRssi.Enabled = false;
                        btnCalAll.Enabled = false;

                        reportedHubApiInitErr = true;
                        GalviZaGuiMonitor.ifMonitorConWants(GalviZaGuiMonitor.CON_DEF_OFF_B31);

                        txtOpState.Text = "Searching for Hub";
                        txtOpState.BackColor = Color.Red;
                        MessageBox.Show("Failed to initialize interface to hub: " + errMsg);
                        hubApi.resetAllOverduePacketTimers();
                        // Polling stays on after a failed init so the search continues on later
                        // ticks.
                        tmrPollHub.Enabled = true;
                    }
                    // The guard flag is cleared before this early return; otherwise every later
                    // tick would count as nested.
                    withinTmrPollHub_Tick = false;
                    txtOpState.Text = "Searching for Hub";
                    if (0 == (hubSearchTryCount % (2))) { txtOpState.Text += "\\"; }
                    else { txtOpState.Text += '/'; }
                    return;
                }
                else
                {
                    btnHubRegisters.Enabled = true;
                    btnRssi.Enabled = true;
                    btnCalAll.Enabled = true;
                    reportedHubApiInitErr = false;

                    tmrPollHub.Interval = galvizaConstants.TMRPOLLHUB_SUBSEQUENT_TIMER_TICKS_MS;
                    initForEstablishCommWithHub();

                    txtOpState.Text = "Listening for Data";
                    txtOpState.BackColor = Color.LightGreen;
                }
            }

            // Queued samples are drawn before new data is read, so each chart takes one paced
            // batch per tick however many packets arrive below.
            displayAllNodes(sender, e);

            double[] newDataX = new double[1];
            double[] newDataY = new double[1];
            double[] newDataZ = new double[1];

            bool localDropNextPacket = false;
            pollTickNowTimeUs = Util.Util.qpcUs();
            pollTickDeltaTimeUS = Util.Util.qpcDelta(pollTickNowTimeUs, ref baseTimeForPollUniformity, ref lastTimeForPollUniformity);
            GalviZaGuiMonitor.ifMonitorConWants(GalviZaGuiMonitor.CON_DEF_OFF_B26);

            double nowTime = pollTickNowTimeUs;
            // Per-source link supervision. When a FAIR or LOST display expires the box is blanked
            // with LINK_FORCE_STARS. A source whose next-packet deadline has passed is shown FAIR
            // or LOST by how far past it is, and the display is held for ONE_SHOT_TIME_US. Because
            // this check runs again every tick, a source that stays silent has LOST re-armed each
            // time its display expires.
            for (int j = 0; j < galvizaConstants.maxNodeCnt; j++)
            {   // does this node have a one-shot link status timer running
                if (linkOneShotEndsInSrcOrder[j] != -1)
                {
                    GalviZaGuiMonitor.ifMonitorConWants(GalviZaGuiMonitor.CON_DEF_OFF_B12);
                    if (nowTime > linkOneShotEndsInSrcOrder[j])
                    {
                        linkOneShotEndsInSrcOrder[j] = -1; // turn off this timer
                        updateConnectionNodeN( GalviZaInventory.nodeSrcToAddOrderArray[j], LINK_FORCE_STARS);
                        GalviZaGuiMonitor.ifMonitorConWants(GalviZaGuiMonitor.CON_DEF_OFF_B13);
                    }
                }
                // test for overdue packets
                if (hubApi.nextPacketOverdueTimeUsBySrc[j] != 0)
                {
                    // Lateness above reportStatusLostTime means LOST, above reportStatusFairTime
                    // means FAIR, and anything smaller changes nothing. A deadline of zero is
                    // skipped, and only sources with a status box are updated.
                    double timeDelta = nowTime - hubApi.nextPacketOverdueTimeUsBySrc[j];
                    if (timeDelta > 0) {

                        GalviZaGuiMonitor.ifMonitorConWants(GalviZaGuiMonitor.CON_DEF_OFF_B12);

                        if (timeDelta > galvizaConstants.reportStatusLostTime[j])
                        {  // LOST
                            if (GalviZaInventory.nodeSrcToAddOrderArray[j] != -1)
                            {
                                updateConnectionNodeN(GalviZaInventory.nodeSrcToAddOrderArray[j], LINK_FORCE_LOST);
                                GalviZaGuiMonitor.ifMonitorConWants(GalviZaGuiMonitor.CON_DEF_OFF_B13);
                                linkOneShotEndsInSrcOrder[j] = nowTime + galvizaConstants.ONE_SHOT_TIME_US; // half a second's worth of time starting now
                            }
                        }
                        else if (timeDelta > galvizaConstants.reportStatusFairTime[j])
                        {
                            // FAIR
                            if (GalviZaInventory.nodeSrcToAddOrderArray[j] != -1)
                            {
                                updateConnectionNodeN(GalviZaInventory.nodeSrcToAddOrderArray[j], LINK_FORCE_FAIR);
                                GalviZaGuiMonitor.ifMonitorConWants(GalviZaGuiMonitor.CON_DEF_OFF_B13);
                                linkOneShotEndsInSrcOrder[j] = nowTime + galvizaConstants.ONE_SHOT_TIME_US; // half a second's worth of time starting now
                            }
                        }
                    }
                }
            }

            int howManyPolls = 0;
            while (true)
            {
                byte seqLast = 0;
                byte tagOfNodeSrc = 0;
                pollTickNowTimeUs = Util.Util.qpcUs();
                Util.Util.qpcDelta(pollTickNowTimeUs, ref baseTimeForMultiplePacketsWithinOneTick, ref lastTimeForMultiplePacketsWithinOneTick);
                GalviZaGuiMonitor.ifMonitorConWants(GalviZaGuiMonitor.CON_DEF_OFF_B27);
                int pollStatus = hubApi.sendHubGetDataAndManageReply(hubDumpRtf);
                // On a failed poll the hub is closed, the user is told, and polling restarts at
                // the initial interval; the loop then leaves through the non-zero-status branch
                // below.
                if (pollStatus < 0)
                {
                    hubApi.close(ref errMsg);
                    tmrPollHub.Enabled = false;
                    MessageBox.Show("Failed to get data from hub.");
                    hubApi.resetAllOverduePacketTimers();
                    tmrPollHub.Enabled = true;
                    tmrPollHub.Interval = galvizaConstants.TMRPOLLHUB_INITIAL_TIMER_TICKS_MS;
                }
                else
                {
                    // read the radio frequency as early as possible in the startup
                    if (radStart == false)
                    {
                        // ADiv is masked to six bits so that the low-range flag does not count.
                        // The Hz value is shown as its first three digits, a dot and the next
                        // three, which fits the nine-digit values of the 779–965 MHz range:
                        // 868950000 is shown as "868.950".
                        int adiv = hubApi.registerRead(SYNTH_CH_ADIV) & ADIV_MASK;
                        int mdiv = hubApi.registerRead(SYNTH_CH_MDIV);
                        int opFreq = (adiv * 17 + mdiv * 16) * HubApi.CHAN_WIDTH;
                        txtOperFreq.Text = opFreq.ToString().Substring(0,3) + "." + opFreq.ToString().Substring(3,3);
                        radStart = true;
                    }
                }

                tagOfNodeSrc = hubApi.managedReturnedDataFromHub.FRsrc;

                double nowTimeCumulative = Util.Util.qpcUs();
                // Payload errors are flagged in static HubApi fields, reported and cleared here
                // once per poll. A too-long length takes precedence over the plain
                // unexpected-length message for the same value.
                if (HubApi.snhErrorGtMaxPayloadLength != 0)
                {
                    HubApi.snhErrorGtMaxPayloadLength = 0;
                    reportSnhError("snhError:Greater than Max allowed in Payload Length field!  (" + HubApi.snhValueBadPayloadLength.ToString("N0")+")\r\n");
                    HubApi.snhValueBadPayloadLength = 0;
                }
                else if (HubApi.snhValueBadPayloadLength != 0)
                {
                    reportSnhError("snhError: Not Expected Value in Payload Length field!  (" + HubApi.snhValueBadPayloadLength.ToString("N0") + ")\r\n");
                    HubApi.snhValueBadPayloadLength = 0;
                }
                if (HubApi.snhErrorType != 0)
                {
                    HubApi.snhErrorType = 0;
                    reportSnhError(" snhError in Type field!  (" + HubApi.snhValueBadType.ToString("N0") + ")\r\n");
                }

                if (pollStatus == 0)
                {
                    // A good status with zero data length means the hub is drained, so the tick
                    // ends here.
                    if (hubApi.managedReturnedDataFromHub.dataLength == 0)
                    {
                        //  no need to do any update, just return to caller
                        if (!GalviZaGuiMonitor.ifMonitorConWants(GalviZaGuiMonitor.CON_DEF_OFF_B24))
                        {
                            GalviZaGuiMonitor.ifMonitorConWants(GalviZaGuiMonitor.CON_DEF_OFF_B25);
                        }
                        GalviZaGuiMonitor.ifMonitorConWants(GalviZaGuiMonitor.CON_DEF_OFF_B23);
                        withinTmrPollHub_Tick = false;
                        return;
                    }
                    else
                    {
                        localDropNextPacket = false;
                        howManyPolls++;
                        GalviZaGuiMonitor.ifMonitorConWants(GalviZaGuiMonitor.CON_DEF_OFF_B19);
                        seqLast = hubApi.managedReturnedDataFromHub.FRseqnum;
                        GalviZaGuiMonitor.ifMonitorConWants(GalviZaGuiMonitor.CON_DEF_OFF_B18);

                        GalviZaGuiMonitor.ifMonitorConWants(GalviZaGuiMonitor.CON_DEF_OFF_B16);

                        // Sources above LAST_LEGAL_NODE_TYPE are only logged and never decoded.
                        if (tagOfNodeSrc > galvizaConstants.LAST_LEGAL_NODE_TYPE)
                        {
                            GalviZaGuiMonitor.ifMonitorConWants(GalviZaGuiMonitor.CON_DEF_OFF_B04);
                        }
                        else
                        {
                            hubApi.totalPacketsBySrc[tagOfNodeSrc]++;
                            if (GalviZaGuiMonitor.monitorExtensionsVisible)
                            {
                                GalviZaGuiMonitor.lblTotalPacketsArr[tagOfNodeSrc].Text = hubApi.totalPacketsBySrc[tagOfNodeSrc].ToString();
                            }

                            // The monitor can force drops so that the effect of lost packets shows
                            // on every timeline.
                            if (GalviZaGuiMonitor.monitorExtensionsVisible && GalviZaGuiMonitor.forceDrop())
                            {
                                //purposely drop this packet so all displays see the effects on their timelines
                                localDropNextPacket = true;
                            }
                            else
                            {
                                // Packets of a non-data type, or of the wrong length for their
                                // source, are dropped without touching the overdue deadline or
                                // sequence state.
                                if (hubApi.managedReturnedDataFromHub.FRtype != galvizaConstants.DATA_TYPE)
                                {
                                    GalviZaGuiMonitor.ifMonitorConWants(GalviZaGuiMonitor.CON_DEF_OFF_B02);
                                    localDropNextPacket = true;
                                }
                                else
                                {
                                    if (hubApi.managedReturnedDataFromHub.dataLength != galvizaConstants.nodePacketSize[tagOfNodeSrc])
                                    {
                                        GalviZaGuiMonitor.ifMonitorConWants(GalviZaGuiMonitor.CON_DEF_OFF_B02);
                                        localDropNextPacket = true;
                                    }
                                    else
                                    {
                                        // A valid packet moves its source's overdue deadline to
                                        // declareOverdueAfter from now; this is the only place in
                                        // this form where the deadline is pushed forward.
                                        hubApi.nextPacketOverdueTimeUsBySrc[tagOfNodeSrc] = nowTimeCumulative + galvizaConstants.declareOverdueAfter[tagOfNodeSrc];
                                        byte prevSeqNum;
                                        byte expectedNextSeqNum;

                                        GalviZaGuiMonitor.ifMonitorConWants(GalviZaGuiMonitor.CON_DEF_OFF_B12);
                                        if (hubApi.arrivalTimeUsBySrc[tagOfNodeSrc] == 0)
                                        {
                                            GalviZaGuiMonitor.ifMonitorConWants(GalviZaGuiMonitor.CON_DEF_OFF_B12);
                                        }
                                        else
                                        {
                                            GalviZaGuiMonitor.ifMonitorConWants(GalviZaGuiMonitor.CON_DEF_OFF_B12);
                                        }
                                        hubApi.arrivalTimeUsBySrc[tagOfNodeSrc] = nowTimeCumulative;

                                        // The first valid packet from a source only seeds its
                                        // sequence number. Discovery, battery and RSSI updates
                                        // start with the second packet, though the first one's
                                        // samples are still decoded below.
                                        if (hubApi.nodeSeqNumberingStarted[tagOfNodeSrc] != true)
                                        {

                                            hubApi.previousSeqNums[tagOfNodeSrc] = seqLast;
                                            hubApi.nodeSeqNumberingStarted[tagOfNodeSrc] = true;
                                            GalviZaGuiMonitor.ifMonitorConWants(GalviZaGuiMonitor.CON_DEF_OFF_B12);
                                        }
                                        else
                                        {
                                            // Discovery of a source with no status box: polling is
                                            // paused and the source is handed to
                                            // tmrDiscoveredNewSrc, so the box is built outside
                                            // this tick. While an add is already under way,
                                            // packets from other unknown sources are dropped and
                                            // polling goes on.
                                            if (GalviZaInventory.nodeSrcToAddOrderArray[tagOfNodeSrc] == -1)
                                            {
                                                if ((tmrDiscoveredNewSrc.Enabled == true) || (tmrCompleteAddNode.Enabled == true))
                                                {
                                                    GalviZaGuiMonitor.ifMonitorConWants(GalviZaGuiMonitor.CON_DEF_OFF_B07);
                                                    localDropNextPacket = true;
                                                    continue;
                                                }
                                                tmrPollHub.Enabled = false;

                                                // we now know it is safe to pop up a window before continuing
                                                txtOpState.Text = "****";
                                                txtOpState.BackColor = Color.White;

                                                GalviZaGuiMonitor.ifMonitorConWants(GalviZaGuiMonitor.CON_DEF_OFF_B07);
                                                nodeSrcDiscoveredToAdd = tagOfNodeSrc;
                                                tmrDiscoveredNewSrc.Enabled = true;
                                                withinTmrPollHub_Tick = false;
                                                return;
                                            }
                                            // Battery, RSSI and link status are refreshed before
                                            // the sequence check, so a repeated packet still
                                            // updates the box.
                                            int battInAdcCounts = hubApi.managedReturnedDataFromHub.FRbatt;
                                            updateBattNodeN(GalviZaInventory.nodeSrcToAddOrderArray[tagOfNodeSrc], battInAdcCounts);
                                            byte newNodeRssi = hubApi.managedReturnedDataFromHub.FRnodeRSSI;
                                            GalviZaGuiMonitor.ifMonitorConWants(GalviZaGuiMonitor.CON_DEF_OFF_B12);
                                            updateNodeRssiNodeN(GalviZaInventory.nodeSrcToAddOrderArray[tagOfNodeSrc], newNodeRssi);
                                            updateConnectionNodeN(GalviZaInventory.nodeSrcToAddOrderArray[tagOfNodeSrc], newNodeRssi);

                                            // for PulseOx need to update the number fields with the sample# from HubApi.cs
                                            if (tagOfNodeSrc == galvizaConstants.NODE_IS_PULSEOX)
                                            {
                                                if (lcExistsAndNotDisposed(tagOfNodeSrc))
                                                {
                                                    // Bytes 16 and 17 follow the four floats that fill
                                                    // bytes 0 to 15 of a pulse-ox frame.
                                                    Label spo2UpdateLabel = (Label)arrLcPopupWinForm[tagOfNodeSrc].Controls["SpO2GroupBox"].Controls["spo2ValueLabel"];
                                                    spo2UpdateLabel.Text = hubApi.managedReturnedDataFromHub.DataFrameData[16].ToString();
                                                    Label hrUpdateLabel = (Label)arrLcPopupWinForm[tagOfNodeSrc].Controls["hrGroupBox"].Controls["hrValueLabel"];
                                                    hrUpdateLabel.Text = hubApi.managedReturnedDataFromHub.DataFrameData[17].ToString();
                                                }
                                            }

                                            prevSeqNum = hubApi.previousSeqNums[tagOfNodeSrc];
                                            // makeNextExpected wraps 255 to 0. A repeated number
                                            // skips the packet's samples; any other mismatch is
                                            // counted as a break but the packet is still used.
                                            // With previous 254, packet 255 is in order and 0 is
                                            // expected next; if 3 arrives instead, one break is
                                            // counted and 3 becomes the previous number.
                                            expectedNextSeqNum = makeNextExpected(prevSeqNum);

                                            if (seqLast == prevSeqNum)
                                            {
                                                // repeated sequence number: skip this packet
                                                GalviZaGuiMonitor.ifMonitorConWants(GalviZaGuiMonitor.CON_DEF_OFF_B21);
                                                continue;
                                            }

                                            if (seqLast != expectedNextSeqNum)
                                            {
                                                hubApi.seqBreakBySrc[tagOfNodeSrc]++;
                                                if (GalviZaGuiMonitor.monitorExtensionsVisible)
                                                {
                                                    GalviZaGuiMonitor.lblseqBreakBySrcArr[tagOfNodeSrc].Text = hubApi.seqBreakBySrc[tagOfNodeSrc].ToString();
                                                }
                                                GalviZaGuiMonitor.ifMonitorConWants(GalviZaGuiMonitor.CON_DEF_OFF_B21);
                                                hubApi.previousSeqNums[tagOfNodeSrc] = seqLast;
                                            }
                                            hubApi.previousSeqNums[tagOfNodeSrc] = seqLast;
                                        }

                                        // Decoding, by packing style; each result is one array per
                                        // axis with samples in arrival order.
                                        int dataIdxIntoDataFrame = 0;
                                        countSampsInUsbPacket = 0;
                                        int lenPerAxis = hubApi.managedReturnedDataFromHub.dataLength / 3;
                                        int lenSingleAxis = hubApi.managedReturnedDataFromHub.dataLength-2;
                                        double scalingFactor = arrScalingThisNodeInSrcOrder[tagOfNodeSrc];
                                        // Bytes are interleaved X, Y, Z, one signed byte each, so
                                        // a 60-byte payload gives 20 samples per axis. Each byte
                                        // is cast to sbyte first, so 0xF6 becomes -10 before it is
                                        // divided by the source's scaling.
                                        if (arrPackingThisNodeInSrcOrder[tagOfNodeSrc] == galvizaConstants.packingStyle.XXXX_XXXX_YYYY_YYYY_ZZZZ_ZZZZ_3x20)
                                        {   // convert to arrays of the three axes up-front
                                            newDataX = new double[lenPerAxis];
                                            newDataY = new double[lenPerAxis];
                                            newDataZ = new double[lenPerAxis];
                                            for (int j = 0; j < lenPerAxis; j++)
                                            { // despite the doubles, the actual bytes are only 3
                                                countSampsInUsbPacket += 1;
                                                newDataX[j] =
                                                    Convert.ToDouble((sbyte)hubApi.managedReturnedDataFromHub.DataFrameData[dataIdxIntoDataFrame])
                                                                            / scalingFactor;
                                                newDataY[j] =
                                                    Convert.ToDouble((sbyte)hubApi.managedReturnedDataFromHub.DataFrameData[dataIdxIntoDataFrame + 1])
                                                                            / scalingFactor;
                                                newDataZ[j] =
                                                    Convert.ToDouble((sbyte)hubApi.managedReturnedDataFromHub.DataFrameData[dataIdxIntoDataFrame + 2])
                                                                            / scalingFactor;
                                                lastSamplePriorBlockX[tagOfNodeSrc] = newDataX[j];
                                                lastSamplePriorBlockY[tagOfNodeSrc] = newDataY[j];
                                                lastSamplePriorBlockZ[tagOfNodeSrc] = newDataZ[j];
                                                dataIdxIntoDataFrame += 3;
                                            }
                                        }
                                        else if (arrPackingThisNodeInSrcOrder[tagOfNodeSrc] == galvizaConstants.packingStyle.XXXX_XXXX_1x20)
                                        {
                                            // Four 32-bit floats at bytes 0, 4, 8 and 12, plotted
                                            // without scaling and not added to
                                            // countSampsInUsbPacket.
                                            newDataX = new double[4]
                                                {
                                                    Convert.ToDouble(BitConverter.ToSingle(hubApi.managedReturnedDataFromHub.DataFrameData,0)),
                                                    Convert.ToDouble(BitConverter.ToSingle(hubApi.managedReturnedDataFromHub.DataFrameData,4)),
                                                    Convert.ToDouble(BitConverter.ToSingle(hubApi.managedReturnedDataFromHub.DataFrameData,8)),
                                                    Convert.ToDouble(BitConverter.ToSingle(hubApi.managedReturnedDataFromHub.DataFrameData,12))
                                                };

                                            // With the centre at 0.55, a first sample of 0.62 lies
                                            // outside 0.50 to 0.60; samples 0.62, 0.63, 0.61 and
                                            // 0.62 average 0.62, so the axis becomes 0.57 to 0.67.
                                            if (newDataX[0] > pulseOxXAverage + 0.05 || newDataX[0] < pulseOxXAverage - 0.05)
                                            {
                                                double sum = newDataX[0] + newDataX[1] + newDataX[2] + newDataX[3];
                                                pulseOxXAverage = sum/4;
                                                arrLcYaxesMin[tagOfNodeSrc] = pulseOxXAverage - 0.05;
                                                arrLcYaxesMax[tagOfNodeSrc] = pulseOxXAverage + 0.05;
                                                if (lcExistsAndNotDisposed(tagOfNodeSrc))
                                                {
                                                    arrLcPopupWinForm[tagOfNodeSrc].changeYRange(arrLcYaxesMin[tagOfNodeSrc], arrLcYaxesMax[tagOfNodeSrc], tagOfNodeSrc);
                                                }
                                            }
                                        }
                                        else if (arrPackingThisNodeInSrcOrder[tagOfNodeSrc] == galvizaConstants.packingStyle.XXXX_XXXX_1x242)
                                        {
                                            // Every byte except the last two is one unsigned
                                            // sample divided by the scaling, so a 100-byte payload
                                            // gives 98 samples. The 1x100 decoder below works the
                                            // same way.
                                            newDataX = new double[lenSingleAxis];
                                            for (int j = 0; j < lenSingleAxis ; j++)
                                            {
                                                countSampsInUsbPacket += 1;
                                                newDataX[j] =
                                                    Convert.ToDouble(hubApi.managedReturnedDataFromHub.DataFrameData[dataIdxIntoDataFrame])
                                                                            / scalingFactor;
                                                lastSamplePriorBlockX[tagOfNodeSrc] = newDataX[j];
                                                dataIdxIntoDataFrame += 1;
                                            }
                                        }
                                        else if (arrPackingThisNodeInSrcOrder[tagOfNodeSrc] == galvizaConstants.packingStyle.XXXX_XXXX_1x100)
                                        {
                                            newDataX = new double[lenSingleAxis];
                                            for (int j = 0; j < lenSingleAxis; j++)
                                            {
                                                countSampsInUsbPacket += 1;
                                                newDataX[j] =
                                                    Convert.ToDouble(hubApi.managedReturnedDataFromHub.DataFrameData[dataIdxIntoDataFrame])
                                                                            / scalingFactor;
                                                lastSamplePriorBlockX[tagOfNodeSrc] = newDataX[j];
                                                dataIdxIntoDataFrame += 1;
                                            }
                                        }
                                    } // within known data size
                                } // checking length of all supported nodes
                            } // if purposely dropping this one
                        } // at least valid node
                    }  // handled return data of non-zero length
                }  // got USB data respond OK
                else
                {
                    GalviZaGuiMonitor.ifMonitorConWants(GalviZaGuiMonitor.CON_DEF_OFF_B20);
                    if (GalviZaGuiMonitor.ifMonitorConWants(GalviZaGuiMonitor.CON_DEF_OFF_B20))
                    {
                        GalviZaGuiMonitor.rtfTerminal.SelectionStart = GalviZaGuiMonitor.rtfTerminal.Text.Length;
                        GalviZaGuiMonitor.rtfTerminal.ScrollToCaret();
                    }
                    withinTmrPollHub_Tick = false;
                    return;
                }

                // Decoded samples only reach a chart whose window is open; otherwise they are
                // discarded, though the status box was already updated.
                if (!localDropNextPacket)
                {
                    if (lcExistsAndNotDisposed(tagOfNodeSrc))
                    {
                        arrLcPopupWinForm[tagOfNodeSrc].sampleCounter += countSampsInUsbPacket;

                        entrainData( arrLcYaxesCountInSrcOrder[tagOfNodeSrc],
                                  tagOfNodeSrc,
                                  ref newDataX, ref newDataY, ref newDataZ);

                        if (GalviZaGuiMonitor.monitorExtensionsVisible)
                        {
                            GalviZaGuiMonitor.lblmQdepthArr[tagOfNodeSrc].Text = queuesX[tagOfNodeSrc].Count.ToString();
                        }
                    }
                    if (GalviZaGuiMonitor.ifMonitorConWants(GalviZaGuiMonitor.CON_DEF_OFF_B08))
                    {
                        GalviZaGuiMonitor.rtfTerminal.SelectionStart = GalviZaGuiMonitor.rtfTerminal.Text.Length;
                        GalviZaGuiMonitor.rtfTerminal.ScrollToCaret();
                    }
                }
            }
        }

        /// <summary>
        /// For each legal source, the timeline base follows the current tick until draining starts
        /// and is held from then on. With smoothing on, each of sources 0 to 4 with a live chart is
        /// then drained once, and the number of samples drawn is added to timeSampleCount.
        /// </summary>
        private void displayAllNodes(object sender, EventArgs e)
        {
            int detrainSrc;
            for (detrainSrc=0; detrainSrc <= galvizaConstants.LAST_LEGAL_NODE_TYPE; detrainSrc++)
            {
                if (arrDetrainStartedInSrcOrder[detrainSrc] != true)
                {
                    pcTimelineBaseTimeThisNode[detrainSrc] = pollTickNowTimeUs;
                }
                else
                {
                    pcTimelineThisNode[detrainSrc] = pollTickNowTimeUs - pcTimelineBaseTimeThisNode[detrainSrc];
                }
            }

            if (decideIfUseSmoothing())
            {
                if (arrLcPopupWinForm[0] != null)
                {
                    if (!arrLcPopupWinForm[0].IsDisposed)
                    {
                        timeSampleCount[0] += Convert.ToDouble(deTrainDataOneNode(arrLcYaxesCountInSrcOrder[0], 0));
                    }
                }

                if (arrLcPopupWinForm[1] != null)
                {
                    if (!arrLcPopupWinForm[1].IsDisposed)
                    {
                        timeSampleCount[1] += Convert.ToDouble(deTrainDataOneNode(arrLcYaxesCountInSrcOrder[1], 1));
                    }
                }
                if (arrLcPopupWinForm[2] != null)
                {
                    if (!arrLcPopupWinForm[2].IsDisposed)
                    {
                        timeSampleCount[2] += Convert.ToDouble(deTrainDataOneNode(arrLcYaxesCountInSrcOrder[2], 2));
                    }
                }
                if (arrLcPopupWinForm[3] != null)
                {
                    if (!arrLcPopupWinForm[3].IsDisposed)
                    {
                        timeSampleCount[3] += Convert.ToDouble(deTrainDataOneNode(arrLcYaxesCountInSrcOrder[3], 3));
                    }
                }
                if (arrLcPopupWinForm[4] != null)
                {
                    if (!arrLcPopupWinForm[4].IsDisposed)
                    {
                        timeSampleCount[4] += Convert.ToDouble(deTrainDataOneNode(arrLcYaxesCountInSrcOrder[4], 4));
                    }
                }
            }
        }

        /// <summary>
        /// With smoothing on, samples are queued for deTrainDataOneNode to draw at a steady pace.
        /// The Y and Z queues are filled only when the trace count reaches 2 or 3, so single-trace
        /// sources leave them empty. With smoothing off, the samples go straight to chart axes 0 to
        /// 2 and the chart scrolls.
        /// </summary>
        private void entrainData(int nrTraces, int nodeIdxIsSrcByte, ref double[] packetX, ref double[] packetY, ref double[] packetZ)
        {
            if (decideIfUseSmoothing())
            {
                int k;
                if (nrTraces >= 1) { for (k = 0; k < packetX.Length; k++) { queuesX[nodeIdxIsSrcByte].Enqueue(packetX[k]); } }
                if (nrTraces >= 2) { for (k = 0; k < packetY.Length; k++) { queuesY[nodeIdxIsSrcByte].Enqueue(packetY[k]); } }
                if (nrTraces >= 3) { for (k = 0; k < packetZ.Length; k++) { queuesZ[nodeIdxIsSrcByte].Enqueue(packetZ[k]); } }
                mqDepthAfterEntrain[nodeIdxIsSrcByte] = queuesX[nodeIdxIsSrcByte].Count;
            }
            else
            {
                arrLcPopupWinForm[nodeIdxIsSrcByte].BeginLcUpdate();

                if (nrTraces >= 1) { arrLcPopupWinForm[nodeIdxIsSrcByte].addDataToChartJYAxisK(0, packetX); }
                if (nrTraces >= 2) { arrLcPopupWinForm[nodeIdxIsSrcByte].addDataToChartJYAxisK(1, packetY); }
                if (nrTraces >= 3) { arrLcPopupWinForm[nodeIdxIsSrcByte].addDataToChartJYAxisK(2, packetZ); }

                arrLcPopupWinForm[nodeIdxIsSrcByte].updateLCScrolling(0);
                arrLcPopupWinForm[nodeIdxIsSrcByte].EndLcUpdate();
            }
        }

        /// <summary>
        /// Smoothing is the default while the monitor has not created its checkbox.
        /// </summary>
        private bool decideIfUseSmoothing()
        {
            bool useSmoothing;
            if (GalviZaGuiMonitor.cbSmoothing == null) {
                useSmoothing = true;
            } else if (GalviZaGuiMonitor.cbSmoothing.Checked == true)
            {
                useSmoothing = true;
            }
            else {
                useSmoothing = false;
            }

            return useSmoothing;
        }

        /// <summary>
        /// Moves one tick's worth of samples from a source's queues to its chart and returns how
        /// many were drawn. Nothing is drawn until the queue first reaches the source's catch-up
        /// depth. After that the count follows the sample rate and the measured tick gap, plus one
        /// while the queue is deep, and is capped at the queue length so that Dequeue never runs on
        /// an empty queue.
        /// </summary>
        private int deTrainDataOneNode(int nrTraces, int nodeIdxIsSrcByte)
        {
            int localCount = queuesX[nodeIdxIsSrcByte].Count;
            if (arrDetrainStartedInSrcOrder[nodeIdxIsSrcByte] == false)
            {
                if (localCount >= galvizaConstants.catchupDepth[nodeIdxIsSrcByte])
                {
                    arrDetrainStartedInSrcOrder[nodeIdxIsSrcByte] = true;
                }
                else { return 0; }
            }

            // Nominal count from the timer interval, rounded up: 100 samples/s at 25 ms gives 2.5,
            // so 3.
            double us = galvizaConstants.nodeTimesamplesPerSec[nodeIdxIsSrcByte];
            us *= Convert.ToDouble(tmrPollHub.Interval) / 1000;
            int packetMultiplierCountSamples = Convert.ToInt16(Math.Ceiling(us));
            double sampDepthTimesAvgPerSampTime = 1e6 / galvizaConstants.nodeTimesamplesPerSec[nodeIdxIsSrcByte];
            double sampleBasedTimelineThisNode = (timeSampleCount[nodeIdxIsSrcByte]) * sampDepthTimesAvgPerSampTime;

            // A measured gap replaces the nominal count. At 100 samples/s, 30000 µs gives 3.0, so
            // 3; 25000 µs gives 2.5, and Math.Round's default rounding to even gives 2.
            if (pollTickDeltaTimeUS != 0)
            {
                double timeTickXsec = pollTickDeltaTimeUS / 1e6;
                double nSamples = galvizaConstants.nodeTimesamplesPerSec[nodeIdxIsSrcByte] * (timeTickXsec);
                packetMultiplierCountSamples = Convert.ToInt16(Math.Round(nSamples));
            }
            // take an extra sample per tick while the queue is too deep
            if (localCount > galvizaConstants.catchupDepth[nodeIdxIsSrcByte] * 2)
            {
                extraSamples = 1;
            }
            packetMultiplierCountSamples += extraSamples;
            // Capping at the queue length keeps Dequeue from throwing on an empty queue.
            if (localCount < packetMultiplierCountSamples)
            {
                GalviZaGuiMonitor.ifMonitorConWants(GalviZaGuiMonitor.CON_DEF_OFF_B10);
                packetMultiplierCountSamples = localCount;
                extraSamples = 0;
            }

            if (nodeIdxIsSrcByte == GalviZaGuiMonitor.gMonitorFilterOnlyThisNode)
            {
                if (GalviZaGuiMonitor.ifMonitorConWants(GalviZaGuiMonitor.CON_DEF_OFF_B09))
                {
                    string t1 = "";

                    if (GalviZaGuiMonitor.ifMonitorConWants(GalviZaGuiMonitor.CON_DEF_OFF_B09))
                    { t1 = t1 + "timeSampleCount[" + nodeIdxIsSrcByte.ToString() + "]= " + timeSampleCount[nodeIdxIsSrcByte].ToString(); }

                    if (GalviZaGuiMonitor.ifMonitorConWants(GalviZaGuiMonitor.CON_DEF_OFF_B09))
                    { t1 = t1 + " sampleBasedTimelineThisNode= " + sampleBasedTimelineThisNode.ToString("N1"); }

                    if (GalviZaGuiMonitor.ifMonitorConWants(GalviZaGuiMonitor.CON_DEF_OFF_B09))
                    { t1 = t1 + " pcTimeline= " + pcTimelineThisNode[nodeIdxIsSrcByte].ToString("N1"); }

                    if (GalviZaGuiMonitor.ifMonitorConWants(GalviZaGuiMonitor.CON_DEF_OFF_B09))
                    { t1 = t1 + " (pc-sample)= " + (pcTimelineThisNode[nodeIdxIsSrcByte] - sampleBasedTimelineThisNode).ToString("N1"); }

                    if (GalviZaGuiMonitor.ifMonitorConWants(GalviZaGuiMonitor.CON_DEF_OFF_B09))
                    { t1 = t1 + " mqCt= " + localCount.ToString(); }

                    if (GalviZaGuiMonitor.ifMonitorConWants(GalviZaGuiMonitor.CON_DEF_OFF_B09))
                    { t1 = t1 + " takeNsamples= " + packetMultiplierCountSamples.ToString(); }
                }
            }
            double[] newDataX = new double[packetMultiplierCountSamples];
            double[] newDataY = new double[packetMultiplierCountSamples];
            double[] newDataZ = new double[packetMultiplierCountSamples];

            // Only the axes the source has are dequeued; arrays for missing axes stay zero-filled
            // and are not drawn.
            if (nrTraces >= 1)
            {
                for (int j = 0; j < packetMultiplierCountSamples; j++)
                {
                    newDataX[j] = queuesX[nodeIdxIsSrcByte].Dequeue();
                }
            }
            if (nrTraces >= 2)
            {
                for (int j = 0; j < packetMultiplierCountSamples; j++)
                {
                    newDataY[j] = queuesY[nodeIdxIsSrcByte].Dequeue();
                }
            }
            if (nrTraces >= 3)
            {
                for (int j = 0; j < packetMultiplierCountSamples; j++)
                {
                    newDataZ[j] = queuesZ[nodeIdxIsSrcByte].Dequeue();
                }
            }

            arrLcPopupWinForm[nodeIdxIsSrcByte].BeginLcUpdate();

            if (nrTraces >= 1) { arrLcPopupWinForm[nodeIdxIsSrcByte].addDataToChartJYAxisK(0, newDataX); }
            if (nrTraces >= 2) { arrLcPopupWinForm[nodeIdxIsSrcByte].addDataToChartJYAxisK(1, newDataY); }
            if (nrTraces >= 3) { arrLcPopupWinForm[nodeIdxIsSrcByte].addDataToChartJYAxisK(2, newDataZ); }

            arrLcPopupWinForm[nodeIdxIsSrcByte].updateLCScrolling(0);
            arrLcPopupWinForm[nodeIdxIsSrcByte].EndLcUpdate();

            return newDataX.Length;
        }

        /// <summary>
        /// The raw byte becomes dBm as (raw − 11) × 2 − HubApi.RSSI_TO_DB. A result of exactly -118
        /// is shown as "****" with no color; any other value is colored by threshold and shown with
        /// a " dBm" suffix.
        /// </summary>
        private void updateNodeRssiNodeN(int nodeInAddOrder, int newRssi)
        {
            newRssi = ((newRssi - 11) * 2 - HubApi.RSSI_TO_DB);
            if (newRssi == -118)
            {
                nodeGroupBoxesInAddOrder[nodeInAddOrder].Controls[gnrNodeRssiValIdxWithinGrp].Text = "****";
                nodeGroupBoxesInAddOrder[nodeInAddOrder].Controls[gnrNodeRssiValIdxWithinGrp].BackColor = Color.Transparent;
            }
            else
            {
                Label rssiLbl = ((Label)nodeGroupBoxesInAddOrder[nodeInAddOrder].Controls[gnrNodeRssiValIdxWithinGrp]);
                updateLabelColorOnlyGnrRssi(ref rssiLbl, newRssi);
                rssiLbl.Text = newRssi.ToString() + " dBm";
            }
        }

        /// <summary>
        /// Same thresholds as the link text: with both thresholds at -86, -80 gets the good color
        /// and -90 the bad one.
        /// </summary>
        void updateLabelColorOnlyGnrRssi(ref Label whichLabel, int newRssi)
        {
            if (newRssi >= gnrRssiGoodThreshold)
            {
                whichLabel.BackColor = gnrRssiGoodColor;
            }
            else if (newRssi >= gnrRssiMarginalThreshold)
            {
                whichLabel.BackColor = gnrRssiMarginalColor;
            }
            else
            {
                whichLabel.BackColor = gnrRssiBadColor;
            }
        }

        /// <summary>
        /// Shows the hub RSSI as a plain number; in this form only btnDemo_Click calls it.
        /// </summary>
        void updateHubRssiNodeN(int nodeInAddOrder, byte newRssi)
        {
            nodeGroupBoxesInAddOrder[nodeInAddOrder].Controls[gnrHubRssiValIdxWithinGrp].Text = newRssi.ToString("N0");
        }

        /// <summary>
        /// Divides ADC counts by 384.836 and shows two decimals: 1539 counts gives "4.00".
        /// </summary>
        void updateBattNodeN(int nodeInAddOrder, int battAdcCounts)
        {
            double newBatt;
            newBatt = battAdcCounts;
            newBatt /= 384.836; // ADC counts to volts
            GalviZaGuiMonitor.ifMonitorConWants(GalviZaGuiMonitor.CON_DEF_OFF_B12);
            nodeGroupBoxesInAddOrder[nodeInAddOrder].Controls[gnrBattValIdxWithinGrp].Text = newBatt.ToString("N2");
        }

        /// <summary>
        /// Link override codes above 255, so they cannot equal the byte RSSI that the poll loop
        /// passes to updateConnectionNodeN.
        /// </summary>
        public int LINK_FORCE_FAIR = 256;
        public int LINK_FORCE_LOST = 257;
        public int LINK_FORCE_STARS = 258;


        /// <summary>
        /// Default listing of ten empty slots, replaced from saved settings in the Shown handler;
        /// restoreNodesLastSession does nothing while it is unchanged.
        /// </summary>
        string gNodesAddedLastSession = "0099009900990099009900990099009900990099";


        /// <summary>
        /// Takes either a link override code or a real node RSSI for the box in the given slot.
        /// STARS blanks all four value labels in white, FAIR sets only the link label, and LOST
        /// blanks everything, colors the link label lost and clears the pulse-ox readouts. A real
        /// RSSI is ignored while a FAIR or LOST display is being held, and otherwise sets the link
        /// text and color by threshold.
        /// </summary>
        void updateConnectionNodeN(int nodeInAddOrder, int newRssi)
        {
            string idxIsSrcAndCurrSeqHex = " ";
            if (GalviZaGuiMonitor.cbEnableBreak != null)
            { if (GalviZaGuiMonitor.cbEnableBreak.Checked == true) { GalviZaGuiMonitor.cbEnableBreak.Checked = false; } }
            GalviZaGuiMonitor.ifMonitorConWants(GalviZaGuiMonitor.CON_DEF_OFF_B12);

            if (newRssi == LINK_FORCE_STARS)
            {
                nodeGroupBoxesInAddOrder[nodeInAddOrder].Controls[gnrHubRssiValIdxWithinGrp].Text = "****" + idxIsSrcAndCurrSeqHex;
                nodeGroupBoxesInAddOrder[nodeInAddOrder].Controls[gnrHubRssiValIdxWithinGrp].BackColor = Color.White;
                nodeGroupBoxesInAddOrder[nodeInAddOrder].Controls[gnrNodeRssiValIdxWithinGrp].Text = "****" + idxIsSrcAndCurrSeqHex;
                nodeGroupBoxesInAddOrder[nodeInAddOrder].Controls[gnrNodeRssiValIdxWithinGrp].BackColor = Color.White;
                nodeGroupBoxesInAddOrder[nodeInAddOrder].Controls[gnrBattValIdxWithinGrp].Text = "****" + idxIsSrcAndCurrSeqHex;
                nodeGroupBoxesInAddOrder[nodeInAddOrder].Controls[gnrBattValIdxWithinGrp].BackColor = Color.White;
                nodeGroupBoxesInAddOrder[nodeInAddOrder].Controls[gnrConnectionValIdxWithinGrp].Text = "****" + idxIsSrcAndCurrSeqHex;
                nodeGroupBoxesInAddOrder[nodeInAddOrder].Controls[gnrConnectionValIdxWithinGrp].BackColor = Color.White;
            }
            else if (newRssi == LINK_FORCE_FAIR)
            {
                nodeGroupBoxesInAddOrder[nodeInAddOrder].Controls[gnrConnectionValIdxWithinGrp].Text = "Fair" + idxIsSrcAndCurrSeqHex;
                nodeGroupBoxesInAddOrder[nodeInAddOrder].Controls[gnrConnectionValIdxWithinGrp].BackColor = gnrClrLinkFair;
            }
            else if (newRssi == LINK_FORCE_LOST)
            {
                nodeGroupBoxesInAddOrder[nodeInAddOrder].Controls[gnrConnectionValIdxWithinGrp].Text = "****" + idxIsSrcAndCurrSeqHex;
                nodeGroupBoxesInAddOrder[nodeInAddOrder].Controls[gnrConnectionValIdxWithinGrp].BackColor = gnrClrLinkLost;
                nodeGroupBoxesInAddOrder[nodeInAddOrder].Controls[gnrHubRssiValIdxWithinGrp].Text = "****" + idxIsSrcAndCurrSeqHex;
                nodeGroupBoxesInAddOrder[nodeInAddOrder].Controls[gnrHubRssiValIdxWithinGrp].BackColor = Color.White;
                nodeGroupBoxesInAddOrder[nodeInAddOrder].Controls[gnrNodeRssiValIdxWithinGrp].Text = "****" + idxIsSrcAndCurrSeqHex;
                nodeGroupBoxesInAddOrder[nodeInAddOrder].Controls[gnrNodeRssiValIdxWithinGrp].BackColor = Color.White;
                nodeGroupBoxesInAddOrder[nodeInAddOrder].Controls[gnrBattValIdxWithinGrp].Text = "****" + idxIsSrcAndCurrSeqHex;
                nodeGroupBoxesInAddOrder[nodeInAddOrder].Controls[gnrBattValIdxWithinGrp].BackColor = Color.White;

                // clear the SpO2 and HR readouts
                if (lcExistsAndNotDisposed(galvizaConstants.NODE_IS_PULSEOX) && (nodeGroupBoxesInAddOrder[nodeInAddOrder].Text == "PulseOx"))
                {
                    Label spo2UpdateLabel = (Label)arrLcPopupWinForm[galvizaConstants.NODE_IS_PULSEOX].Controls["SpO2GroupBox"].Controls["spo2ValueLabel"];
                    spo2UpdateLabel.Text = "**" ;
                    Label hrUpdateLabel = (Label)arrLcPopupWinForm[galvizaConstants.NODE_IS_PULSEOX].Controls["hrGroupBox"].Controls["hrValueLabel"];
                    hrUpdateLabel.Text = "**";
                }
            }
            else
            {
                // The one-shot table is keyed by source, so the slot is mapped back to its source
                // first.
                if (linkOneShotEndsInSrcOrder[GalviZaInventory.addOrderToNodeSrcArray[nodeInAddOrder]] != -1)
                {
                    GalviZaGuiMonitor.ifMonitorConWants(GalviZaGuiMonitor.CON_DEF_OFF_B13);
                    return; // leave the state where the LOST or FAIR is being displayed
                }
                GalviZaGuiMonitor.ifMonitorConWants(GalviZaGuiMonitor.CON_DEF_OFF_B13);
                Label newLbl = ((Label)nodeGroupBoxesInAddOrder[nodeInAddOrder].Controls[gnrConnectionValIdxWithinGrp]);
                updateLabelColorOnlyGnrRssi(ref newLbl, newRssi);
                if (newRssi >= gnrRssiGoodThreshold)
                {
                    newLbl.Text = "Good";
                }
                else if (newRssi >= gnrRssiMarginalThreshold)
                {
                    newLbl.Text = "Fair";
                }
                else
                {
                    newLbl.Text = "No Data";
                }
            }
        }

        /// <summary>
        /// Byte sequence numbers wrap, so the number expected after 255 is 0.
        /// </summary>
        byte makeNextExpected(byte current)
        {
            byte retVal;
            if (current == 255)
            {
                retVal = 0;
            }
            else
            {
                current += 1; retVal = current;
            }
            return retVal;
        }

        /// <summary>
        /// Error text accumulates on lblLearningScheme, shown in red, only when the monitor asks
        /// for it.
        /// </summary>
        void reportSnhError(string typeOfSnhError)
        {
            if (GalviZaGuiMonitor.ifMonitorConWants(GalviZaGuiMonitor.CON_DEF_OFF_B05))
            {
                lblLearningScheme.Text += typeOfSnhError;
                lblLearningScheme.Visible = true;
                lblLearningScheme.BackColor = Color.Red;
            }
        }

        void flushHub()
        {
            do
            {
                GalviZaGuiMonitor.ifMonitorConWants(GalviZaGuiMonitor.CON_DEF_OFF_B31);
                RichTextBox hubDumpRtf = null;
                if (GalviZaGuiMonitor.ifMonitorConWants(GalviZaGuiMonitor.CON_DEF_OFF_B31))
                {
                    hubDumpRtf = GalviZaGuiMonitor.rtfTerminal;
                }

                hubApi.sendHubGetDataAndManageReply(hubDumpRtf);
                GalviZaGuiMonitor.ifMonitorConWants(GalviZaGuiMonitor.CON_DEF_OFF_B31);
            } while (hubApi.managedReturnedDataFromHub.dataLength != 0);
            GalviZaGuiMonitor.ifMonitorConWants(GalviZaGuiMonitor.CON_DEF_OFF_B31);
        }

        /// <summary>
        /// Startup order matters: both inventory maps and the link one-shots are cleared first,
        /// saved settings are loaded, the templates are read by learnFromDesignViewNodes, the
        /// monitor is set up, and only then are last session's nodes restored. The template boxes
        /// are hidden but stay in place as the source that addNewNode copies.
        /// </summary>
        void GalviZaGuiForm_Shown(object sender, System.EventArgs e)
        {
            int j;
            for (j = 0; j < GalviZaInventory.addOrderToNodeSrcArray.Length; j++) { GalviZaInventory.addOrderToNodeSrcArray[j] = -1; }
            for (j = 0; j < GalviZaInventory.nodeSrcToAddOrderArray.Length; j++) { GalviZaInventory.nodeSrcToAddOrderArray[j] = -1; }

            for (j = 0; j < linkOneShotEndsInSrcOrder.Length; j++)
            {
                linkOneShotEndsInSrcOrder[j] = -1; // turn off this linkOneShotTimer
            }


            // open the user config file of this exe
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);
            GalviZaGuiMonitor.gMonitorItemsRequestedSet = (UInt32)GalviZa.CsmaDemoGui.Properties.Settings.Default["PersistMonitorBits"];
            GalviZaGuiMonitor.gMonitorFilterOnlyThisNode = (Byte)GalviZa.CsmaDemoGui.Properties.Settings.Default["PersistMonitorNodeFilter"];
            gNodesAddedLastSession = (string)GalviZa.CsmaDemoGui.Properties.Settings.Default["PersistNodesAdded"];

            learnFromDesignViewNodes();
            bool showMonitorItems = false;
            GalviZaGuiMonitor.initMonitorIfAvailable(this, ref gnrHtReqBelowAllNodesGroupBox, ref showMonitorItems);
            if (showMonitorItems)
            {
                GalviZaGuiMonitor.showMonitorModeItems(this, ref gnrHtReqBelowAllNodesGroupBox);
            }
            lblLearningScheme.Visible = false;
            lblLearningScheme.Text = "";
            gpNodeInst1.Visible = false;
            gpNodeInst2.Visible = false;
            gpNodeInst3.Visible = false;
            cbEnableBreak.Visible = false;
            // The label is made invisible by matching its text color to its background; it can
            // still be clicked.
            lblClickToShowTerminal.ForeColor = lblClickToShowTerminal.BackColor;
            GalviZaGuiMonitor.ifMonitorConWants(GalviZaGuiMonitor.CON_DEF_OFF_B06);

            // Last session's nodes are restored only when the monitor asks for it.
            if (GalviZaGuiMonitor.ifMonitorConWants(GalviZaGuiMonitor.CON_DEF_OFF_B01))
            {
                restoreNodesLastSession();
            }
        }

        /// <summary>
        /// Stretches the node box to the client width less the left margin on both sides (12 pixels
        /// each in the design) and shifts the other controls by the height change. It does nothing
        /// while minimized, when the client area has no size.
        /// </summary>
        void GalviZaGuiForm_Resize(object sender, System.EventArgs e)
        {
            Control winWithMenu = (Control)sender;
            Size newOuterMainWin = winWithMenu.ClientSize;
            Size origAllNodesBoxSize = gpAllNodes.Size;

            if (this.WindowState == FormWindowState.Minimized)
            {
                return;
            }

            // find the user's delta size between orig design and now
            origAllNodesBoxSize.Width = newOuterMainWin.Width - gpAllNodes.Location.X * 2;
            int deltaYSize = origAllNodesBoxSize.Height - gpAllNodes.Size.Height;

            GalviZaGuiMonitor.ifMonitorConWants(GalviZaGuiMonitor.CON_DEF_OFF_B06);
            // do the actual resize

            gpAllNodes.Size = origAllNodesBoxSize;

            Point origGroupBoxLocation = new Point(0, 0);

            // move below stuff down to whatever new position is required
            foreach (Control c in this.Controls)
            {
                if (c is GroupBox)
                {
                    if (c.Text.Contains("Node") == false)
                    {
                        origGroupBoxLocation = c.Location;
                        origGroupBoxLocation.Y += deltaYSize;
                        c.Location = origGroupBoxLocation;
                    }
                }
                else
                {
                    origGroupBoxLocation = c.Location;
                    origGroupBoxLocation.Y += deltaYSize;
                    c.Location = origGroupBoxLocation;
                }
            }
        }

        /// <summary>
        /// Runs after every successful hub init: it empties the terminal, resets the per-source
        /// counters and catch-up state, replaces the queues with empty ones and resets the charts,
        /// so a reconnect drops any queued samples and waits for the catch-up depth again.
        /// </summary>
        private void initForEstablishCommWithHub() // call also when respawning a connection to the hub
        {
            GalviZaGuiMonitor.rtfTerminal.Text = "";
            for (int i = 0; i <= galvizaConstants.LAST_LEGAL_NODE_TYPE; i++)
            {
                arrDetrainStartedInSrcOrder[i] = false;
                pcTimelineThisNode[i] = 0;
                pcTimelineBaseTimeThisNode[i] = 0;
                timeSampleCount[i] = 0;
                hubApi.totalPacketsBySrc[i] = 0;
                hubApi.seqBreakBySrc[i] = 0;
            }
            for (int j = 0; j < queuesX.Length; j++) { queuesX[j] = new Queue<double>(); }
            for (int j = 0; j < queuesY.Length; j++) { queuesY[j] = new Queue<double>(); }
            for (int j = 0; j < queuesZ.Length; j++) { queuesZ[j] = new Queue<double>(); }

            resetAllLCForms();
        }

        private void lblClickToShowTerminal_Click(object sender, EventArgs e)
        {
            checkSecretClicks(sender, e);
        }

        public void rtfTerminal_Click(object sender, EventArgs e)
        {
            checkSecretClicks(sender, e);
        }


        /// <summary>
        /// A Ctrl-click on the hidden label or the terminal shows the register and RSSI buttons.
        /// </summary>
        private void checkSecretClicks(object sender, EventArgs e)
        {
            if (Control.ModifierKeys == Keys.Control)
            {
                btnHubRegisters.Visible = true;
                btnRssi.Visible = true;
            }
        }

        /// <summary>
        /// First step of the add chain, 500 ms after discovery: the box is built, sample rates are
        /// reapplied and tmrCompleteAddNode is started for a reconnect 500 ms later.
        /// </summary>
        private void tmrDiscoveredNewSrc_Tick(object sender, EventArgs e)
        {
            addNewNode(nodeSrcDiscoveredToAdd);
            setAllChartsSamplingFreq(ref arrLcPopupWinForm);
            tmrDiscoveredNewSrc.Enabled = false;
            tmrCompleteAddNode.Enabled = true;
        }
        /// <summary>
        /// Final step of the add chain: the deadlines are reset so the new node is not at once
        /// shown late, and the hub is reconnected.
        /// </summary>
        private void tmrCompleteAddNode_Tick(object sender, EventArgs e)
        {
            tmrCompleteAddNode.Enabled = false;

            hubApi.resetAllOverduePacketTimers();

            freshConnectToHub();
        }
        /// <summary>
        /// Reconnects two seconds after a chart was opened while polling.
        /// </summary>
        private void tmrCompleteAddChart_Tick(object sender, EventArgs e)
        {
            tmrCompleteAddChart.Enabled = false;

            freshConnectToHub();

        }


        /// <summary>
        /// Closes the hub if it is open and restarts polling at the initial interval, so the next
        /// tick runs the full init. Clearing reportedHubApiInitErr means a failed init will be
        /// reported again.
        /// </summary>
        void freshConnectToHub() // abstracting this behavior out of tmrPollHub_Tick()
        {
            string errMsg = "";

            if (hubApi.initialized == true) { hubApi.close(ref errMsg); }
            reportedHubApiInitErr = false;
            tmrPollHub.Interval = galvizaConstants.TMRPOLLHUB_INITIAL_TIMER_TICKS_MS;
            hubApi.resetAllOverduePacketTimers();
            tmrPollHub.Enabled = true;
            txtOpState.Text = "Initializing..";
            txtOpState.BackColor = Color.White;
        }

        /// <summary>
        /// Demo stepping: the first click adds three nodes from the top of the inventory and opens
        /// their charts; each later click feeds falling RSSI and rising battery values to slots 0
        /// to 2. At demoState 3 that is RSSI byte 25 and 67 battery counts, shown as "0.17".
        /// </summary>
        public void btnDemo_Click(object sender, EventArgs e)
        {
            lblLearningScheme.Visible = true;
            lblLearningScheme.Text = "now in btnDemo_Click ";
            if (demoState > 30)
            {
                return;
            }

            lblLearningScheme.Text = "demoState = " + demoState + "  ";
            switch (demoState)
            {
                case 0:
                case 1:
                case 2:
                    if (demoState == 0)
                    {
                        lblLearningScheme.Text += "Dynamically adding Nodes";
                    }
                    addInventoryNode(GalviZaInventory.ADD_AUTOMATICALLY_FROM_TOP_OF_LIST);
                    addInventoryNode(GalviZaInventory.ADD_AUTOMATICALLY_FROM_TOP_OF_LIST);
                    addInventoryNode(GalviZaInventory.ADD_AUTOMATICALLY_FROM_TOP_OF_LIST);
                    addDatDisplayWinformGivenAddOrderIdx(0);
                    addDatDisplayWinformGivenAddOrderIdx(1);
                    addDatDisplayWinformGivenAddOrderIdx(2);
                    demoState+=3;
                    return;
                default:
                    sbyte negAsc = 0x3;
                    GalviZaGuiMonitor.btnDemo.Text = "Step";

                    byte newRssi = (byte)(negAsc - demoState + 25);
                    byte newBatt = (byte)(demoState + 64);
                    if (demoState < 100)
                    {
                        updateNodeRssiNodeN( 0, newRssi);
                        updateNodeRssiNodeN(1, newRssi);
                        updateNodeRssiNodeN(2, newRssi);
                        updateHubRssiNodeN(0, newRssi);
                        updateHubRssiNodeN(1, newRssi);
                        updateHubRssiNodeN(2, newRssi);
                        updateBattNodeN(0, newBatt);
                        updateBattNodeN(1, newBatt);
                        updateBattNodeN(2, newBatt);
                    }
                    lblLearningScheme.Text = "Stepping RSSI =" + newRssi.ToString() + " Battery =" + newBatt;
                    demoState += 1;
                    break;
            }
        }

        /// <summary>
        /// Logs the chart settings of every added node to the monitor.
        /// </summary>
        public void btnDumpNodeParms_click(object sender, EventArgs e)
        {
            int i;
            for (i = 0; i < GalviZaInventory.addOrderToNodeSrcArray.Length; i++)
            {
                if (GalviZaInventory.addOrderToNodeSrcArray[i] != -1)
                {
                    dumpOneNodesParms(GalviZaInventory.addOrderToNodeSrcArray[i]);
                }
            }
        }

        /// <summary>
        /// One line with the source's name, trace count, Y range, rate, packing, scaling, Y title
        /// and units.
        /// </summary>
        private void dumpOneNodesParms(int nodeSrcIdx)
        {
            GalviZaGuiMonitor.AppendText("Src " + nodeSrcIdx + ": " + arrNodeNameStrings[nodeSrcIdx]
                + " traces=" + arrLcYaxesCountInSrcOrder[nodeSrcIdx]
                + " Y=" + arrLcYaxesMin[nodeSrcIdx] + ".." + arrLcYaxesMax[nodeSrcIdx]
                + " samples/s=" + arrSamPerSecInSrcOrder[nodeSrcIdx]
                + " packing=" + arrPackingThisNodeInSrcOrder[nodeSrcIdx]
                + " scaling=" + arrScalingThisNodeInSrcOrder[nodeSrcIdx]
                + " Ytitle=" + arrNodeYtitleStrings[nodeSrcIdx]
                + " units=" + arrNodeUnitsStrings[nodeSrcIdx] + Environment.NewLine);
        }

        /// <summary>
        /// Joins every digit of the text behind a leading "0" and moves any minus sign to the
        /// front: "-86 dBm" gives -86, "50%" gives 50, text with no digits gives 0, and "1.5" gives
        /// 15. Text with two minus signs fails to parse and returns -1.
        /// </summary>
        private int parseInt(string str)
        {
            StringBuilder sb = new StringBuilder("0");

	        for (int i = 0; i < str.Length; i++)
	        {
		        if (Char.IsDigit(str[i])) { sb.Append(str[i]); }
		        if (str[i] == '-') { sb.Insert(0, str[i]); }
            }

	        try { return int.Parse(sb.ToString()); }
	        catch { return -1; }
        }

        private void delayWithDoEvents(int DelayInMilliSeconds)
        {
            TimeSpan duration;
            DateTime endTime = DateTime.Now.AddMilliseconds(DelayInMilliSeconds);
            do
            {
                duration = endTime.Subtract(DateTime.Now);
                Application.DoEvents();
                System.Threading.Thread.Sleep(1);
            }
            while (duration.TotalMilliseconds > 0);
        }

        private void setTextBoxBackColor(Control Page, Color clr)
        {
            foreach (Control c in Page.Controls)
            {
                if (c is TextBox)
                {
                    c.BackColor = clr;
                }
                else
                {
                    if (c.Controls.Count > 0)
                        // change controls that are within containers
                        this.setTextBoxBackColor(c, clr);
                }
            }
        }

        /// <summary>
        /// Clearing the reference lets the next button click build a new registers form.
        /// </summary>
        private void hubRegs_FormClosed(object sender, EventArgs e)
        {
            frmRegisters = null;
        }

        /// <summary>
        /// Opens the registers form only while polling runs; a second click focuses the open form
        /// instead of making another.
        /// </summary>
        private void btnHubRegisters_Click(object sender, EventArgs e)
        {
            if (tmrPollHub.Enabled == false)
            {
                MessageBox.Show("Please Activate Hub before examining registers " , "Order of Operations"  + Environment.NewLine);
                return;
            }

            if (frmRegisters == null)
            {
                frmRegisters = new RegistersForm(hubApi);
                frmRegisters.Text = "HUB100 Registers";
                frmRegisters.FormClosed += new FormClosedEventHandler(hubRegs_FormClosed);
                frmRegisters.Show();
            }
            else
            {
                frmRegisters.Focus();
            }
        }

        /// <summary>
        /// Clearing the reference is what lets tmrRestartPollAfterRssi_Tick resume polling.
        /// </summary>
        private void rssi_FormClosed(object sender, EventArgs e)
        {
            mCsmaDemoRssiForm = null;
        }

        CsmaDemoRssiForm mCsmaDemoRssiForm;
        /// <summary>
        /// The RSSI form is built once and reused until it closes. Opening it stops polling, marks
        /// the frequency for a fresh read, and starts a timer that resumes polling once the form
        /// has closed.
        /// </summary>
        private void btnRssi_Click(object sender, EventArgs e)
        {
            if (mCsmaDemoRssiForm == null)
            {
                mCsmaDemoRssiForm = new CsmaDemoRssiForm(ref hubApi);
                mCsmaDemoRssiForm.FormClosed += new FormClosedEventHandler(rssi_FormClosed);
            }

            if (tmrPollHub.Enabled == true)
            {
                tmrPollHub.Enabled = false;
                radStart = false;

                txtOpState.Text = "RSSI";
                txtOpState.BackColor = Color.Yellow;

                mCsmaDemoRssiForm.Show();

                tmrRestartPollAfterRssi.Enabled = true;
                return;
            }
        }

        /// <summary>
        /// Checks every second and reconnects only after the RSSI form has closed and polling is
        /// still off.
        /// </summary>
        private void tmrRestartPollAfterRssi_Tick(object sender, EventArgs e)
        {
            if ((tmrPollHub.Enabled == false) && (mCsmaDemoRssiForm == null))
            {
                freshConnectToHub();
                tmrRestartPollAfterRssi.Enabled = false;
            }
        }

        /// <summary>
        /// Tunes the hub to the frequency typed in MHz. The value is rounded to a whole number of
        /// channels, the channel count is split into ADiv and MDiv so that ADiv × 17 + MDiv × 16
        /// equals it, matching the read-back at startup, and a band is chosen for the misc byte.
        /// Polling is paused during the update and resumed afterwards even if setConfig fails.
        /// </summary>
        void btnApplyFreq_Click(object sender, EventArgs e)
        {
            string errMsg = "";
            HubApi.RAD_CONFIG radioConfig = new HubApi.RAD_CONFIG();
            decimal userFreq;
            decimal newFreq;
            int operFreq;

            int diff = 0;
            int diff_min = 0;
            int band = 0;
            int fmax_min = 100000000;

            tmrPollHub.Enabled = false;
            // Only 779–965 MHz is accepted; a non-numeric entry is refused the same way.
            if (!decimal.TryParse(txtOperFreq.Text, out userFreq) || (userFreq < 779) || (userFreq > 965))
            {
                MessageBox.Show("Frequency out of range, must be between 779 and 965 MHz.");
                tmrPollHub.Enabled = true;
                return;
            }
            // MHz to Hz, then rounded to whole channels; operFreq is that channel count times the
            // channel width, which is what is shown back to the user.
            userFreq = userFreq*1000000;
            newFreq = decimal.Round(userFreq/HubApi.CHAN_WIDTH,0);
            operFreq = (int)(newFreq * HubApi.CHAN_WIDTH);
            txtOperFreq.Text = operFreq.ToString().Substring(0,3) + "." + operFreq.ToString().Substring(3,3);

            radioConfig.chanSpecs.misc = 0;
            // ADiv is chosen so that newFreq − 17 × ADiv is a multiple of 16: modulo 16, ADiv
            // matches newFreq, and 17 × ADiv matches ADiv. That makes the division for MDiv exact.
            radioConfig.chanSpecs.synthChADiv = (byte)(((newFreq - HubApi.SYNTH_Q) % 16) + HubApi.SYNTH_Q);
            radioConfig.chanSpecs.synthChMDiv = (byte)((newFreq - radioConfig.chanSpecs.synthChADiv * 17) / 16);

            // Up to 795 MHz the low-range flag goes into ADiv, above the six bits the read-back
            // keeps, and misc is set from the hub's two low-range sub-band tables; a frequency in
            // neither table leaves misc at 0.
            if (operFreq <= 795000000)
            {
                radioConfig.chanSpecs.synthChADiv |= VCO_LOW_RANGE;

                if ((operFreq >= hubApi.low_range_band_min[0]) && (operFreq < hubApi.low_range_band_max[0]))
                {
                    radioConfig.chanSpecs.misc = 1 << 1;
                }
                else if ((operFreq >= hubApi.low_range_band_min[1]) && (operFreq < hubApi.low_range_band_max[1]))
                {
                    radioConfig.chanSpecs.misc = 17 << 1;
                }
            }
            else
            {
                // Among the 16 bands containing the frequency, the one whose centre is closest
                // wins. An odd band sets HALF_BAND with band / 2, an even one gives band / 2: band
                // 5 gives HALF_BAND | 2, band 4 gives 2. If no band contains it, band 0 is used.
                for (int i = 0; i < 16; i++)
                {
                    if ((operFreq >= hubApi.band_min[i]) && (operFreq < hubApi.band_max[i]))
                    {
                        diff = (hubApi.band_max[i] + hubApi.band_min[i]) / 2;
                        diff = Math.Abs(operFreq - diff);

                        if (diff < fmax_min)
                        {
                            fmax_min = diff;
                            diff_min = i;
                        }
                    }
                }
                band = diff_min;
                if ((band % 2) > 0)
                {
                    radioConfig.chanSpecs.misc = (byte)(galvizaConstants.HALF_BAND | (band / 2));
                }
                else
                {
                    radioConfig.chanSpecs.misc = (byte)(band / 2);
                }
            }

            if (hubApi.setConfig(radioConfig, ref errMsg) < 0)
            {
                MessageBox.Show(errMsg);
            }

            tmrPollHub.Enabled = true;
        }

        /// <summary>
        /// Resets the form to its starting size.
        /// </summary>
        private void btnAdvFunctions_Click(object sender, EventArgs e)
        {
            this.Size = new Size(632, 408);
        }

        /// <summary>
        /// Runs every calibration in one call; a failure is only reported.
        /// </summary>
        void btnCalAll_Click(object sender, EventArgs e)
        {
            string errMsg = "";
            if (hubApi.calibrate(HubApi.RAD_CALS.RAD_ALL_SURF_CALS, ref errMsg) < 0)
            {
                MessageBox.Show("Calibration All failed: " + errMsg);
            }
        }

        void eepromUtility_FormClosed(object sender, EventArgs e)
        {
            frmEepromUtility = null;
        }

        /// <summary>
        /// Opens the EEPROM form only while polling runs; a second click focuses the open form.
        /// </summary>
        private void btnEeprom_Click(object sender, EventArgs e)
        {
            if (tmrPollHub.Enabled == false)
            {
                MessageBox.Show("Please Activate Hub before examining registers ", "Order of Operations" + Environment.NewLine);
                return;
            }

            if (frmEepromUtility == null)
            {
                frmEepromUtility = new GalviZa.CsmaDemoGui.EepromUtilityForm();
                frmEepromUtility.Text = "EEPROM Utility";
                frmEepromUtility.FormClosed += new FormClosedEventHandler(eepromUtility_FormClosed);
                frmEepromUtility.Show();
            }
            else
            {
                frmEepromUtility.Focus();
            }
        }

        // simple linked-list FIFO used for the sample queues
        public sealed class Queue<T> : IEnumerable<T>
        {
            /// <summary>
            /// Singly linked FIFO: first is the newest node, last the oldest, and each node's
            /// Previous points to the next newer node. After enqueuing a, b and c, last is a and
            /// first is c, with a.Previous = b and b.Previous = c; Dequeue returns a and makes b
            /// the oldest.
            /// </summary>
            private Node first;
            private Node last;
            private int count;

            public int Count
            {
                get { return count; }
            }

            /// <summary>
            /// The old newest node links forward to the new one; on an empty queue the new node is
            /// both ends.
            /// </summary>
            public void Enqueue(T item)
            {
                Node newNode = new Node();
                newNode.Value = item;
                if (first == null)
                {
                    last = newNode;
                }
                else
                {
                    first.Previous = newNode;
                }
                first = newNode;
                count++;
            }

            /// <summary>
            /// Dequeuing the only node leaves both ends null; on an empty queue it throws, which
            /// deTrainDataOneNode avoids by capping its count.
            /// </summary>
            public T Dequeue()
            {
                if (count == 0)
                {
                    throw new InvalidOperationException("Queue is empty.");
                }
                Node oldest = last;
                Node next = last.Previous;
                last = next;
                if (next == null)
                {
                    first = null;
                }
                count--;
                return oldest.Value;
            }

            /// <summary>
            /// Enumerates oldest to newest, the same order Dequeue would return.
            /// </summary>
            public IEnumerator<T> GetEnumerator()
            {
                Node current = last;
                for (int i = 0; i < count; i++)
                {
                    yield return current.Value;
                    current = current.Previous;
                }
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            private class Node
            {
                public Node Previous;
                public T Value;
            }
        }
    }
}
