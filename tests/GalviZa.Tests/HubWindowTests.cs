/*
 * Exercises the hub register window and the RSSI window opened from the main form, using the
 * shared App hub. Rows and Write read and drive the register list view, and one test points the
 * window at a register file that it writes itself. Each test puts back the registers it changes,
 * since later tests expect their usual values.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GalviZa.CsmaDemo;
using Xunit;

namespace GalviZa.Tests
{
    public class HubWindowTests
    {
        public HubWindowTests() { App.Start(); }

        /// <summary>
        /// Returns each row's subitem texts as a string array, read on the UI thread; column 2
        /// holds the register name and column 6 the hub value.
        /// </summary>
        private static string[][] Rows(Form form)
        {
            return Ui.Get(() => form.Controls.OfType<ListView>().First().Items.Cast<ListViewItem>()
                .Select(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()).ToArray());
        }

        /// <summary>
        /// Selects the row whose name is register, puts hex into the form's first text box and
        /// starts a Write click. After 300 ms it returns the text of any message box, or null if
        /// the write raised none.
        /// </summary>
        private static string Write(Form form, string register, string hex)
        {
            Ui.Do(() =>
            {
                ListView list = form.Controls.OfType<ListView>().First();
                list.Items.Cast<ListViewItem>().First(i => i.SubItems[2].Text == register).Selected = true;
                form.Controls.OfType<TextBox>().First().Text = hex;
            });
            Ui.Start(() => Ui.Find<Button>(form, "Write").PerformClick());
            System.Threading.Thread.Sleep(300);
            return Ui.MessageBoxOpen() ? Ui.CloseMessageBox() : null;
        }

        [Fact]
        public void RegistersWindowShowsTheFileWithHubValuesAndWritesARegister()
        {
            App.Connect(App.Frames(0));
            Ui.Click(App.Control("groupBox2"), "ZL70251 Registers");
            Form form = Ui.OpenForms().First(f => f is RegistersForm);
            try
            {
                Assert.Equal("HUB100 Registers", Ui.Get(() => form.Text));
                string[][] rows = Rows(form);
                Assert.Equal(new[] { "RF_CTL7", "SYNTH_CH_MDIV", "SYNTH_CH_ADIV", "VCO_CTL" }, rows.Select(r => r[2]));
                // Column 6 shows the hub's current value of register 96 as two hex digits; the
                // columns before it come from the register file.
                Assert.Equal(new[] { "96", "SYNTH", "SYNTH_CH_ADIV", "byte", "8", "00000101", App.Hub.registerRead(96).ToString("X2") }, rows[2].Take(7));

                Assert.Null(Write(form, "SYNTH_CH_ADIV", "0C"));
                // 0C hex is 12, and the row's value column is refreshed after the write.
                Assert.Equal(12, App.Hub.registerRead(96));
                Assert.Equal("0C", Rows(form)[2][6]);
            }
            finally
            {
                // 5 is the 00000101 default listed for this register.
                App.Hub.registerWrite(96, 5);
                Ui.Do(() => form.Close());
            }
        }

        [Fact]
        public void RegistersWindowRefusesReadOnlyRegistersAndTextThatIsNotAHexByte()
        {
            string dir = Path.Combine(App.Dir, "registers");
            Directory.CreateDirectory(dir);
            // '#' starts each record and '@' separates its fields; the second record gives
            // register 95 the default 10110100, which is 180.
            File.WriteAllText(Path.Combine(dir, "ZL70251Registers.txt"), "#7@STATUS@RX_STATE@bit@1@R@00000000@Receiver state#95@SYNTH@SYNTH_CH_MDIV@byte@8@R/W@10110100@M divider");
            string home = Environment.CurrentDirectory;
            Form form = null;
            try
            {
                // The window reads its register file from the current directory, so the test
                // points it at its own file and restores the old directory in finally.
                Environment.CurrentDirectory = dir;
                form = Ui.Get(() => { Form f = new RegistersForm(App.Hub); f.Show(); return f; });
                Assert.Equal(new[] { "bit", "byte" }, Rows(form).Select(r => r[3]));
                int before = App.Hub.registerRead(7);
                Assert.Contains("not writable", Write(form, "RX_STATE", "01"));
                Assert.Equal(before, App.Hub.registerRead(7));
                Assert.Contains("hex byte", Write(form, "SYNTH_CH_MDIV", "1G"));
                // 1G has a non-hex digit and 100 has three digits, so both are refused and
                // register 95 keeps 180.
                Assert.Contains("hex byte", Write(form, "SYNTH_CH_MDIV", "100"));
                Assert.Equal(180, App.Hub.registerRead(95));
            }
            finally
            {
                Environment.CurrentDirectory = home;
                Ui.Do(() => form?.Close());
            }
        }

        [Fact]
        public void RssiWindowSweepsTheChannelsWhilePollingWaits()
        {
            // The hub listens on channel 3022 (916.895 MHz), bar 3 of the default plan.
            App.Hub.registerWrite(96, 14);
            App.Hub.registerWrite(95, 174);
            try
            {
                App.Connect(App.Frames(0));
                Ui.Click(App.Control("groupBox2"), "RSSI");
                Form form = Ui.OpenForms().First(f => f is CsmaDemoRssiForm);
                Assert.Equal("RSSI", Ui.Get(() => App.Text("txtOpState")));
                // The poll timer stays off while the RSSI window is open.
                Assert.False(Ui.Get(() => ((Timer)Ui.Field(App.Form, "tmrPollHub")).Enabled));
                Arction.LightningChartUltimate.ViewXY view = Ui.Get(() => Ui.ChartControl(form).ViewXY);

                Ui.Click(form, "Scan");
                Ui.WaitFor(() => App.Hub.rssiResults.Take(10).All(r => r > 0), "a sweep");
                Ui.Click(form, "Stop");
                byte[] peaks = App.Hub.rssiResults.Take(10).ToArray();
                // The hub's listening channel shows as the highest reading, at index 3.
                Assert.Equal(3, Array.IndexOf(peaks, peaks.Max()));
                Assert.Equal(peaks.Select(p => (double)p), Ui.Get(() => view.BarSeries.Select(b => b.Values[0].Value).ToArray()));
                // Each bar's label is its raw reading less HubApi.RSSI_TO_DB, followed by " dB".
                Assert.Equal((peaks[3] - HubApi.RSSI_TO_DB) + " dB", Ui.Get(() => view.BarSeries[3].Values[0].Text));

                Ui.Do(() => form.Controls["txtChannels"].Text = "4");
                Ui.Start(() => Ui.Find<Button>(form, "Apply").PerformClick());
                Assert.Contains("Not Enough Channels", Ui.CloseMessageBox());
                Assert.Equal(10, Ui.Get(() => view.BarSeries.Count));

                Ui.Do(() => form.Close());
                Ui.WaitFor(() => App.Text("txtOpState") == "Listening for Data", "polling to restart");
                // Closing restarts polling, and the frequency box shows the frequency set on the
                // hub at the start.
                Assert.Equal("916.895", Ui.Get(() => App.Text("txtOperFreq")));
            }
            finally
            {
                App.Hub.registerWrite(96, 5);
                App.Hub.registerWrite(95, 180);
            }
        }
    }
}
