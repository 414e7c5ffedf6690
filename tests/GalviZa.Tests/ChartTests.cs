/*
 * Drives the LightningChart-based chart classes directly on the UI thread through the Ui helper.
 * The pop-up test sets a form up for a node type and feeds sample arrays per channel. It then
 * checks the sample counter, the X scroll position, the deferred Y range, clearing, and the scroll
 * mode chosen per node. The bar chart test puts the RSSI bars on a plain form and checks that a
 * refused channel entry leaves the ten bars in place and the chart still repainting.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Arction.LightningChartUltimate;
using Arction.LightningChartUltimate.Axes;
using GalviZa.LightningChart;
using Xunit;

namespace GalviZa.Tests
{
    public class ChartTests
    {
        [Fact]
        public void PopUpChartCountsSamplesAndScrollsWithThem()
        {
            Ui.Do(() =>
            {
                LCProPopUpForm[] forms = new LCProPopUpForm[10];
                // adaptLCUtoNodeType gets the whole forms array by ref, with this form at index 0
                // for node 0; the ECG form below goes in at index 3, its node number.
                LCProPopUpForm form = forms[0] = new LCProPopUpForm();
                ViewXY view = Ui.ChartControl(form).ViewXY;
                Assert.Equal(0, form.adaptLCUtoNodeType(0, ref forms, "Accelerometer #1", "acc", "G", Color.White, -2, 2));
                form.clearLCBeforeUsing(-0.1, 1.1);
                form.SetSamplingFrequency3Y(100);

                form.addDataToChartJYAxisK(0, new double[50]);
                form.addDataToChartJYAxisK(1, new double[50]);
                form.updateLCScrolling(0);
                // At 100 samples per second, 50 samples on channel 0 put the scroll position at 50
                // / 100 = 0.5 s, and after 150 more it is 200 / 100 = 2.0. The counter reads 50,
                // not 100, after the two 50-sample adds, so the add to channel 1 does not raise
                // it.
                Assert.Equal(50, form.sampleCounter);
                Assert.Equal(0.5, view.XAxes[0].ScrollPosition, 6);
                form.addDataToChartJYAxisK(0, new double[150]);
                form.updateLCScrolling(0);
                Assert.Equal(200, form.sampleCounter);
                Assert.Equal(2.0, view.XAxes[0].ScrollPosition, 6);
                Assert.Equal(new[] { 200, 50, 0 }, view.SampleDataSeries.Select(s => s.Samples.Count));

                // A new Y range waits for the next scroll, and is applied once.
                form.changeYRange(0.6, 0.7, 0);
                // 2 is the maximum given to adaptLCUtoNodeType, still in force until the next
                // scroll.
                Assert.Equal(2, view.YAxes[0].Maximum);
                form.updateLCScrolling(0);
                Assert.Equal(new[] { 0.6, 0.7 }, new[] { view.YAxes[0].Minimum, view.YAxes[0].Maximum });

                form.clearLCBeforeUsing(0, 4);
                Assert.Equal(0, form.sampleCounter);
                Assert.All(view.SampleDataSeries, s => Assert.Empty(s.Samples));
                Assert.Equal(new[] { 0.0, 4 }, new[] { view.XAxes[0].Minimum, view.XAxes[0].Maximum });

                // The ECG (node 3) sweeps instead of scrolling.
                LCProPopUpForm ecg = forms[3] = new LCProPopUpForm();
                ecg.adaptLCUtoNodeType(3, ref forms, "ECG", "ECG", "V", Color.White, 0, 300);
                // Each form's own chart control is read, so node 3 gets sweeping while the node 0
                // form keeps scrolling.
                Assert.Equal(XAxisScrollMode.Sweeping, Ui.ChartControl(ecg).ViewXY.XAxes[0].ScrollMode);
                Assert.Equal(XAxisScrollMode.Scrolling, view.XAxes[0].ScrollMode);
                form.Dispose();
                ecg.Dispose();
            });
        }

        [Fact]
        public void BarChartKeepsItsBarsOnTooFewChannelsAndStillRepaints()
        {
            // Declared outside the lambdas so the later Ui.Get and Ui.Do calls reach the same form
            // and chart.
            Form form = null;
            LightningChartUltimate chart = null;
            Ui.Do(() =>
            {
                form = new Form { ClientSize = new Size(640, 420) };
                form.Show();
                RssiBarChartInWinForm.addToForm(form, true, 380);
                chart = Ui.ChartControl(form);
            });
            Assert.Equal(10, Ui.Get(() => RssiBarChartInWinForm.getBarCount()));
            Assert.Equal(918.715663, Ui.Get(() => chart.ViewXY.BarSeries[9].Values[0].Location), 6);

            bool? accepted = null;
            // Started rather than run with Ui.Do, so the test can dismiss the modal message box
            // the entry raises and then wait for its return value.
            Ui.Start(() => accepted = RssiBarChartInWinForm.updateRssiFormAfterTextEntry(form, 915985000, 917198628, 303407, 4, true));
            Assert.Contains("Not Enough Channels", Ui.CloseMessageBox());
            Ui.WaitFor(() => accepted.HasValue, "the entry to return after its message box");
            Ui.Do(() =>
            {
                Assert.False(accepted.Value);
                Assert.Equal(10, RssiBarChartInWinForm.getBarCount());

                // The Paint handler only fires if the refused entry has not left the chart holding
                // back repaints.
                bool painted = false;
                chart.Paint += (s, e) => painted = true;
                RssiBarChartInWinForm.cwupdateOneBar(3, 33, "-59 dB", false);
                chart.Refresh();
                Assert.True(painted, "the chart stayed in update mode");
                Assert.Equal(33, chart.ViewXY.BarSeries[3].Values[0].Value);
                Assert.Equal("-59 dB", chart.ViewXY.BarSeries[3].Values[0].Text);
                // With the last argument true, the label text comes out empty rather than the text
                // passed in.
                RssiBarChartInWinForm.cwupdateOneBar(4, 20, "-72 dB", true);
                Assert.Equal("", chart.ViewXY.BarSeries[4].Values[0].Text);
                form.Close();
            });
        }
    }
}
