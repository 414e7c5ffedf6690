/*
 * Keeps the state of a debug monitor in public static fields: a 32-bit mask of requested print
 * categories, a rich text terminal, a one-byte source filter and a pending-drop counter.
 * showMonitorModeItems calls showMonitorCbs, which builds the monitor controls on the parent form
 * once, grows the form by 200 pixels, and wires check boxes, buttons and tooltips to the mask.
 * Callers test the mask through ifMonitorConWants or ifOptionWants before printing, and forceDrop
 * uses up drops requested by the Skip buttons. The mask and the 32 check boxes are kept in step
 * both ways, with box 0 standing for bit 31 and box 31 for bit 0. Calls to methods marked
 * Conditional("DEBUG") are left out of builds without DEBUG.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;


using GalviZa.CsmaDemo.Util;



/// <summary>
/// A data class that contains few classes that deal with Monitor debug stuff as it comes to us 
/// </summary>


namespace GalviZa.CsmaDemo
{
    /// <summary>
    /// Some static classes that help with monitoring data 
    /// </summary>
    public static class GalviZaGuiMonitor
    {
        // Masks to react to in Monitor mode
        // these must match the items at the end of this file that are filled into MonitorTip
       public const uint CON_DEF_OFF_B00 = 0b00000000_00000000_00000000_00000001;
       /// <summary>
       /// Each CON_DEF_OFF_Bnn is the single bit nn of a uint, from B00 = 1 up to B31 = 0x80000000;
       /// since no two share a bit, adding them as the default mask does gives the same value as
       /// OR-ing them.
       /// </summary>
       public const uint CON_DEF_OFF_B01 = 0b00000000_00000000_00000000_00000010;
       public const uint CON_DEF_OFF_B02 = 0b00000000_00000000_00000000_00000100;
       public const uint CON_DEF_OFF_B03 = 0b00000000_00000000_00000000_00001000;
       public const uint CON_DEF_OFF_B04 = 0b00000000_00000000_00000000_00010000;
       public const uint CON_DEF_OFF_B05 = 0b00000000_00000000_00000000_00100000;
       public const uint CON_DEF_OFF_B06 = 0b00000000_00000000_00000000_01000000;
       public const uint CON_DEF_OFF_B07 = 0b00000000_00000000_00000000_10000000;
       public const uint CON_DEF_OFF_B08 = 0b00000000_00000000_00000001_00000000;
       public const uint CON_DEF_OFF_B09 = 0b00000000_00000000_00000010_00000000;
       public const uint CON_DEF_OFF_B10 = 0b00000000_00000000_00000100_00000000;
       public const uint CON_DEF_OFF_B11 = 0b00000000_00000000_00001000_00000000;
       public const uint CON_DEF_OFF_B12 = 0b00000000_00000000_00010000_00000000;
       public const uint CON_DEF_OFF_B13 = 0b00000000_00000000_00100000_00000000;
       public const uint CON_DEF_OFF_B14 = 0b00000000_00000000_01000000_00000000;
       public const uint CON_DEF_OFF_B15 = 0b00000000_00000000_10000000_00000000;
       public const uint CON_DEF_OFF_B16 = 0b00000000_00000001_00000000_00000000;
       public const uint CON_DEF_OFF_B17 = 0b00000000_00000010_00000000_00000000;
       public const uint CON_DEF_OFF_B18 = 0b00000000_00000100_00000000_00000000;
       public const uint CON_DEF_OFF_B19 = 0b00000000_00001000_00000000_00000000;
       public const uint CON_DEF_OFF_B20 = 0b00000000_00010000_00000000_00000000;
       public const uint CON_DEF_OFF_B21 = 0b00000000_00100000_00000000_00000000;
       public const uint CON_DEF_OFF_B22 = 0b00000000_01000000_00000000_00000000;
       public const uint CON_DEF_OFF_B23 = 0b00000000_10000000_00000000_00000000;
       public const uint CON_DEF_OFF_B24 = 0b00000001_00000000_00000000_00000000;
       public const uint CON_DEF_OFF_B25 = 0b00000010_00000000_00000000_00000000;
       public const uint CON_DEF_OFF_B26 = 0b00000100_00000000_00000000_00000000;
       public const uint CON_DEF_OFF_B27 = 0b00001000_00000000_00000000_00000000;
       public const uint CON_DEF_OFF_B28 = 0b00010000_00000000_00000000_00000000;
       public const uint CON_DEF_OFF_B29 = 0b00100000_00000000_00000000_00000000;
       public const uint CON_DEF_OFF_B30 = 0b01000000_00000000_00000000_00000000;
       public const uint CON_DEF_OFF_B31 = 0b10000000_00000000_00000000_00000000;
       
      
        /// <summary>
        /// Exists as soon as the class is first used, but only appears once showMonitorCbs adds it
        /// to the form's Controls.
        /// </summary>
        public static RichTextBox rtfTerminal = new RichTextBox();

        /// <summary>
        /// Stays null until showMonitorCbs creates it, so any reader of its Checked state must run
        /// after the monitor controls exist.
        /// </summary>
        public static CheckBox cbUnlimitedTextBox;
        

        /// <summary>
        /// Set true by showMonitorCbs right after the terminal is placed; while false,
        /// ifMonitorConWants answers false for every bit except a lone B00 or B01.
        /// </summary>
        public static bool monitorExtensionsVisible = false;

        // the below maps the display into bitwise (CON_DEF_OFF_BnX)
        // or arrays to match Line number
        public static Label lblMonitorMask;
        /// <summary>
        /// Default mask is 0x76CBFF7F: bits 0-6, 8-17, 19, 22, 23, 25, 26 and 28-30 are set, and
        /// bits 7, 18, 20, 21, 24, 27 and 31 are clear.
        /// </summary>
        public static uint gMonitorItemsRequestedSet =
            CON_DEF_OFF_B00 +
            CON_DEF_OFF_B01 +
            CON_DEF_OFF_B02 +
            CON_DEF_OFF_B03 +
            CON_DEF_OFF_B04 +
            CON_DEF_OFF_B05 + 
            CON_DEF_OFF_B06 +
            CON_DEF_OFF_B08 +
            CON_DEF_OFF_B09 +
            CON_DEF_OFF_B10 +
            CON_DEF_OFF_B11 +
            CON_DEF_OFF_B12 +
            CON_DEF_OFF_B13 +
            CON_DEF_OFF_B14 +
            CON_DEF_OFF_B15 +
            CON_DEF_OFF_B16 +
            CON_DEF_OFF_B17 +
            CON_DEF_OFF_B19 +
            CON_DEF_OFF_B22 +
            CON_DEF_OFF_B23 +
            CON_DEF_OFF_B25 +
            CON_DEF_OFF_B26 +
            CON_DEF_OFF_B28 +
            CON_DEF_OFF_B29 +
            CON_DEF_OFF_B30 +
            0;
        /// <summary>
        /// Count of packets still to be force-dropped; the Skip buttons set it to 1, 2 or 3,
        /// replacing any pending count, and forceDrop counts it down.
        /// </summary>
        private static int dropNPackets= 0 ;
        // user can filter what gets printed in node scan
        public static Byte gMonitorFilterOnlyThisNode = 0x55;
        /// <summary>
        /// Every edit to this box is parsed into gMonitorFilterOnlyThisNode by
        /// tbSrcFilter_TextChanged.
        /// </summary>
        public static TextBox tbSrcFilter;
        public static CheckBox cbSmoothing;
        public static CheckBox cbEnableBreak;

        /// <summary>
        /// Has 64 slots, but only indices 0-31 are ever filled; a non-null cbArrMonitor[0] is the
        /// marker showMonitorCbs uses to know the controls already exist.
        /// </summary>
        public static CheckBox[] cbArrMonitor = new CheckBox[64];
        
        // button handlers for Monitor buttons
        public static Button btnDemo;
        public static Button btnHeaders;
        public static Button btnSetAll;
        public static Button btnClear;

        public static Button btnDumpNodeParms;

        /// <summary>
        /// One label per node type index 0..LAST_LEGAL_NODE_TYPE; with five slots that constant
        /// must be at most 4, or the layout loop in showMonitorCbs throws IndexOutOfRangeException.
        /// </summary>
        public static Label[] lblTotalPacketsTitleArr = new Label[5];
        public static Label[] lblTotalPacketsArr = new Label[5];
        public static Label[] lblseqBreakBySrcTitleArr = new Label[5];
        public static Label[] lblseqBreakBySrcArr = new Label[5];
        public static Label[] lblmQdepthTitleArr = new Label[5];
        public static Label[] lblmQdepthArr = new Label[5];

        /// <summary>
        /// Each Skip button sets dropNPackets to its own count.
        /// </summary>
        public static Button btnSkip1Packet;
        public static Button btnSkip2Packet;
        public static Button btnSkip3Packet;

        /// <summary>
        /// Win32 call that stops drawing of the given window and, when called with 0, lets it draw
        /// again; limitRichTextBox wraps its rebuild of the terminal text in it.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int LockWindowUpdate(int hwndLock);


        /// <summary>
        /// Returns true when any bit of monitorConBitSet is in gMonitorItemsRequestedSet, but for
        /// bits other than B00 and B01 it also needs the monitor controls to be shown, and it may
        /// write a tag into the terminal as a side effect.
        /// </summary>
        public static bool ifMonitorConWants( uint monitorConBitSet ) 
        {
            bool setTrueIfMonitorWantsThisBit;
            setTrueIfMonitorWantsThisBit = ( 0 != (monitorConBitSet & GalviZaGuiMonitor.gMonitorItemsRequestedSet ));
            // Only an exact match counts: B00 or B01 passed alone skip the visibility gate below
            // and answer from the mask even before showMonitorCbs has run, while a combined value
            // such as B00|B06 still goes through the gate.
            if (CON_DEF_OFF_B01 == monitorConBitSet) { return setTrueIfMonitorWantsThisBit;	}
            if (CON_DEF_OFF_B00 == monitorConBitSet) { return setTrueIfMonitorWantsThisBit;	}
            if (monitorExtensionsVisible == false ) { return false; } // no extensions mean no printing of destiinations is wanted
            // With B03 set, the queried value is echoed as eight hex digits ahead of the caller's
            // own output; for example, querying B06 appends "{00000040} ". The tag goes straight
            // into the box, not through AppendText, so it does not scroll.
            if (   setTrueIfMonitorWantsThisBit 
                && ifOptionWants(GalviZaGuiMonitor.CON_DEF_OFF_B03 ) ) {  
                rtfTerminal.AppendText("{" + monitorConBitSet.ToString("X8") + "} "); };
            return setTrueIfMonitorWantsThisBit;
     
        } // end ifMonitorConWants

        /// <summary>
        /// Plain mask test with no visibility gate and no tag, so options such as B00 can be read
        /// at start-up; for example 0x41 against the default mask gives true because bit 0 is set.
        /// </summary>
        public static bool ifOptionWants( uint monitorConBitSet )
        {
            return (0 != (monitorConBitSet & GalviZaGuiMonitor.gMonitorItemsRequestedSet));
        } // end ifOptionWants

        /// <summary>
        /// True while packets are still to be dropped for testing (Skip 1/2/3); each true answer
        /// uses up one of them.
        /// </summary>
        public static bool forceDrop() 
        {
            if (dropNPackets > 0)
            {
                // The count never goes below zero: once it reaches 0, every later call returns
                // false until a Skip button sets it again.
                dropNPackets--;
                return true;
            }
            return false;
        }


        /// bit zero initializes Monitor Mode. 
        [Conditional("DEBUG")]
        public static void initMonitorIfAvailable(Form parentForm, ref int htReqBelowAllNodesGroupBox,                 
            ref bool setTrueIfshowingMonItems  )
        {
            // always start in monitor mode showing monitor items on the winform
            if (ifOptionWants(GalviZaGuiMonitor.CON_DEF_OFF_B00) ) 
            { 
                // This only ever sets the flag to true; when B00 is clear, the caller's value is
                // left as it was.
                setTrueIfshowingMonItems = true;
            }

        } // end initMonitorIfAvailable() 

        /// <summary>
        /// Because of the attribute, calls to this wrapper and the evaluation of their arguments
        /// are dropped from builds without DEBUG, so string building at the call sites costs
        /// nothing there.
        /// </summary>
        [Conditional("DEBUG")]
        // move cursor to end of text box after each AppendText() so we always see last line. 
        public static void AppendText(string passedString)
        {
            rtfTerminal.AppendText( passedString );
            rtfTerminal.ScrollToCaret();
        }

        /// <summary>
        /// Trims the terminal to its last 200 lines and does nothing at 200 or fewer.
        /// </summary>
        [Conditional("DEBUG")]
        public static void limitRichTextBox( Form parentForm )
        {
            double t0, tfin;
            int linesRequested = 200;

            int sLen = rtfTerminal.Lines.Length;
            if ( sLen > linesRequested )
            {
                // else keep last 200
                t0 = Util.Util.qpcUs();
                int idxFromWhichWeWantTo = sLen - linesRequested;
                string[] newArrOfLines = new string[ sLen - idxFromWhichWeWantTo ];

                int j,k;
                j = 0;
                k = 0;
                // j counts every source line and k only the copied ones, so k ends at exactly
                // linesRequested and the new array is filled with no gaps.
                foreach ( var l in rtfTerminal.Lines)
                {
                    if ( j >= idxFromWhichWeWantTo ) 
                    {
                        newArrOfLines[ k++ ] = l;
                    }
                    j++;
                }
                {
                    bool windowIsLocked = false;
                    // Drawing of the whole form is held off while Lines is replaced, so the
                    // rebuilt text is drawn once; when the form is minimized no lock is taken, and
                    // so none is released below.
                    if (parentForm.WindowState != FormWindowState.Minimized) 
                    {
                        LockWindowUpdate(parentForm.Handle.ToInt32()); 
                        windowIsLocked = true; 
                    }
                    rtfTerminal.Lines = newArrOfLines;
                    // Moving the selection to the end of the new text and scrolling keeps the
                    // newest line in view after the replacement.
                    rtfTerminal.SelectionStart = rtfTerminal.Text.Length;
                    rtfTerminal.ScrollToCaret();
                    if (windowIsLocked) 
                    {
                        // The lock is released only if it was taken above.
                        LockWindowUpdate(0); 
                    }
                }
                tfin = Util.Util.qpcUs();
            }
            
        }

        /// <summary>
        /// The work runs only when B02 passes ifMonitorConWants, so the monitor controls must be
        /// shown. With B03 also set, the "{00000004} " tag is appended during that test, before the
        /// empty-text check and the copy, so the tag ends up on the clipboard too.
        /// </summary>
        [Conditional("DEBUG")]
        public static void copyRtfBoxToClipboard()
        {
            if (GalviZaGuiMonitor.ifMonitorConWants(
                GalviZaGuiMonitor.CON_DEF_OFF_B02)
                && ( rtfTerminal.Text != "") )
            {
                rtfTerminal.SelectAll();
                rtfTerminal.Copy();
                // Moving the caret to the end drops the full selection and brings the last line
                // into view before the notice is added.
                rtfTerminal.SelectionStart = rtfTerminal.Text.Length;
                rtfTerminal.ScrollToCaret();
                // The notice is appended after Copy, so it is not part of the clipboard text.
                rtfTerminal.AppendText("Done with SelectAll() and Copy() to clipboard. " + Environment.NewLine );

                Process p = null;
                try
                {
                    // Only Notepad is started; the clipboard contents are not handed to it, and
                    // the user has to paste them.
                    p = new Process();
                    p.StartInfo.FileName     = "notepad";
                    p.StartInfo.Arguments    = "PLEASE PASTE MANUALLY WITH CTRL-V ";
                    p.Start();

                }// try
                catch (Exception objException)
                {
                    // A failure to start Notepad is only written to the console; the clipboard
                    // copy has already been done by then.
                    Console.WriteLine("Exception Occurred :{0},{1}", objException.Message, objException.StackTrace.ToString());
                }// catch
                finally
                {
                    // Dispose releases this Process object only; the Notepad it started keeps
                    // running.
                    if (p != null) p.Dispose();
                }// finally
            }// else do nothing at least for now

        }

        /// <summary>
        /// Builds the monitor controls through showMonitorCbs, which does nothing after the first
        /// call, then shows the terminal scrolled to its end; so the height ref grows by 200 only
        /// on the first call.
        /// </summary>
        [Conditional("DEBUG")]
        public static void showMonitorModeItems(
            Form parentForm, 
            ref int gnrHtReqBelowAllNodesGroupBox )
        {
            showMonitorCbs( parentForm, ref gnrHtReqBelowAllNodesGroupBox );
            rtfTerminal.Visible = true;
            rtfTerminal.SelectionStart = rtfTerminal.Text.Length;
            rtfTerminal.ScrollToCaret();
        }

        public static void showMonitorCbs( Form parentForm, 
            ref int gnrHtReqBelowAllNodesGroupBox )
        {
            // Without this guard, a second call would add a second set of controls and grow both
            // the form and the caller's height requirement again.
            if (GalviZaGuiMonitor.cbArrMonitor[0] != null)
            {
                // controls already exist, do not re-create them
                return;
            }

            int i;
            Size parentFormHeight = parentForm.Size;
            int vertSpc = parentFormHeight.Height;

            // The caller's height requirement and the form height both grow by this amount, and
            // only on the first call.
            int gnrOffsetFromBottomBorderToTwoRows = 200; // the two rows of controls are below the node group boxes
            gnrHtReqBelowAllNodesGroupBox += gnrOffsetFromBottomBorderToTwoRows;


            // ClientSize is read before the form is enlarged, so every "cSize.Height + n" position
            // lands in the new 200-pixel band under the old client area; for example, an old
            // client height of 400 puts the check boxes at y=440 and the main buttons at y=460.
            Size cSize = parentForm.ClientSize;

            
            // The terminal uses fixed coordinates that do not depend on the form size.
            rtfTerminal.Location = new System.Drawing.Point( 323, 257 );
            rtfTerminal.Name = "rtfTerminal";
            rtfTerminal.Size = new System.Drawing.Size(278, 112);
            rtfTerminal.TabIndex = 12;
            rtfTerminal.Text = "";            
            parentForm.Controls.Add(rtfTerminal);
            monitorExtensionsVisible = true;  // controls are visible
            // This cast needs parentForm to be a GalviZaGuiForm; any other Form type throws
            // InvalidCastException here, after the terminal has already been added.
            rtfTerminal.Click += new System.EventHandler(((GalviZaGuiForm)parentForm).rtfTerminal_Click);

            parentForm.Size = new System.Drawing.Size(parentForm.Size.Width, parentForm.Size.Height + gnrOffsetFromBottomBorderToTwoRows);
            // Called now that monitorExtensionsVisible is true; its result is thrown away, so its
            // only effect is the "{00000040} " tag when both B06 and B03 are set.
            ifMonitorConWants(CON_DEF_OFF_B06);

            // the buttons

            btnDemo = new Button();
            btnDemo.Location = new System.Drawing.Point(25, cSize.Height + 60);
            btnDemo.AutoSize = false;
            btnDemo.Text = "Demo";
            btnDemo.Size = new System.Drawing.Size(100, 30);
            // The Demo and Dump Node Parms handlers live on the form, while the other buttons use
            // handlers in this class.
            btnDemo.Click += ((GalviZaGuiForm)parentForm).btnDemo_Click;
            parentForm.Controls.Add(btnDemo);


            btnClear = new Button();
            btnClear.Location = new System.Drawing.Point(200, cSize.Height + 60);
            btnClear.AutoSize = false;
            btnClear.Text = "Clear All";
            btnClear.Size = new System.Drawing.Size(100, 30);
            btnClear.Click += btnClear_Click;
            parentForm.Controls.Add(btnClear);

            btnSetAll = new Button();
            btnSetAll.Location = new System.Drawing.Point(300, cSize.Height + 60);
            btnSetAll.AutoSize = false;
            btnSetAll.Text = "Set All";
            btnSetAll.Size = new System.Drawing.Size(100, 30);
            btnSetAll.Click += btnSetAll_Click;
            parentForm.Controls.Add(btnSetAll);


            btnHeaders = new Button();
            btnHeaders.Location = new System.Drawing.Point(400, cSize.Height + 60);
            btnHeaders.AutoSize = false;
            btnHeaders.Text = "Headers";
            btnHeaders.Size = new System.Drawing.Size(100, 30);
            btnHeaders.Click += btnHeaders_Click;
            parentForm.Controls.Add(btnHeaders);

            btnDumpNodeParms = new Button();
            btnDumpNodeParms.Location = new System.Drawing.Point(500, cSize.Height + 60);
            btnDumpNodeParms.AutoSize = false;
            btnDumpNodeParms.Text = "Dump Node Parms";
            btnDumpNodeParms.Size = new System.Drawing.Size(100, 30);
            btnDumpNodeParms.Click += ((GalviZaGuiForm)parentForm).btnDumpNodeParms_click;
            parentForm.Controls.Add(btnDumpNodeParms);

            tbSrcFilter = new TextBox();
            tbSrcFilter.Location = new System.Drawing.Point(190, cSize.Height + 10);
            tbSrcFilter.AutoSize = false;
            // "N0" prints the byte in decimal without decimals, so the default 0x55 shows as "85";
            // a byte never reaches 1000, so no group separator appears.
            tbSrcFilter.Text = GalviZaGuiMonitor.gMonitorFilterOnlyThisNode.ToString("N0");
            tbSrcFilter.Size = new System.Drawing.Size(30, 20);
            tbSrcFilter.TextChanged += tbSrcFilter_TextChanged;
            parentForm.Controls.Add(tbSrcFilter);

            cbSmoothing = new CheckBox();
            cbSmoothing.Location = new System.Drawing.Point(230, cSize.Height + 10);
            cbSmoothing.AutoSize = false;
            cbSmoothing.Text       = "Enable Smoothing";
            cbSmoothing.Size = new System.Drawing.Size(112, 20);
            // Smoothing starts checked, while the breakpoint and unlimited-lines boxes start
            // unchecked.
            cbSmoothing.Checked      = true;
            parentForm.Controls.Add(cbSmoothing);            

            cbEnableBreak = new CheckBox();
            cbEnableBreak.Location = new System.Drawing.Point(350, cSize.Height + 10);
            cbEnableBreak.AutoSize = false;
            cbEnableBreak.Text = "Enable BkPt";
            cbEnableBreak.Size = new System.Drawing.Size(100, 20);
            parentForm.Controls.Add(cbEnableBreak);


            cbUnlimitedTextBox      = new CheckBox();
            cbUnlimitedTextBox.Location = new System.Drawing.Point(450, cSize.Height + 10);
            cbUnlimitedTextBox.AutoSize   = false;
            cbUnlimitedTextBox.Text = "Do not limit lines in term box";
            cbUnlimitedTextBox.Size = new System.Drawing.Size(150, 20);
            parentForm.Controls.Add(cbUnlimitedTextBox);

            // this label shows what bit debug monitor is set to show on winform
            lblMonitorMask          = new Label();
            lblMonitorMask.Location = new System.Drawing.Point(22, cSize.Height + 12);
            lblMonitorMask.AutoSize = true;
            parentForm.Controls.Add(lblMonitorMask);

            // "X0" prints the mask in hex without padding, so the default reads "Monitor Print
            // Mask = 0x76CBFF7F".
            lblMonitorMask.Text = "Monitor Print Mask = 0x" + GalviZaGuiMonitor.gMonitorItemsRequestedSet.ToString("X0");


            // One row per node type index, 15 pixels apart starting at cSize.Height+100; each row
            // has three title/value label pairs at x 25/100, 125/250 and 275/400, and every value
            // starts as "*".
            for (i = 0; i <= galvizaConstants.LAST_LEGAL_NODE_TYPE; i++)
            {
                lblTotalPacketsTitleArr[i] = new Label();
                lblTotalPacketsTitleArr[i].Location = new System.Drawing.Point(25, cSize.Height + 100 + (i * 15) );
                lblTotalPacketsTitleArr[i].AutoSize = true;
                parentForm.Controls.Add(lblTotalPacketsTitleArr[i]);

                lblTotalPacketsTitleArr[i].Text = "Total Pkts[" + (i).ToString("N0") + "]= ";

                lblTotalPacketsArr[i] = new Label();
                lblTotalPacketsArr[i].Location = new System.Drawing.Point(100, cSize.Height + 100 + (i * 15) );
                lblTotalPacketsArr[i].AutoSize = true;
                parentForm.Controls.Add(lblTotalPacketsArr[i]);
                lblTotalPacketsArr[i].Text = "*";



                lblseqBreakBySrcTitleArr[i] = new Label();
                lblseqBreakBySrcTitleArr[i].Location = new System.Drawing.Point(125, cSize.Height + 100 + (i * 15));
                lblseqBreakBySrcTitleArr[i].AutoSize = true;
                parentForm.Controls.Add(lblseqBreakBySrcTitleArr[i]);
                lblseqBreakBySrcTitleArr[i].Text = "Seq Breaks[" + (i).ToString("N0") + "]= ";

                lblseqBreakBySrcArr[i] = new Label();
                lblseqBreakBySrcArr[i].Location = new System.Drawing.Point(250, cSize.Height + 100 + (i * 15));
                lblseqBreakBySrcArr[i].AutoSize = true;
                parentForm.Controls.Add(lblseqBreakBySrcArr[i]);
                lblseqBreakBySrcArr[i].Text = "*";




                lblmQdepthTitleArr[i] = new Label();
                lblmQdepthTitleArr[i].Location = new System.Drawing.Point(275, cSize.Height + 100 + (i * 15));
                lblmQdepthTitleArr[i].AutoSize = true;
                parentForm.Controls.Add(lblmQdepthTitleArr[i]);
                lblmQdepthTitleArr[i].Text = "mQ depth[" + (i).ToString("N0") + "]= ";

                lblmQdepthArr[i] = new Label();
                lblmQdepthArr[i].Location = new System.Drawing.Point(400, cSize.Height + 100 + (i * 15) );
                lblmQdepthArr[i].AutoSize = true;
                parentForm.Controls.Add(lblmQdepthArr[i]);
                lblmQdepthArr[i].Text = "*";


            }

            int spaceBetweenChkBoxes, totalChks;
            spaceBetweenChkBoxes = 1;  // pixels
            totalChks = 32;

            int xSpcDone = 0;
            int chksSeen = 0;

            // Each box is 15 pixels wide plus a 1-pixel gap, and chksSeen adds 10 more pixels at
            // the start of every group of four, so x = 16*(i+1) + 10*(i/4+1). That puts box 0 at
            // 26, box 3 at 74, box 4 at 100 and box 31 at 592.
            for (i = 0; i <= totalChks - 1; i++)
            {
                cbArrMonitor[i] = new CheckBox();
                cbArrMonitor[i].Size = new System.Drawing.Size(15, 15);
                if ((i % 4) == 0)
                {
                    chksSeen += 10;
                }
                Size chkSize = cbArrMonitor[i].Size;
                xSpcDone = (chkSize.Width + spaceBetweenChkBoxes) * (i + 1) + chksSeen ;
                cbArrMonitor[i].Location = new System.Drawing.Point(xSpcDone, cSize.Height + 40);
                parentForm.Controls.Add(cbArrMonitor[i]);
                // All boxes share cbArrDebug_click, which rebuilds the whole mask from all 32
                // boxes.
                cbArrMonitor[i].Click += new System.EventHandler(cbArrDebug_click);

            } // end loop along row 0
            // This has to run after the loop, because it writes Checked on every index from 0 to
            // 31.
            updateCbsFromMonitorPrintMask();


            // The three Skip buttons are stacked at x=550, 30 pixels apart, starting at
            // cSize.Height+100.
            btnSkip1Packet = new Button();
            btnSkip1Packet.Location = new System.Drawing.Point(550, cSize.Height + 100);
            btnSkip1Packet.AutoSize = false;
            btnSkip1Packet.Text = "Skip 1";
            btnSkip1Packet.Size = new System.Drawing.Size(50, 30);
            btnSkip1Packet.Click += new System.EventHandler(btnSkip1Packet_Click);
            parentForm.Controls.Add(btnSkip1Packet);

            btnSkip2Packet = new Button();
            btnSkip2Packet.Location = new System.Drawing.Point(550, cSize.Height + 130);
            btnSkip2Packet.AutoSize = false;
            btnSkip2Packet.Text = "Skip 2";
            btnSkip2Packet.Size = new System.Drawing.Size(50, 30);
            btnSkip2Packet.Click += new System.EventHandler(btnSkip2Packet_Click);
            parentForm.Controls.Add(btnSkip2Packet);

            btnSkip3Packet = new Button();
            btnSkip3Packet.Location = new System.Drawing.Point(550, cSize.Height + 160);
            btnSkip3Packet.AutoSize = false;
            btnSkip3Packet.Text = "Skip 3";
            btnSkip3Packet.Size = new System.Drawing.Size(50, 30);
            btnSkip3Packet.Click += new System.EventHandler(btnSkip3Packet_Click);
            parentForm.Controls.Add(btnSkip3Packet);


            // create monitor tooltips on all check boxes
            // tool tip from https://msdn.microsoft.com/en-us/library/system.windows.forms.tooltip(v=vs.110).aspx
            ToolTip MonitorTip = new ToolTip();
            // Long multi-line tips stay up for 32 seconds and appear after one second of hovering.
            MonitorTip.AutoPopDelay = 32000;
            MonitorTip.InitialDelay = 1000;
            MonitorTip.ReshowDelay = 500;
            MonitorTip.ShowAlways = true;

            // These are parallel arrays: item n has its bit in arrOfULongs[n] and its text in
            // arrOfStrings[n]. 65 of the 80 slots are filled below; the rest stay 0 and null, and
            // since 0 never equals a one-bit mask, they are never read.
            ulong[]  arrOfULongs     = new ulong[   80 ];
            string[] arrOfStrings    = new string[  80 ];

            // one line per category, looked up by the three letter prefix of each item
            string[] arrOfCategoryStrings = new string[] {
                "USB: Relating to establishing communication over the USB interface",
                "RWD: Raw Wireless Data: anything that passes over the air (usually before scaling to Engineering Units)",
                "NGB: Node-Group-Boxes: anything showing how nodeGroupBoxes are added and organized",
                "LST: Link Status related",
                "SNH: Should Never Happen: means something has happened that CANNOT happen by design, for example illegal header values even though CRC has passed",
                "POL: Polling for packets: usually reports the actual time something has taken to get to the processing code",
                "DIS: Discovering Added Nodes",
                "GRA: Graphing and Smoothing related items",
                "MON: affecting monitor printout system"
            };
            //
            i=0;arrOfULongs[i]     = CON_DEF_OFF_B06;  arrOfStrings[i++] = "NGB: report index when removing a nodeGroupBox (Matched addOrderIdx= n)" + Environment.NewLine;
            // i moves on after each item, and items that share a bit are joined into one tooltip
            // in the order they appear here.
            arrOfULongs[i] = CON_DEF_OFF_B06;  arrOfStrings[i++] = "NGB: report index when adding a nodeGroupBox (addNewNode()  nodeSrcNumberOfNodeToBeAdded= n)" + Environment.NewLine;
            arrOfULongs[i] = CON_DEF_OFF_B06;  arrOfStrings[i++] = "NGB: report add order when adding a nodeGroupBox (add order idx = n)" + Environment.NewLine;
            arrOfULongs[i] = CON_DEF_OFF_B06;  arrOfStrings[i++] = "NGB: report (zeroBasedNodeColumnNumber = n zeroBasedNodeRowNumber = n)" + Environment.NewLine;
            arrOfULongs[i] = CON_DEF_OFF_B06;  arrOfStrings[i++] = "NGB: report (computedLocation.X = n computedLocation.Y = n)" + Environment.NewLine;
            arrOfULongs[i] = CON_DEF_OFF_B06;  arrOfStrings[i++] = "NGB: report (computedLocation.X = n computedLocation.Y = n)" + Environment.NewLine;
            arrOfULongs[i] = CON_DEF_OFF_B04;  arrOfStrings[i++] = "SNH: report (in addNewNode(): child was not Button or Label so could not be copied!  )" + Environment.NewLine;
            arrOfULongs[i] = CON_DEF_OFF_B26;  arrOfStrings[i++] = "POL: report time elapsed between winform timer poll ticks (dTpoll=n)" + Environment.NewLine;
            arrOfULongs[i] = CON_DEF_OFF_B12;  arrOfStrings[i++] = "LST: report ({Extending error state time left=n})" + Environment.NewLine;
            arrOfULongs[i] = CON_DEF_OFF_B13;  arrOfStrings[i++] = "LST: LINK_FORCE_STARS because nowTimeForOverdueTest > linkOneShotEndsInSrcOrder[idxIsSrcByte] (uCn(LINK_FORCE_STARS) )" + Environment.NewLine;
            arrOfULongs[i] = CON_DEF_OFF_B12;  arrOfStrings[i++] = "LST: report packet is late because gt0meansOverdue > 0 ({XX Overdue by n} )" + Environment.NewLine;
            arrOfULongs[i] = CON_DEF_OFF_B13;  arrOfStrings[i++] = "LST: LINK_FORCE_LOST because gt0meansOverdue > galvizaConstants.reportStatusLostTime[idxIsSrcByte] (uCn(XX,LINK_FORCE_LOST))" + Environment.NewLine;
            arrOfULongs[i] = CON_DEF_OFF_B13;  arrOfStrings[i++] = "LST: LINK_FORCE_FAIR because gt0meansOverdue > galvizaConstants.reportStatusFairTime[idxIsSrcByte] (uCn(XX,LINK_FORCE_FAIR) )" + Environment.NewLine;
            arrOfULongs[i] = CON_DEF_OFF_B27;  arrOfStrings[i++] = "POL: report packet-removal-test delta time, all Src's (pfpdT= n)" + Environment.NewLine;
            arrOfULongs[i] = CON_DEF_OFF_B17;  arrOfStrings[i++] = "RWD: reports header bytes from within hubApi.sendHubGetDataAndManageReply()" + Environment.NewLine;
            arrOfULongs[i] = CON_DEF_OFF_B24;  arrOfStrings[i++] = "POL: report howManyPacketsRemovedThisPollTick EVEN IF 0 (nPpoll=n)" + Environment.NewLine;
            arrOfULongs[i] = CON_DEF_OFF_B25;  arrOfStrings[i++] = "POL: report howManyPacketsRemovedThisPollTick ONLY IF NON-ZERO (nPpollNZ=n)" + Environment.NewLine;
            arrOfULongs[i] = CON_DEF_OFF_B23;  arrOfStrings[i++] = "POL: report exiting tmrPollHub_Tick() (x)" + Environment.NewLine;
            arrOfULongs[i] = CON_DEF_OFF_B04;  arrOfStrings[i++] = "SNH: report (DISCARDING: Packet Not DATA_TYPE!  )" + Environment.NewLine;
            arrOfULongs[i] = CON_DEF_OFF_B04;  arrOfStrings[i++] = "SNH: report packet not a legal length for this node (DISCARDING: dataLength != n, was n)" + Environment.NewLine;
            arrOfULongs[i] = CON_DEF_OFF_B19;  arrOfStrings[i++] = "RWD: reports Src Node byte from Hdr (Src=n)" + Environment.NewLine;
            arrOfULongs[i] = CON_DEF_OFF_B18;  arrOfStrings[i++] = "RWD: report Sequence# of *every* packet ( Sq=n)" + Environment.NewLine;
            arrOfULongs[i] = CON_DEF_OFF_B16;  arrOfStrings[i++] = "RWD: newline after last RWD" + Environment.NewLine;
            arrOfULongs[i] = CON_DEF_OFF_B12;  arrOfStrings[i++] = "LST: reports new overdue time (will be overdue after n)" + Environment.NewLine;
            arrOfULongs[i] = CON_DEF_OFF_B12;  arrOfStrings[i++] = "LST: report this is the first pkt this Src seen (<first pkt Src XX>)" + Environment.NewLine;
            arrOfULongs[i] = CON_DEF_OFF_B12;  arrOfStrings[i++] = "LST: report delta time from last pkt this Src: <dtXX= N>" + Environment.NewLine;
            arrOfULongs[i] = CON_DEF_OFF_B12;  arrOfStrings[i++] = "LST: report ( Skipping Seq check for first packet from this Node;);" + Environment.NewLine;
            arrOfULongs[i] = CON_DEF_OFF_B04;  arrOfStrings[i++] = "SNH: report (DISCARDING: Src byte exceeds inventory! XX)" + Environment.NewLine;
            arrOfULongs[i] = CON_DEF_OFF_B07;  arrOfStrings[i++] = "DIS: report (DISCARDING: Add Node logic is BUSY.)" + Environment.NewLine;
            arrOfULongs[i] = CON_DEF_OFF_B07;  arrOfStrings[i++] = "DIS: report ( ADDING node (Discover enabled)!! )" + Environment.NewLine;
            arrOfULongs[i] = CON_DEF_OFF_B07;  arrOfStrings[i++] = "DIS: report (DISCARDING: No nodeGroupBoxes displayed, and not Discover,Src=XX)" + Environment.NewLine;
            arrOfULongs[i] = CON_DEF_OFF_B07;  arrOfStrings[i++] = "DIS: report (DISCARDING: Particular nodeGroupBox not displayed, skipping update of Src=XX)" + Environment.NewLine;
            arrOfULongs[i] = CON_DEF_OFF_B12;  arrOfStrings[i++] = "LST: report (raw RSSI=n.00)" + Environment.NewLine;
            arrOfULongs[i] = CON_DEF_OFF_B21;  arrOfStrings[i++] = "POL: report (DISCARDING: duplicate detected, Seq=XX)" + Environment.NewLine;
            arrOfULongs[i] = CON_DEF_OFF_B20;  arrOfStrings[i++] = "POL: report error code from Hub (tmrMakeSampleData_Tick(): NE 0! rslt=n)" + Environment.NewLine;
            arrOfULongs[i] = CON_DEF_OFF_B20;  arrOfStrings[i++] = "POL: moves cursor to end of monitor rtf box after error from hub" + Environment.NewLine;
            arrOfULongs[i] = CON_DEF_OFF_B08;  arrOfStrings[i++] = "GRA: causes jump to end of monitor rtf box after entrainData() call returns" + Environment.NewLine;
            arrOfULongs[i] = CON_DEF_OFF_B10;  arrOfStrings[i++] = "GRA: report measurand queue sample shortage ( mQ shortBy=n)" + Environment.NewLine;
            arrOfULongs[i] = CON_DEF_OFF_B09;  arrOfStrings[i++] = "GRA: report times, depths within deTrainDataOneNode() FILTERED to a single NodeSrcIdx" + Environment.NewLine;
            arrOfULongs[i] = CON_DEF_OFF_B09;  arrOfStrings[i++] = "GRA: report (timeSampleCount[src]= count)" + Environment.NewLine;
            arrOfULongs[i] = CON_DEF_OFF_B09;  arrOfStrings[i++] = "GRA: report a generated timeline assuming node crystal is perfect and sampling is uniform by multiplying the " + Environment.NewLine + "GRA: sample count by the expected time per sample for the node that is filtered in (sampleBasedTimelineThisNode= us)" + Environment.NewLine;
            arrOfULongs[i] = CON_DEF_OFF_B09;  arrOfStrings[i++] = "GRA: report PC timeline sampled at the start of the PC tick event (this will have jitter)" + Environment.NewLine;
            arrOfULongs[i] = CON_DEF_OFF_B09;  arrOfStrings[i++] = "GRA: report the difference between the Timelines [this may grow*]  ((pc-sample)= us)" + Environment.NewLine;
            arrOfULongs[i] = CON_DEF_OFF_B09;  arrOfStrings[i++] = "GRA: report measurand queue current depth" + Environment.NewLine;
            arrOfULongs[i] = CON_DEF_OFF_B09;  arrOfStrings[i++] = "GRA: report the number of samples computed to be removed if available" + Environment.NewLine;
            arrOfULongs[i] = CON_DEF_OFF_B12;  arrOfStrings[i++] = "LST: report batt scaled to voltage (b=n.nn)" + Environment.NewLine;
            arrOfULongs[i] = CON_DEF_OFF_B12;  arrOfStrings[i++] = "LST: report updateConnectionNodeN() starts, and RSSI value (<uCn=n>)" + Environment.NewLine;
            arrOfULongs[i] = CON_DEF_OFF_B13;  arrOfStrings[i++] = "LST: report Holding Off status update to be sure a fault is noticed (uCn HO, )" + Environment.NewLine;
            arrOfULongs[i] = CON_DEF_OFF_B13;  arrOfStrings[i++] = "LST: report updateConnectionNodeN() forcing tests ended WITHOUT a force ( no force so RSSI used )" + Environment.NewLine;
            arrOfULongs[i] = CON_DEF_OFF_B05;  arrOfStrings[i++] = "SNH: show a BIG RED BOX for Should Never Happen errors loud RED SNH errors" + Environment.NewLine
                + "this will only work reliably for multiple errors if they are" + Environment.NewLine
                + "separated in time long enough for the display to report the" + Environment.NewLine
                + "first error before the second one comes in" + Environment.NewLine;
            //
            arrOfULongs[i] = CON_DEF_OFF_B31;  arrOfStrings[i++] = "USB: report (2. flushHub() called )" + Environment.NewLine;
            arrOfULongs[i] = CON_DEF_OFF_B31;  arrOfStrings[i++] = "USB: causes hubApi code to dump its messages" + Environment.NewLine;
            arrOfULongs[i] = CON_DEF_OFF_B31;  arrOfStrings[i++] = "USB: report (hubApi.sendHubGetDataAndManageReply(refGalviZaGuiMonitor) rslt = n)" + Environment.NewLine;
            arrOfULongs[i] = CON_DEF_OFF_B31;  arrOfStrings[i++] = "USB: report (3. Zero data length means flushHub() DONE!)" + Environment.NewLine;

            arrOfULongs[i] = CON_DEF_OFF_B00;  arrOfStrings[i++] = "MON: always start in monitor mode showing monitor items on the winform" + Environment.NewLine;
            arrOfULongs[i] = CON_DEF_OFF_B06;  arrOfStrings[i++] = "NGB: report highest Y learned from looping through all controls" + Environment.NewLine;
            arrOfULongs[i] = CON_DEF_OFF_B01;  arrOfStrings[i++] = "MON: recall config from last session" + Environment.NewLine;
            arrOfULongs[i] = CON_DEF_OFF_B06;  arrOfStrings[i++] = "NGB: report times been called and dY from last call (GalviZaGuiForm_Resize() tbc=nnnn dY=nnnn )" + Environment.NewLine;
            arrOfULongs[i] = CON_DEF_OFF_B31;  arrOfStrings[i++] = "USB: report (1. hubApi.init(HubApi.INIT_ERR_AND_CONNECT) OK!)" + Environment.NewLine;
            arrOfULongs[i] = CON_DEF_OFF_B31;  arrOfStrings[i++] = "USB: report error strings if hub init fails (0. hubApi.init(HubApi.INIT_ERR_AND_CONNECT) Failed: err)" + Environment.NewLine;
            arrOfULongs[i] = CON_DEF_OFF_B31;  arrOfStrings[i++] = "USB: report (0. Turned off timer) after hub init fail" + Environment.NewLine;
            arrOfULongs[i] = CON_DEF_OFF_B03;  arrOfStrings[i++] = "MON: report what bit is causing the immediately following debug printout item" + Environment.NewLine + " " + Environment.NewLine;
            arrOfULongs[i] = CON_DEF_OFF_B02;  arrOfStrings[i++] = "MON: copy debug text to clipboard and launch Notepad (then do Paste manually)" + Environment.NewLine + "for convenience copy text to clipboard" + Environment.NewLine;
            arrOfULongs[i] = CON_DEF_OFF_B06;  arrOfStrings[i++] = "NGB: report that the we expected one resize above since we changed the height of the WinForm" + Environment.NewLine;
            arrOfULongs[i] = CON_DEF_OFF_B13;  arrOfStrings[i++] = "LST: report number to drop for discard testing (Forced packet discard for testing: n)" + Environment.NewLine;

            // Box i shows bit 31 - i: shifting the 64-bit top bit right by i+32 gives 0x80000000
            // for box 0 and 1 for box 31, the same order both click handlers use.
            for (i= 0; i<  32; i++)
            {
                {
                    string toolTipStrMulti = "";
                    ulong bitPosMask       = 0x8000000000000000ul >> ( i +  32 );
            
                    for (var j = 0; j < arrOfULongs.Length; j++)
                    {
                        if(arrOfULongs[j] == bitPosMask)
                        {
                            // output bit number to message we have
                            if ("" == toolTipStrMulti) 
                            {
                                // The first item found for a bit adds a "Bit NN: " title, with NN
                                // taken from Util.Util.ffs of the mask minus one, followed by the
                                // category text; later items for the same bit add only their own
                                // lines.
                                toolTipStrMulti = toolTipStrMulti + "Bit " + (Util.Util.ffs(arrOfULongs[j]) - 1).ToString("D2") + ": ";

                                // to shorten the tooltip, the category description is found by the
                                // prefix of the item text instead of repeating it on every line.
                                string commentStrM = "";
                                // Characters 1 to 3 of the item are taken, for example "GB:" from
                                // "NGB: ...". Contains finds them in "NGB: Node-...", and
                                // Substring(4) drops the four-character prefix; any category whose
                                // text held the same three characters would be appended as well.
                                commentStrM = commentStrM + arrOfStrings[j][1];
                                commentStrM = commentStrM + arrOfStrings[j][2];
                                commentStrM = commentStrM + arrOfStrings[j][3];
                                for(int k=0; k< arrOfCategoryStrings.Length; k++)
                                {
                                    if ( arrOfCategoryStrings[k].Contains(commentStrM)) 
                                    {  toolTipStrMulti += arrOfCategoryStrings[k].Substring( 4); }
                                }
                                toolTipStrMulti += Environment.NewLine;
                            }// one time only title for this bit position
                            toolTipStrMulti += arrOfStrings[j];

                        } // if this tooltip string applies to this cbArrMon
                    }// loop over all tooltips
                    // With the items as listed, bits 11, 14, 15, 22 and 28-30 have no entry, so
                    // their boxes get this tip and are disabled. A disabled box keeps the Checked
                    // value the mask gave it, so those bits stay set in the default mask.
                    if ("" == toolTipStrMulti) 
                    {
                        toolTipStrMulti = "UNUSED bit position";
                        GalviZaGuiMonitor.cbArrMonitor[i].Enabled = false;
                    } // this bit position has no tooltip, tell user it is not in use.

                    MonitorTip.SetToolTip( cbArrMonitor[i], toolTipStrMulti);
                }
            }// for 32  CBs 
        } //  public static void showMonitorCbs()

        /// <summary>
        /// Clears every bit, including those whose boxes are disabled; afterwards ifOptionWants and
        /// ifMonitorConWants return false for every bit, B00 and B01 included.
        /// </summary>
        private static void btnClear_Click(System.Object sender, System.EventArgs e)
        {
            gMonitorItemsRequestedSet = 0;
            // Setting Checked from code does not raise Click, so the mask label is refreshed here.
            updateCbsFromMonitorPrintMask();
            // From here on the label reads "Debug Print Mask", while showMonitorCbs wrote "Monitor
            // Print Mask"; the value format is the same.
            lblMonitorMask.Text = "Debug Print Mask = 0x" + gMonitorItemsRequestedSet.ToString("X0");
        }

        private static void btnSetAll_Click(System.Object sender, System.EventArgs e)
        {
            // Sets all 32 bits, the disabled unused ones included, so the label shows 0xFFFFFFFF.
            gMonitorItemsRequestedSet = 0xFFFFFFFF;
            updateCbsFromMonitorPrintMask();
            lblMonitorMask.Text = "Debug Print Mask = 0x" + gMonitorItemsRequestedSet.ToString("X0");
        }

        private static void btnHeaders_Click(System.Object sender, System.EventArgs e)
        {
            // As written, this has the same effect as Clear All: the mask becomes 0 and every box
            // is unchecked.
            gMonitorItemsRequestedSet = 0;
            updateCbsFromMonitorPrintMask();
            lblMonitorMask.Text = "Debug Print Mask = 0x" + gMonitorItemsRequestedSet.ToString("X0");
        }

        
        /// <summary>
        /// Rebuilds the whole mask from every box instead of toggling one bit, walking down from
        /// B31 so that box i sets bit 31 - i; for example, checking only boxes 0 and 31 gives
        /// 0x80000001. Disabled boxes still count with whatever state they were last given.
        /// </summary>
        private static void cbArrDebug_click(System.Object sender, System.EventArgs e)
        {
            uint bitMask = CON_DEF_OFF_B31;
            for (int i = 0; i <= 31; i++)
            {
                if (cbArrMonitor[i].Checked)
                {
                    gMonitorItemsRequestedSet |= bitMask;
                }
                else
                {
                    gMonitorItemsRequestedSet &= ~bitMask;
                }
                bitMask >>= 1; // down a column
            } // end loop along columns
            
            lblMonitorMask.Text = "Debug Print Mask = 0x" + gMonitorItemsRequestedSet.ToString("X0");
        }
        /* display x on cb if bit set in mask updateCbsFromMonitorPrintMask() */

        private static void updateCbsFromMonitorPrintMask()
        {
            // The inverse of cbArrDebug_click: it starts at B00 on box 31 and shifts left, so box
            // i again shows bit 31 - i.
            uint bitMask = CON_DEF_OFF_B00;
            for (int i = 31; i >= 0; i--)
            {
                if ((gMonitorItemsRequestedSet & bitMask) != 0)
                {
                    cbArrMonitor[i].Checked = true;
                }
                else
                    cbArrMonitor[i].Checked = false;
                bitMask <<= 1;             
            } // end loop along columns

        }

        private static void tbSrcFilter_TextChanged(System.Object sender, System.EventArgs e)
        {
            // TryParse reads decimal text and sets the filter to 0 on failure, so empty text,
            // "abc" or "300" all give 0, while "85" gives 85. It runs on every keystroke, so
            // partly typed values take effect at once.
            Byte.TryParse(tbSrcFilter.Text, out gMonitorFilterOnlyThisNode);
        }

        private static void btnSkip1Packet_Click(System.Object sender, System.EventArgs e)
        {
            // The end state is always a count of 1, so repeated presses do not queue up more
            // drops.
            if (1 != dropNPackets)
            {
                dropNPackets = 1;
            }
        }

        private static void btnSkip2Packet_Click(System.Object sender, System.EventArgs e)
        {
            // This replaces any pending count: pressing Skip 2 while one drop remains gives 2, not
            // 3.
            dropNPackets = 2;
        }

        private static void btnSkip3Packet_Click(System.Object sender, System.EventArgs e)
        {
            // Same rule as Skip 2, with a count of 3.
            dropNPackets = 3;
        }



    } // end static GalviZaGuiMonitor
} // end namespace
