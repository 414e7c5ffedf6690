/*
 * Hosts one LightningChart XY chart in a pop-up window that draws up to three sample-data traces
 * sharing one X axis in seconds and the first Y axis. The constructor builds the chart and its
 * three series. adaptLCUtoNodeType then places the window on the primary screen and sets titles,
 * colors and the Y range for a node type. While streaming, callers wrap addDataToChartJYAxisK and
 * updateLCScrolling in BeginLcUpdate/EndLcUpdate, and updateLCScrolling moves the X axis to the
 * newest sample of series 0. changeYRange only stores a pending Y range, which the next
 * updateLCScrolling applies once, and clearLCBeforeUsing resets series, counters and the X range
 * before reuse.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Arction.LightningChartUltimate;
using Arction.LightningChartUltimate.Axes;
using Arction.LightningChartUltimate.Titles;
using Arction.LightningChartUltimate.SeriesXY;
using System.Linq;
using System.Drawing;

namespace GalviZa.LightningChart
{
        public class LCProPopUpForm : Form
        {
          

            /// <summary>
            /// Sizes the per-series sample counter array and matches the three series created in
            /// the constructor, so 0 to 2 are the valid yAxisIdx values.
            /// </summary>
            public const int MAX_Y_AXES_PER_CHART = 3;
            public const int MAX_WINFORMS_WITH_CHARTS = 10;

            private System.ComponentModel.IContainer components = null;
            private LightningChartUltimate LCinWinForm;

            /// <summary>
            /// Running count of samples added to series 0 since the last clearLCBeforeUsing;
            /// samples added to series 1 and 2 do not advance it.
            /// </summary>
            public int sampleCounter;

            /// <summary>
            /// Pending Y range set by changeYRange; equal min and max mean nothing is pending, so
            /// updateLCScrolling leaves the Y axis alone.
            /// </summary>
            private double yRangeMins;
            private double yRangeMaxs;

           

        /// <summary>
        /// Static and shared by every form of this type: the row (0, 1 or 2) that the next window
        /// placed by adaptLCUtoNodeType takes, starting at 0.
        /// </summary>
        public static int howWinformsFallOriginally ;

            /// <summary>
            /// Disposes the designer container when called through Dispose(); the chart sits in
            /// Controls, so the base Form disposes it with its other child controls.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }

            /// <summary>
            /// Sets a 600x220 client area and loads the icon from the form's resources; the
            /// constructor sizes the chart from this client area, so this must run first.
            /// </summary>
            private void InitializeComponent()
            {
                ComponentResourceManager resources = new ComponentResourceManager(typeof(LCProPopUpForm));
                this.SuspendLayout();
                // 
                // LCProPopUpForm
                // 
                this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.ClientSize = new System.Drawing.Size(600, 220);
                this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
                this.Name = "LCProPopUpForm";
                this.Text = "LCProPopUpForm";
                this.ResumeLayout(false);
            }

        /// <summary>
        /// Builds the chart to fill the client area and anchors it on all four sides so it resizes
        /// with the form. It adds three series at indices 0, 1 and 2, and every other method
        /// reaches them by these indices.
        /// </summary>
        public LCProPopUpForm()
            {
                InitializeComponent();


                //------------- create main: LightningChartUltimate 

                LCinWinForm = new LightningChartUltimate(License.Key);
            
                // Suspend layouting to save resources during initialization
                this.SuspendLayout();

                // 
                // LCinWinForm
                LCinWinForm.ActiveView = ActiveView.ViewXY;
                LCinWinForm.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left)
                             | AnchorStyles.Right;
                
               
                LCinWinForm.ChartManager = null;
                LCinWinForm.MinimumSize = new System.Drawing.Size(120, 60);
                LCinWinForm.MouseInteraction = true;
                
               
                LCinWinForm.Name = "LCinWinForm";
                LCinWinForm.Size = new System.Drawing.Size(this.ClientRectangle.Width, this.ClientRectangle.Height);
               
                LCinWinForm.TabIndex = 0;
                // Chart errors are not thrown as exceptions to this form's callers.
                LCinWinForm.ThrowChartExceptions = false;
                LCinWinForm.ViewXY.DropOldSeriesData = true;


                //Create sample data series    //x axis are all the same axis, y axes are each assigned to a dataseries or a trace
                SampleDataSeries sampleData = new SampleDataSeries(LCinWinForm.ViewXY, LCinWinForm.ViewXY.XAxes[0], LCinWinForm.ViewXY.YAxes.First());
                sampleData.LineStyle.Color = DefaultColors.SeriesForBlackBackground[0];
                sampleData.LineStyle.Width = 2;
                LCinWinForm.ViewXY.SampleDataSeries.Add(sampleData);

                sampleData = new SampleDataSeries(LCinWinForm.ViewXY, LCinWinForm.ViewXY.XAxes[0], LCinWinForm.ViewXY.YAxes.First());
                sampleData.LineStyle.Color = DefaultColors.SeriesForBlackBackground[3]; //progress bar yellow
                sampleData.LineStyle.Width = 2;
                LCinWinForm.ViewXY.SampleDataSeries.Add(sampleData);

                sampleData = new SampleDataSeries(LCinWinForm.ViewXY, LCinWinForm.ViewXY.XAxes[0], LCinWinForm.ViewXY.YAxes.First());
                sampleData.LineStyle.Color = DefaultColors.SeriesForBlackBackground[2];
                sampleData.LineStyle.Width = 2;
                LCinWinForm.ViewXY.SampleDataSeries.Add(sampleData);


                // Add X axis title
                LCinWinForm.ViewXY.XAxes[0].Title.Text = "Seconds";
                
                // Hide the legend, just bc no vlaues were added and makes little difference
                LCinWinForm.ViewXY.LegendBox.Visible = false;

                // Resume layout
                this.ResumeLayout();
                // Added after ResumeLayout; the chart already has its size from the client
                // rectangle.
                this.Controls.Add(LCinWinForm);
            }



            public double yaxisLCMax = 5; //LC y axis max value, starts at 5
            public double yaxisLCMaxLastTime = 5;

            /// <summary>
            /// Per-series count of samples added since the last clear, indexed like
            /// SampleDataSeries; only entry 0 drives the X scroll position.
            /// </summary>
            private int[] LCSamplesCountEachYaxis = new int[MAX_Y_AXES_PER_CHART];

            /// <summary>
            /// Empties the three series, restarts their time stamps at 0, zeroes the counters and
            /// sets the X range to [xMin, xMax], all inside one BeginUpdate/EndUpdate so the chart
            /// repaints once.
            /// </summary>
            public void clearLCBeforeUsing(double xMin, double xMax)
            {
                
                sampleCounter = 0;

                LCinWinForm.BeginUpdate();

                LCinWinForm.ViewXY.SampleDataSeries[0].Clear();
                LCinWinForm.ViewXY.SampleDataSeries[1].Clear();
                LCinWinForm.ViewXY.SampleDataSeries[2].Clear();

                LCinWinForm.ViewXY.SampleDataSeries[0].FirstSampleTimeStamp = 0;
                LCinWinForm.ViewXY.SampleDataSeries[1].FirstSampleTimeStamp = 0;
                LCinWinForm.ViewXY.SampleDataSeries[2].FirstSampleTimeStamp = 0;

            

                LCSamplesCountEachYaxis[0] = 0;
                LCSamplesCountEachYaxis[1] = 0;
                LCSamplesCountEachYaxis[2] = 0;
                adaptXaxisToScrollMode(ref LCinWinForm, xMin, xMax);
                LCinWinForm.EndUpdate();
            }



            /// <summary>
            /// Only records the range and does not read chartIdx; it takes effect on the next
            /// updateLCScrolling call, and equal min and max mean no change.
            /// </summary>
            public void changeYRange(double yRangeMin, double yRangeMax, int chartIdx)
            {
                
                yRangeMins = yRangeMin;
                yRangeMaxs = yRangeMax;

              
            }
            /// <summary>
            /// Applies a pending Y range once, then scrolls the X axis to the time of the latest
            /// sample in series 0. For example, 2000 samples at 500 samples/s give a scroll
            /// position of 4 s. The sampling frequency must be set first, because a zero rate makes
            /// the division yield infinity or NaN. Returns true on every path, and chartIdx is not
            /// read.
            /// </summary>
            public bool updateLCScrolling(int chartIdx)
            {




                if (yRangeMins != yRangeMaxs)
                {


                    LCinWinForm.ViewXY.YAxes[0].SetRange(yRangeMins, yRangeMaxs);
                    // Making min equal max marks the range as used, so the test above fails until
                    // changeYRange is called again.
                    yRangeMins = yRangeMaxs;  // don't refresh until user resets it
                }

                double sampRate = LCinWinForm.ViewXY.SampleDataSeries[0].SamplingFrequency;
                LCinWinForm.ViewXY.XAxes[0].ScrollPosition = LCSamplesCountEachYaxis[0] / sampRate;

                return true;



            }
            /// <summary>
            /// Appends acc to series yAxisIdx and adds its length to that series' counter; only
            /// series 0 also advances sampleCounter. yAxisIdx must be 0 to 2 for both the series
            /// lookup and the counter index.
            /// </summary>
            public void addDataToChartJYAxisK(int yAxisIdx, double[] acc)
            {
                LCinWinForm.ViewXY.SampleDataSeries[yAxisIdx].AddSamples(acc, false);
                LCSamplesCountEachYaxis[yAxisIdx] = LCSamplesCountEachYaxis[yAxisIdx] + acc.Length;
                if (yAxisIdx == 0)
                {
                    sampleCounter = sampleCounter + (acc.Length);
                }


            }
            /// <summary>
            /// Pairs with EndLcUpdate; wrapping a batch of adds and the scroll update in this pair
            /// lets the chart redraw once per batch.
            /// </summary>
            public void BeginLcUpdate()
            {
                LCinWinForm.BeginUpdate();
            }
            /// <summary>
            /// Gives all three series the same rate, so the scroll position computed from series 0
            /// also fits series 1 and 2.
            /// </summary>
            public void SetSamplingFrequency3Y(double samps_per_sec)
            {


                LCinWinForm.ViewXY.SampleDataSeries[0].SamplingFrequency = samps_per_sec;
                LCinWinForm.ViewXY.SampleDataSeries[1].SamplingFrequency = samps_per_sec;
                LCinWinForm.ViewXY.SampleDataSeries[2].SamplingFrequency = samps_per_sec;

            }
            public void EndLcUpdate()
            {
                LCinWinForm.EndUpdate();
            }


            /// <summary>
            /// Sets the visible X range; the chart passed by ref is only read through here.
            /// </summary>
            private void adaptXaxisToScrollMode(ref LightningChartUltimate refToLC, double xMin, double xMax)
            {
                refToLC.ViewXY.XAxes[0].SetRange(xMin, xMax);



            }




            /// <summary>
            /// Places the window against the right edge of the primary screen's working area in one
            /// of three stacked rows. It then sets the chart title, Y axis title, units and range,
            /// margins and background color for the node type. When nodeSrcNumber is 3, the X axis
            /// sweeps instead of scrolling and the right mouse button does no zoom or pan. Each
            /// call subscribes one more FormClosing handler.
            /// </summary>
            public int adaptLCUtoNodeType(int nodeSrcNumber, ref LCProPopUpForm[] arrOfLCWinForms, string nodeTypeTitle, 
                string nodeTypeYaxisTitle, string nodeTypeYaxisUnits, Color nodeTypeColor, 
                double nodeTypeYaxisMin , double nodeTypeYaxisMax )
            { //for now we'create a new LC for every distinct node type that joins

                Rectangle resolution = Screen.PrimaryScreen.WorkingArea;


                int howTall = Size.Height; //poorly named bc relative to attached parent monitor may not be full height;
                int howWide = Size.Width; //poorly named bc relative to attached parent monitor maynnot be full left right height;


                // Right-aligns the window: its left edge is the working area's right edge minus
                // the form width.
                int x = resolution.Right - howWide;
                // Uses the shared row counter, then advances it. Rows cycle 0, 1, 2, 0; for
                // example, a 220 px tall window goes 0, 220, 440 below the working area's top.
                int y = resolution.Top + howTall * howWinformsFallOriginally++;

                howWinformsFallOriginally %= 3; //3 relates to how many windows open in this function alone
               
                // Manual start position makes Windows use Location instead of choosing a position
                // itself.
                StartPosition = FormStartPosition.Manual;
                Location = new Point(x, y);


                LCinWinForm.ViewXY.XAxes[0].ValueType = LCinWinForm.ViewXY.XAxes[0].ValueType;
                LCinWinForm.Title.Text = nodeTypeTitle;

                LCinWinForm.Title.Visible = LCinWinForm.Title.Visible;
                LCinWinForm.Title.Font = (System.Drawing.Font)LCinWinForm.Title.Font.Clone(); ;

                LCinWinForm.ViewXY.YAxes[0].Title.Text = nodeTypeYaxisTitle;
                LCinWinForm.ViewXY.YAxes[0].Title.Visible = LCinWinForm.ViewXY.YAxes[0].Title.Visible;

                LCinWinForm.ViewXY.YAxes[0].Units.Text = nodeTypeYaxisUnits;
                LCinWinForm.ViewXY.YAxes[0].Units.Visible = LCinWinForm.ViewXY.YAxes[0].Units.Visible;

                LCinWinForm.ViewXY.XAxes[0].Title.Text = LCinWinForm.ViewXY.XAxes[0].Title.Text;
                LCinWinForm.ViewXY.XAxes[0].Title.Visible = LCinWinForm.ViewXY.XAxes[0].Title.Visible;
                LCinWinForm.ViewXY.YAxes[0].SetRange(LCinWinForm.ViewXY.YAxes[0].Minimum, LCinWinForm.ViewXY.YAxes[0].Maximum);
                // The node type's min and max replace the current Y range.
                LCinWinForm.ViewXY.YAxes[0].SetRange(nodeTypeYaxisMin, nodeTypeYaxisMax);

                bool showPoints = false;
                LCinWinForm.ViewXY.SampleDataSeries[0].PointsVisible = showPoints;
                LCinWinForm.ViewXY.SampleDataSeries[1].PointsVisible = showPoints;
                LCinWinForm.ViewXY.SampleDataSeries[2].PointsVisible = showPoints;

                LCinWinForm.ViewXY.LegendBox.Visible = false;
                if (nodeSrcNumber == 3) { LCinWinForm.ViewXY.XAxes[0].ScrollMode = XAxisScrollMode.Sweeping; }
                if (nodeSrcNumber == 3) LCinWinForm.ViewXY.ZoomPanOptions.RightMouseButtonAction = MouseButtonAction.None;
                // Show time stamps in X axis values
                LCinWinForm.ViewXY.XAxes[0].LabelsTimeFormat = LCinWinForm.ViewXY.XAxes[0].LabelsTimeFormat;

                LCinWinForm.ViewXY.SampleDataSeries[0].LineStyle.Color = LCinWinForm.ViewXY.SampleDataSeries[0].LineStyle.Color;
                LCinWinForm.ViewXY.SampleDataSeries[1].LineStyle.Color = LCinWinForm.ViewXY.SampleDataSeries[1].LineStyle.Color;
                LCinWinForm.ViewXY.SampleDataSeries[2].LineStyle.Color = LCinWinForm.ViewXY.SampleDataSeries[2].LineStyle.Color;

                // Padding order is left, top, right, bottom: 60 px left for the Y labels and
                // title, 30 top, 20 right and 40 bottom.
                LCinWinForm.ViewXY.Margins = new System.Windows.Forms.Padding(60, 30, 20, 40);
                if (LCinWinForm.ViewXY.Margins.Left > 1000)
                {
                    nodeSrcNumber = 0;
                }

                if (LCinWinForm.ViewXY.Margins.Left > 1000)
                {
                    nodeSrcNumber = 0;
                }

                // Restarts each series' time base at 0, so the seconds axis counts from the first
                // sample added afterwards.
                LCinWinForm.ViewXY.SampleDataSeries[0].FirstSampleTimeStamp = 0;
                LCinWinForm.ViewXY.SampleDataSeries[1].FirstSampleTimeStamp = 0;
                LCinWinForm.ViewXY.SampleDataSeries[2].FirstSampleTimeStamp = 0;


                LCinWinForm.Background.Color = nodeTypeColor;


                FormClosing += new FormClosingEventHandler(LCProPopUpForm_FormClosing);
                return nodeSrcNumber;


            }
            private void LCProPopUpForm_FormClosing(object sender, FormClosingEventArgs e)
            {
            }
        }



    /// <summary>
    /// Holds the deployment key passed to each LightningChartUltimate constructor in these files.
    /// </summary>
    internal class License
    {

        /// <summary>
        /// LC Chart UI Deployment Key
        /// </summary>
        public static string Key = "YOUR-LIGHTNINGCHART-DEPLOYMENT-KEY";

    }
}
