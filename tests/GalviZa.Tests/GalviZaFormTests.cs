/*
 * Runs the shared main form end to end through App, feeding it frame lists built with App.Frames
 * and App.Stream, and checks what the user sees. The tests cover hub search and discovery, node
 * boxes with their link and readouts, chart pop-ups and frame error reporting. They also cover the
 * frequency and calibration buttons, EEPROM save and load, saving nodes on close, node removal,
 * the inventory dialog and resizing. Discover and OpenChart give most tests a node box and a live
 * chart. Tests that drop the hub or write registers reconnect or restore them before they end, and
 * the last two tests call HubApi and the form's Queue directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using GalviZa.CsmaDemo;
using GalviZa.LightningChart;
using Xunit;

namespace GalviZa.Tests
{
    public class GalviZaFormTests
    {
        /// <summary>
        /// xUnit makes a new instance for every test, so App.Start runs before each one.
        /// </summary>
        public GalviZaFormTests() { App.Start(); }

        /// <summary>
        /// label is an index into the box's Controls collection; the tests read the link text at 1
        /// and other readouts at 3 and 6, so reordering the box's controls breaks them.
        /// </summary>
        private static string Status(GroupBox box, int label) { return Ui.Get(() => box.Controls[label].Text); }

        /// <summary>
        /// Removes every node, then connects a stream of frames from source src, by default each
        /// carrying App.Acc(16, -16, 32). It waits for the node box titled nodeName and then for
        /// polling to resume.
        /// </summary>
        private static GroupBox Discover(string nodeName, int src, int frames = 60, Func<int, byte[]> payload = null)
        {
            App.RemoveAllNodes();
            App.Connect(App.Frames(200, App.Stream(src, frames, payload ?? (k => App.Acc(16, -16, 32)))));
            GroupBox box = App.WaitBox(nodeName);
            Ui.WaitFor(() => App.Text("txtOpState") == "Listening for Data", "the reconnect after adding the node");
            return box;
        }

        /// <summary>
        /// Clicks the box's Data Display button and finds the pop-up by the box title. It then
        /// waits for polling, which opening the chart interrupts, to come back.
        /// </summary>
        private static LCProPopUpForm OpenChart(GroupBox box)
        {
            Ui.Do(() => Ui.Find<Button>(box, "Data Display").PerformClick());
            LCProPopUpForm chart = App.Chart(box.Text);
            Assert.NotNull(chart);
            Ui.WaitFor(() => App.Text("txtOpState") == "Listening for Data", "polling to restart after opening the chart");
            return chart;
        }

        [Fact]
        public void WithoutAHubItSearchesAndSaysSoOnce()
        {
            // With no frame source the form reports the missing hub once. The 4.5 s sleep leaves
            // time for further search attempts, and no second message box may appear.
            App.Connect(null);
            Assert.Contains("Failed to initialize interface to hub: No hub found", Ui.CloseMessageBox());
            Assert.StartsWith("Searching for Hub", Ui.Get(() => App.Text("txtOpState")));
            Assert.False(Ui.Get(() => App.Control("btnRssi").Enabled));
            Thread.Sleep(4500);
            Assert.False(Ui.MessageBoxOpen());
            Assert.StartsWith("Searching for Hub", Ui.Get(() => App.Text("txtOpState")));
            // Reconnects so later tests start with a hub.
            App.Connect(App.Frames(0));
        }

        [Fact]
        public void FindingTheHubEnablesItsToolsAndShowsItsFrequency()
        {
            App.Connect(App.Frames(0));
            Assert.True(Ui.Get(() => App.Control("btnRssi").Enabled && App.Control("btnHubRegisters").Enabled && App.Control("btnCalAll").Enabled));
            Assert.Equal("899.601", App.FirstFrequencyShown);
        }

        [Fact]
        public void ANewSourceAddsItsNodeBoxWithBatteryRssiAndLink()
        {
            GroupBox box = Discover("Accelerometer #1", 0);
            Ui.WaitFor(() => box.Controls[1].Text == "Good", "link Good");
            Assert.Equal((200 / 384.836).ToString("N2"), Status(box, 3));
            Assert.Equal("-54 dBm", Status(box, 6));
        }

        [Fact]
        public void DataDisplayFeedsTheThreeAxesToTheChart()
        {
            GroupBox box = Discover("Accelerometer #2", 1);
            LCProPopUpForm chart = OpenChart(box);
            Ui.WaitFor(() => Ui.Samples(chart, 0).Count >= 60, "samples in the chart");
            // With Discover's default payload App.Acc(16, -16, 32), channels 0, 1 and 2 show 0.5,
            // -0.5 and 1.0, each raw value divided by 32.
            Assert.All(Ui.Samples(chart, 0), v => Assert.Equal(0.5, v));
            Assert.All(Ui.Samples(chart, 1), v => Assert.Equal(-0.5, v));
            Assert.All(Ui.Samples(chart, 2), v => Assert.Equal(1.0, v));
            Arction.LightningChartUltimate.Axes.AxisY y = Ui.Get(() => Ui.ChartControl(chart).ViewXY.YAxes[0]);
            Assert.Equal("acc", y.Title.Text);
            Assert.Equal("G", y.Units.Text);
        }

        [Fact]
        public void PulseOxChartShowsSpO2AndHeartRateAndRecentres()
        {
            // The level moves from 0.7 to 0.8 after the chart is open; the Y axis follows it.
            GroupBox box = Discover("PulseOx", 4, 64, k => App.PulseOx(k < 48 ? 0.7f : 0.8f, 97, 72));
            LCProPopUpForm chart = OpenChart(box);
            Ui.WaitFor(() => chart.Controls["SpO2GroupBox"].Controls["spo2ValueLabel"].Text == "97", "the SpO2 readout");
            Assert.Equal("72", Ui.Get(() => chart.Controls["hrGroupBox"].Controls["hrValueLabel"].Text));
            // Only frames 48 to 63 carry 0.8, hence the 30 s wait. A minimum of 0.75 with a
            // maximum above 0.84 puts 0.8 inside the range.
            Ui.WaitFor(() => Ui.ChartControl(chart).ViewXY.YAxes[0].Maximum > 0.84, "the Y axis to centre on the samples", 30000);
            Assert.Equal(0.75, Ui.Get(() => Ui.ChartControl(chart).ViewXY.YAxes[0].Minimum), 4);

            // A second click keeps the one pair of readouts and the chart where it was.
            System.Drawing.Point chartAt = Ui.Get(() => Ui.ChartControl(chart).Location);
            OpenChart(box);
            Assert.Single(Ui.Get(() => chart.Controls.Find("SpO2GroupBox", false)));
            Assert.Equal(chartAt, Ui.Get(() => Ui.ChartControl(chart).Location));

            // With the chart closed, later PulseOx frames are still taken.
            Ui.Do(() => chart.Close());
            // Exactly 5 is waited for, so the per-source total must count only this connection's
            // frames.
            App.Connect(App.Frames(100, App.Stream(4, 5, k => App.PulseOx(0.8f, 97, 72), 100)));
            Ui.WaitFor(() => App.Hub.totalPacketsBySrc[4] == 5, "the PulseOx frames after the chart closed");
        }

        [Fact]
        public void WhenFramesStopTheLinkTurnsFairThenStars()
        {
            // Only 25 frames arrive and then none, so the link text moves from Good through Fair
            // to stars while nothing comes in.
            GroupBox box = Discover("Accelerometer #3", 2, 25);
            Ui.WaitFor(() => box.Controls[1].Text == "Good", "link Good");
            Ui.WaitFor(() => box.Controls[1].Text.StartsWith("Fair"), "link Fair");
            Ui.WaitFor(() => box.Controls[1].Text.StartsWith("****"), "link stars");
            Assert.StartsWith("****", Status(box, 3));
        }

        [Fact]
        public void BadFramesAreDroppedAndReportedDuplicatesSkippedGapsCounted()
        {
            Discover("Accelerometer #1", 0);
            byte[] good = App.Acc(1, 1, 1);
            // Eight frames: the source-5 one, the wrong type, the 30-byte payload and the 255
            // length field each trigger one rejection, and the second 14 repeats a sequence
            // number.
            App.Connect(App.Frames(100,
                App.Frame(0, 10, good),
                App.Frame(5, 10, good),
                App.Frame(0, 11, good, type: 5),
                App.Frame(0, 12, good.Take(30).ToArray()),
                App.Frame(0, 13, good, dlen: 255),
                App.Frame(0, 14, good),
                App.Frame(0, 14, good),
                App.Frame(0, 15, good)));
            // The first total label reaches 7: every source-0 frame, counting the malformed ones
            // and the repeated 14.
            Ui.WaitFor(() => GalviZaGuiMonitor.lblTotalPacketsArr[0].Text == "7", "the seven frames");
            string reported = Ui.Get(() => App.Text("lblLearningScheme"));
            Assert.Contains("snhError in Type field!  (5)", reported);
            Assert.Contains("Not Expected Value in Payload Length field!  (30)", reported);
            Assert.Contains("Greater than Max allowed in Payload Length field!  (255)", reported);
            // Source 5 is past the inventory and dropped. 10 then 14 is one break; the repeated 14
            // is skipped, so 15 follows in order.
            Assert.Equal(1, App.Hub.seqBreakBySrc[0]);
        }

        [Fact]
        public void ApplyFrequencySetsTheChannelDividersAndRefusesOutOfRange()
        {
            try
            {
                Ui.Do(() => App.Control("txtOperFreq").Text = "915.985");
                Ui.Click(App.Control("groupBox2"), "Apply");
                // The entered frequency is written to the hub as 11 in register 96 and 177 in
                // register 95, and the text box keeps the entered value.
                Assert.Equal(new[] { 11, 177 }, new[] { App.Hub.registerRead(96), App.Hub.registerRead(95) });
                Assert.Equal("915.985", Ui.Get(() => App.Text("txtOperFreq")));

                Ui.Do(() => App.Control("txtOperFreq").Text = "700");
                // Started without waiting so the modal out-of-range message can be closed;
                // register 96 then still holds 11 from the accepted entry.
                Ui.Start(() => Ui.Find<Button>(App.Control("groupBox2"), "Apply").PerformClick());
                Assert.Contains("Frequency out of range", Ui.CloseMessageBox());
                Assert.Equal(11, App.Hub.registerRead(96));
                Ui.WaitFor(() => ((System.Windows.Forms.Timer)Ui.Field(App.Form, "tmrPollHub")).Enabled, "polling to restart after the refused frequency");

                // Text that does not parse as a number gets the same out-of-range message as 700.
                Ui.Do(() => App.Control("txtOperFreq").Text = "abc");
                Ui.Start(() => Ui.Find<Button>(App.Control("groupBox2"), "Apply").PerformClick());
                Assert.Contains("Frequency out of range", Ui.CloseMessageBox());
                Ui.WaitFor(() => ((System.Windows.Forms.Timer)Ui.Field(App.Form, "tmrPollHub")).Enabled, "polling to restart after a frequency that is no number");
            }
            finally
            {
                // Puts back the register values other tests assume; 180 in register 95 is asserted
                // in HubWindowTests.
                App.Hub.registerWrite(96, 5);
                App.Hub.registerWrite(95, 180);
            }
        }

        [Fact]
        public void CalAllCalibratesAndReportsAFailure()
        {
            App.Connect(App.Frames(0));
            Ui.Click(App.Control("groupBox2"), "Cal All");
            // Gives a calibration time to fail and show a message box, which must not appear while
            // the hub works.
            Thread.Sleep(300);
            Assert.False(Ui.MessageBoxOpen());

            // The hub closes in the same UI turn as the click, so no poll tick reopens it between.
            Ui.Start(() =>
            {
                string err = "";
                App.Hub.close(ref err);
                Ui.Find<Button>(App.Control("groupBox2"), "Cal All").PerformClick();
            });
            Assert.Contains("Calibration All failed", Ui.CloseMessageBox());
            App.Connect(App.Frames(0));
        }

        /// <summary>Confirms the file dialog on the path, or cancels it for null.</summary>
        private static void FileDialog(string path)
        {
            // Assigned inside WaitFor's condition so the matched dialog is kept for the clicks and
            // for the final visibility wait.
            Form dialog = null;
            Ui.WaitFor(() => (dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm")) != null, "the file dialog");
            Ui.Do(() =>
            {
                // Only the editable DropDown combo box takes the file name. For null the box is
                // left empty and Cancel is pressed; otherwise Save or Open is pressed, whichever
                // the dialog shows.
                dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path ?? "";
                dialog.Controls.OfType<Button>().First(b => path == null ? b.Text == "Cancel" : b.Text == "Save" || b.Text == "Open").PerformClick();
            });
            // Returns only once the button has hidden the dialog, so the caller's next step runs
            // after the save or load was started.
            Ui.WaitFor(() => !dialog.Visible, "the file dialog to close");
        }

        [Fact]
        public void EepromRecordsAreSavedAndLoadedBack()
        {
            Ui.Click(App.Control("groupBox2"), "EEPROM");
            Form eeprom = Ui.OpenForms().First(f => f.Text == "EEPROM Utility");
            // ud finds a NumericUpDown anywhere in the EEPROM form by name. press starts a click
            // on a button in a named group box without waiting, so the dialog or message it opens
            // can be handled next.
            Func<string, NumericUpDown> ud = name => (NumericUpDown)eeprom.Controls.Find(name, true)[0];
            Action<string, string> press = (group, button) => Ui.Start(() => Ui.Find<Button>(eeprom.Controls.Find(group, true)[0], button).PerformClick());
            string nodeFile = Path.Combine(App.Dir, "node.eep"), hubFile = Path.Combine(App.Dir, "hub.eep");

            Ui.Do(() => { ud("udNodeEepromNetId").Value = 0x12; ud("udNodeEepromHubId").Value = 0x34; ud("udNodeId").Value = 0x56; });
            press("grpNodeEeprom", "Save");
            FileDialog(nodeFile);
            // Waits for the closing ':00000001FF' line so the file is read only once the whole
            // record is written.
            Ui.WaitFor(() => File.Exists(nodeFile) && File.ReadAllText(nodeFile).Contains(":00000001FF"), "the node record");
            Assert.Equal(new[] { ":08000000535545450112345629", ":00000001FF" }, File.ReadAllLines(nodeFile));

            Ui.Do(() => { ud("udHubEepromNetId").Value = 0xA1; ud("udHubEepromHubId").Value = 0xB2; });
            press("grpHubEeprom", "Save");
            FileDialog(hubFile);
            Ui.WaitFor(() => File.Exists(hubFile) && File.ReadAllText(hubFile).Contains(":00000001FF"), "the hub record");
            Assert.Equal(":0C00000053554545" + "01A1B200" + "01020304" + "64", File.ReadAllLines(hubFile)[0]);

            // Zeroing every ID first shows that the loads below, not leftover values, bring them
            // back.
            Ui.Do(() => { ud("udNodeEepromNetId").Value = 0; ud("udNodeEepromHubId").Value = 0; ud("udNodeId").Value = 0; ud("udHubEepromNetId").Value = 0; ud("udHubEepromHubId").Value = 0; });
            press("grpNodeEeprom", "Load");
            FileDialog(nodeFile);
            Ui.WaitFor(() => ud("udNodeId").Value == 0x56, "the node record to load");
            press("grpHubEeprom", "Load");
            FileDialog(hubFile);
            Ui.WaitFor(() => ud("udHubEepromHubId").Value == 0xB2, "the hub record to load");
            // The other three IDs come back too, not only the two that each wait watched.
            Assert.Equal(new decimal[] { 0x12, 0x34, 0xA1 }, Ui.Get(() => new[] { ud("udNodeEepromNetId").Value, ud("udNodeEepromHubId").Value, ud("udHubEepromNetId").Value }));

            // A cancelled save writes nothing, though the dialog keeps the last file name.
            string[] nodeRecord = File.ReadAllLines(nodeFile), hubRecord = File.ReadAllLines(hubFile);
            // New IDs, so a save that did go through would change the files compared below.
            Ui.Do(() => { ud("udNodeId").Value = 0x57; ud("udHubEepromHubId").Value = 0xB3; });
            press("grpNodeEeprom", "Save");
            FileDialog(null);
            press("grpHubEeprom", "Save");
            FileDialog(null);
            Assert.Equal(nodeRecord, File.ReadAllLines(nodeFile));
            Assert.Equal(hubRecord, File.ReadAllLines(hubFile));

            // An empty or malformed file is refused with a message and the IDs stay.
            string emptyFile = Path.Combine(App.Dir, "empty.eep"), badFile = Path.Combine(App.Dir, "bad.eep");
            File.WriteAllText(emptyFile, "");
            // ZZ makes the line fail to parse as hex digits.
            File.WriteAllText(badFile, ":0C0000005355454501ZZB2000102030464");
            press("grpNodeEeprom", "Load");
            FileDialog(emptyFile);
            Assert.Contains("holds no node EEPROM record", Ui.CloseMessageBox());
            press("grpHubEeprom", "Load");
            FileDialog(badFile);
            Assert.Contains("holds no hub EEPROM record", Ui.CloseMessageBox());
            // 0x57 and 0xB3 were set before the cancelled saves, so the refused loads left them
            // alone.
            Assert.Equal(new decimal[] { 0x57, 0xB3 }, Ui.Get(() => new[] { ud("udNodeId").Value, ud("udHubEepromHubId").Value }));
            Ui.Do(() => eeprom.Close());
        }
        [Fact]
        public void ClosingSavesTheNodesAndTheNextStartRestoresThem()
        {
            GroupBox box = Discover("Accelerometer #2", 1);
            OpenChart(box);
            // The private closing handler is called with a user close, so the node list is saved
            // while the shared main form stays open.
            Ui.Do(() => Ui.Call(App.Form, "GalviZaGuiForm_FormClosing", App.Form, new FormClosingEventArgs(CloseReason.UserClosing, false)));
            Type settingsType = typeof(GalviZaGuiForm).Assembly.GetType("GalviZa.CsmaDemoGui.Properties.Settings");
            System.Configuration.ApplicationSettingsBase settings = (System.Configuration.ApplicationSettingsBase)settingsType.GetProperty("Default").GetValue(null);
            // Reload rereads the saved settings, so the check sees what was persisted rather than
            // only the in-memory value.
            settings.Reload();
            // Ten four-character groups, the first differing from the nine identical ones after
            // it.
            Assert.Equal("0101" + string.Concat(Enumerable.Repeat("0099", 9)), settings["PersistNodesAdded"]);

            // The next start, a second main form, restores the node box and reopens its chart.
            Form next = null;
            try
            {
                LCProPopUpForm saved = App.Chart(box.Text);
                // The saved chart is closed first so that the App.Chart check below looks for a
                // chart opened by the new form.
                Ui.Do(() => saved.Close());
                next = Ui.Get(() => { Form f = new GalviZaGuiForm(); f.Show(); return f; });
                // Node boxes are the group boxes with an empty Name inside panel1, and the
                // restored form must have exactly this one.
                Assert.Equal(new[] { "Accelerometer #2" }, Ui.Get(() => next.Controls.Find("panel1", true)[0].Controls.OfType<GroupBox>().Where(g => g.Name == "").Select(g => g.Text).ToArray()));
                Assert.NotNull(App.Chart("Accelerometer #2"));
            }
            finally
            {
                // Closes the second form and its chart even when an assertion fails, so only the
                // shared main form is left.
                Ui.Do(() => { next?.Close(); App.Chart("Accelerometer #2")?.Close(); });
            }
        }

        [Fact]
        public void ANodeBoxIsRemovedOnlyWhilePollingIsPaused()
        {
            GroupBox box = Discover("ECG", 3, 40, k => Enumerable.Repeat((byte)100, 100).Concat(new byte[] { 190, 26 }).ToArray());
            // Sends a click at the box's corner while polling runs; the form refuses with a
            // message and keeps the box.
            Ui.Start(() => App.Form.nodeGroupBox_MouseUp(box, App.CornerClick(box)));
            Assert.Contains("Please De-activate Hub before removing nodes", Ui.CloseMessageBox());
            Assert.False(Ui.Get(() => box.IsDisposed));

            // After RemoveAllNodes the box is disposed and source 3's entry in
            // nodeSrcToAddOrderArray is -1.
            App.RemoveAllNodes();
            Assert.True(Ui.Get(() => box.IsDisposed));
            Assert.Equal(-1, GalviZaInventory.nodeSrcToAddOrderArray[3]);
            App.Connect(App.Frames(0));
        }

        [Fact]
        public void InventoryOffersOnlyNodeTypesNotYetAdded()
        {
            Discover("Accelerometer #1", 0);
            // Every slot holding source 0, as in the all-zero map, still takes its item out once.
            int[] addOrder = (int[])GalviZaInventory.addOrderToNodeSrcArray.Clone();
            Array.Clear(GalviZaInventory.addOrderToNodeSrcArray, 0, addOrder.Length);
            Ui.Start(() => Ui.Call(App.Form, "addInventoryNode", GalviZaInventory.ADD_MANUALLY_FROM_LIST));
            Form inventory = null;
            Ui.WaitFor(() => (inventory = Application.OpenForms.OfType<GalviZaInventory>().FirstOrDefault(f => f.Visible)) != null, "the inventory dialog");
            ListBox list = Ui.Get(() => inventory.Controls.OfType<ListBox>().First());
            Assert.Equal(new[] { "Accelerometer #2", "Accelerometer #3", "ECG", "PulseOx" }, Ui.Get(() => list.Items.Cast<string>().ToArray()));
            // Index 2 is ECG in the list asserted just above.
            Ui.Do(() => { addOrder.CopyTo(GalviZaInventory.addOrderToNodeSrcArray, 0); list.SelectedIndex = 2; Ui.Find<Button>(inventory, "Add Sensor").PerformClick(); });
            App.WaitBox("ECG");

            // Each automatic add takes the top remaining item, so the boxes appear in the list's
            // order.
            foreach (string name in new[] { "Accelerometer #2", "Accelerometer #3", "PulseOx" })
            {
                Ui.Start(() => Ui.Call(App.Form, "addInventoryNode", GalviZaInventory.ADD_AUTOMATICALLY_FROM_TOP_OF_LIST));
                App.WaitBox(name);
            }
            Ui.Start(() => Ui.Call(App.Form, "addInventoryNode", GalviZaInventory.ADD_MANUALLY_FROM_LIST));
            Assert.Contains("No more items left to add.", Ui.CloseMessageBox());
            Ui.WaitFor(() => !Application.OpenForms.OfType<GalviZaInventory>().Any(f => f.Visible), "the empty inventory to close");
            // Five boxes: the four added here plus Accelerometer #1 from Discover.
            Assert.Equal(5, App.Boxes().Length);
            // The empty list is painted with no item (index -1).
            Ui.Do(() =>
            {
                using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(100, 20))
                using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmap))
                {
                    // Drawing with index -1 must not throw.
                    Ui.Call(inventory, "listBoxNodesAvailable_DrawItem", list, new DrawItemEventArgs(g, list.Font, new System.Drawing.Rectangle(0, 0, 100, 20), -1, DrawItemState.None));
                }
            });
        }

        [Fact]
        public void ResizingKeepsTheNodePanelAsWideAsTheWindow()
        {
            Ui.Do(() => App.Form.Width += 200);
            Control nodes = Ui.Get(() => App.Control("gpAllNodes"));
            // The panel's width equals the client width less its left offset on both sides; the
            // width is changed back for later tests.
            Assert.Equal(Ui.Get(() => App.Form.ClientSize.Width - 2 * nodes.Left), Ui.Get(() => nodes.Width));
            Ui.Do(() => App.Form.Width -= 200);
        }

        [Fact]
        public void FrameChecksumIsCrc16CcittAndLeavesTheFrameAsItWas()
        {
            HubApi hub = new HubApi();
            hub.Crc16Ccitt(HubApi.InitialCrcValue.NonZero1);
            byte[] frame = System.Text.Encoding.ASCII.GetBytes("123456789");
            // 0x29B1 is the standard CRC-16/CCITT check value for the nine ASCII digits 123456789
            // with the register started at 0xFFFF.
            Assert.Equal(0x29B1, hub.ComputeChecksum(ref frame, frame.Length));
            // ComputeChecksum takes the frame by ref, so the test also checks that its bytes are
            // unchanged.
            Assert.Equal("123456789", System.Text.Encoding.ASCII.GetString(frame));
        }

        [Fact]
        public void SampleQueueIsFirstInFirstOut()
        {
            GalviZaGuiForm.Queue<double> queue = new GalviZaGuiForm.Queue<double>();
            queue.Enqueue(1);
            queue.Enqueue(2);
            queue.Enqueue(3);
            // Adds and removals interleave here, so the test checks that order holds across them,
            // not only for a single fill.
            Assert.Equal(1, queue.Dequeue());
            queue.Enqueue(4);
            Assert.Equal(new double[] { 2, 3, 4 }, queue.ToArray());
            Assert.Equal(2, queue.Dequeue());
            Assert.Equal(3, queue.Dequeue());
            Assert.Equal(4, queue.Dequeue());
            // Dequeue on an empty queue throws InvalidOperationException, and the queue stays
            // usable afterwards.
            Assert.Throws<InvalidOperationException>(() => queue.Dequeue());
            queue.Enqueue(5);
            Assert.Equal(new double[] { 5 }, queue.ToArray());
        }
    }
}
