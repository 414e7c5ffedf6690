using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GalviZa.CsmaDemo;
using Xunit;

namespace GalviZa.Tests
{
    public class MonitorTests
    {
        public MonitorTests() { App.Start(); }

        private static void RestoreMask(uint mask)
        {
            Ui.Do(() =>
            {
                GalviZaGuiMonitor.gMonitorItemsRequestedSet = mask;
                typeof(GalviZaGuiMonitor).GetMethod("updateCbsFromMonitorPrintMask", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            });
        }

        [Fact]
        public void MonitorShowsAndItsMaskFollowsTheCheckBoxesAndClearAll()
        {
            uint mask = GalviZaGuiMonitor.gMonitorItemsRequestedSet;
            try
            {
                Assert.Same(App.Form, Ui.Get(() => GalviZaGuiMonitor.rtfTerminal.Parent));
                Assert.Same(App.Form, Ui.Get(() => GalviZaGuiMonitor.btnDemo.Parent));
                Assert.Same(App.Form, Ui.Get(() => GalviZaGuiMonitor.cbArrMonitor[31].Parent));

                // Check box 28 is bit 3; a click toggles it and rebuilds the mask from the boxes.
                Ui.Do(() => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(GalviZaGuiMonitor.cbArrMonitor[28], new object[] { EventArgs.Empty }));
                Assert.Equal(mask ^ 0x8u, GalviZaGuiMonitor.gMonitorItemsRequestedSet);
                Assert.EndsWith("0x" + (mask ^ 0x8u).ToString("X"), Ui.Get(() => GalviZaGuiMonitor.lblMonitorMask.Text));

                Ui.Click(App.Form, "Clear All");
                Assert.Equal(0u, GalviZaGuiMonitor.gMonitorItemsRequestedSet);
                Assert.EndsWith("0x0", Ui.Get(() => GalviZaGuiMonitor.lblMonitorMask.Text));
                Assert.False(Ui.Get(() => GalviZaGuiMonitor.cbArrMonitor.Take(32).Any(c => c.Checked)));
            }
            finally
            {
                RestoreMask(mask);
            }
        }

        [Fact]
        public void SkipTwoDropsTheNextTwoDataPackets()
        {
            App.RemoveAllNodes();
            App.Connect(App.Frames(200, App.Stream(0, 30, k => App.Acc(16, 16, 16))));
            GroupBox box = App.WaitBox("Accelerometer #1");
            Ui.WaitFor(() => App.Text("txtOpState") == "Listening for Data", "the reconnect after adding the node");
            Ui.Do(() => Ui.Find<Button>(box, "Data Display").PerformClick());
            Form chart = App.Chart("Accelerometer #1");
            Ui.WaitFor(() => App.Text("txtOpState") == "Listening for Data", "polling after opening the chart");

            App.Connect(App.Frames(200, App.Stream(0, 10, k => App.Acc((sbyte)(8 * (k + 1)), 0, 0))));
            Ui.Click(App.Form, "Skip 2");
            Ui.WaitFor(() => GalviZaGuiMonitor.lblTotalPacketsArr[0].Text == "10", "ten packets", 30000);
            Ui.WaitFor(() => Ui.Samples(chart, 0).Count == 160, "the eight packets kept to be drawn");
            Assert.Equal(Enumerable.Range(3, 8).Select(k => k * 0.25), Ui.Samples(chart, 0).Distinct());
            Ui.Do(() => chart.Close());
        }

        [Fact]
        public void DumpNodeParmsWritesEachAddedNode()
        {
            App.RemoveAllNodes();
            App.Connect(App.Frames(0));
            Ui.Do(() => Ui.Call(App.Form, "addInventoryNode", (byte)0));
            Ui.Do(() => Ui.Call(App.Form, "addInventoryNode", (byte)3));
            Ui.Do(() => GalviZaGuiMonitor.rtfTerminal.Clear());
            Ui.Click(App.Form, "Dump Node Parms");
            string terminal = Ui.Get(() => GalviZaGuiMonitor.rtfTerminal.Text);
            Assert.Contains("Src 0: Accelerometer #1 traces=3 Y=-2..2 samples/s=100 packing=XXXX_XXXX_YYYY_YYYY_ZZZZ_ZZZZ_3x20 scaling=32 Ytitle=acc units=G", terminal);
            Assert.Contains("Src 3: ECG traces=1 Y=0..300 samples/s=500 packing=XXXX_XXXX_1x100 scaling=1 Ytitle=ECG units=V", terminal);
        }

        [Fact]
        public void PollTickKeepsTheTerminalsLast200LinesUnlessUnlimited()
        {
            App.Connect(App.Frames(0));
            string lines = string.Join("\n", Enumerable.Range(0, 250).Select(k => "line " + k));
            try
            {
                Ui.Do(() => GalviZaGuiMonitor.rtfTerminal.Text = lines);
                Ui.WaitFor(() => GalviZaGuiMonitor.rtfTerminal.Lines.Length <= 200, "the poll tick's trim");
                Assert.Equal(200, Ui.Get(() => GalviZaGuiMonitor.rtfTerminal.Lines.Length));
                Assert.Equal("line 50", Ui.Get(() => GalviZaGuiMonitor.rtfTerminal.Lines[0]));

                Ui.Do(() => { GalviZaGuiMonitor.cbUnlimitedTextBox.Checked = true; GalviZaGuiMonitor.rtfTerminal.Text = lines; });
                int ticks = Ui.Get(() => (int)Ui.Field(App.Form, "pollTicksTotalCount"));
                Ui.WaitFor(() => (int)Ui.Field(App.Form, "pollTicksTotalCount") > ticks + 3, "more poll ticks");
                Assert.Equal("line 0", Ui.Get(() => GalviZaGuiMonitor.rtfTerminal.Lines[0]));
                Assert.True(Ui.Get(() => GalviZaGuiMonitor.rtfTerminal.Lines.Length) >= 250);
            }
            finally
            {
                Ui.Do(() => { GalviZaGuiMonitor.cbUnlimitedTextBox.Checked = false; GalviZaGuiMonitor.rtfTerminal.Clear(); });
            }
        }

        [Fact]
        public void DemoAddsThreeNodesWithChartsThenStepsRssiAndBattery()
        {
            App.RemoveAllNodes();
            App.Connect(App.Frames(0));
            Ui.Start(() => GalviZaGuiMonitor.btnDemo.PerformClick());
            Ui.WaitFor(() => App.Boxes().Length == 3 && App.Chart("Accelerometer #3") != null, "three nodes with charts");
            Assert.Equal(new[] { "Accelerometer #1", "Accelerometer #2", "Accelerometer #3" }, App.Boxes().Select(b => b.Text).OrderBy(t => t));
            Assert.NotNull(App.Chart("Accelerometer #1"));
            Assert.NotNull(App.Chart("Accelerometer #2"));

            Ui.Do(() => GalviZaGuiMonitor.btnDemo.PerformClick());
            GroupBox first = App.Boxes().First(b => b.Text == "Accelerometer #1");
            Assert.Equal("Step", Ui.Get(() => GalviZaGuiMonitor.btnDemo.Text));
            Assert.Equal("-64 dBm", Ui.Get(() => first.Controls[6].Text));
            Assert.Equal((67 / 384.836).ToString("N2"), Ui.Get(() => first.Controls[3].Text));
            Ui.Do(() => { foreach (Form chart in Application.OpenForms.OfType<LightningChart.LCProPopUpForm>().ToArray()) chart.Close(); });
        }
    }
}
