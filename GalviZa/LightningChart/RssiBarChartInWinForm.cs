/*
 * Shows one static RSSI bar chart docked at the top of a host form, with one bar per radio channel
 * placed at its frequency in MHz. addToForm creates the chart and fills it with a default channel
 * plan. updateRssiFormAfterTextEntry rebuilds the bars, their ticks and a hover annotation from a
 * start frequency, channel width and channel count. cwupdateOneBar changes one bar's value and
 * label, and the resize methods fit the chart height and bar widths to the form. All methods share
 * the single chart field, so addToForm must run before any other call.
 */
using System;
using System.Windows.Forms;
using Arction.LightningChartUltimate;
using Arction.LightningChartUltimate.Axes;

using System.Linq;
using System.Drawing;
using System.Globalization;

namespace GalviZa.LightningChart
{
    public static class RssiBarChartInWinForm
    {
        /// <summary>
        /// Outer channel edges in Hz: half a channel below the first center and half a channel
        /// above the stop frequency; they set the X range.
        /// </summary>
        static double lowerBound, upperBound;
        private static LightningChartUltimate m_chart;
        /// <summary>
        /// The chart docks to the top and spans the form width, while its height stops 20 px above
        /// the highest label position the caller passes.
        /// </summary>
        public static void addToForm(System.Windows.Forms.Form formToAddTo, bool showValues,int yLocOfHighestLabel)
        {
            m_chart = new LightningChartUltimate(License.Key);


            m_chart.BeginUpdate();
            m_chart.Parent = formToAddTo;
            m_chart.Name = "Bars chart";
            m_chart.Title.Text = "RSSI Sniff";
            // Dock the chart to the client area of the Form.
            m_chart.Dock = DockStyle.Top;

            resizeLcBarChartHeight(yLocOfHighestLabel - 20);

            // Set a custom axis interval.
            m_chart.ViewXY.YAxes[0].SetRange(0, 50);
            // Hide units label.
            m_chart.ViewXY.YAxes[0].Title.Text = "RSSI";
            m_chart.ViewXY.YAxes[0].Units.Text = "units";
            m_chart.ViewXY.YAxes[0].Units.Visible = false;
            
            // Format axis values.
            m_chart.ViewXY.XAxes[0].FormatAxisValue(0, "", "000.00");
            m_chart.ViewXY.BarViewOptions.Grouping = BarsGrouping.ByLocation;
            m_chart.ViewXY.LegendBox.Visible = false;
            m_chart.ViewXY.XAxes[0].AutoFormatLabels = false;
            m_chart.ViewXY.XAxes[0].LabelsTimeFormat = "";

            m_chart.ViewXY.XAxes[0].Title.Text = "Frequency (MHz)";
            m_chart.ViewXY.XAxes[0].Title.DistanceToAxis = 100;
            m_chart.ViewXY.XAxes[0].LabelsNumberFormat = "000.00 ";


            m_chart.EndUpdate();
            // Ten channels 303.407 kHz apart from 915.985 MHz, so the tenth center lands exactly
            // on the 918.715663 MHz stop frequency.
            updateRssiFormAfterTextEntry(formToAddTo, 915985000, 918715663, 303407, 10, showValues); // defaults

        }
        



        /// <summary>
        /// Takes frequencies in Hz, while the bars and the axis use MHz. With fewer than 5 channels
        /// it shows a message and returns false; by then the axis range has already changed, and
        /// the old bars stay. Otherwise it rebuilds every bar and returns true.
        /// </summary>
        public static bool updateRssiFormAfterTextEntry(System.Windows.Forms.Form formToAddTo, double startFreqD, double stopFreqD, double chanWidth, int nrChans, bool showValues)
        {

            m_chart.BeginUpdate();


            // With the defaults, lower = 915985000 − 151703.5 = 915833296.5 Hz and upper =
            // 918867366.5 Hz.
            lowerBound = (startFreqD - (chanWidth / 2));
            upperBound = (stopFreqD + (chanWidth / 2));

            AxisX axisX1 = m_chart.ViewXY.XAxes[0];
            axisX1.ValueType = AxisValueType.Time;

          
            // Rounds each bound to whole Hz before dividing down to MHz, e.g. about 915.833296 to
            // 918.867366 with the defaults.
            axisX1.SetRange(Convert.ToInt64(lowerBound) / (double)1000000, Convert.ToInt64(upperBound) / (double)1000000);
            axisX1.ScrollMode = XAxisScrollMode.None;
            axisX1.FormatAxisValue(0, "", "000.00");

            axisX1.CustomTicksEnabled = true;
            axisX1.AutoFormatLabels = true;
            axisX1.InvalidateCustomTicks();
            axisX1.LabelsTimeFormat = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;

            axisX1.LabelsAngle = 90;


          
            // The update is closed before this early return so the chart keeps repainting.
            if (nrChans < 5)
            {
                m_chart.EndUpdate();
                MessageBox.Show("Not Enough Channels: please change frequencies " + Environment.NewLine);
                return false;
            }
            int barCount = nrChans;
          
            m_chart.ViewXY.BarSeries.Clear();
            axisX1.CustomTicks.Clear();

            // Each channel gets its own BarSeries holding one value, so the bar index equals the
            // channel index used by cwupdateOneBar.
            for (int j = 0; j < barCount; j++)
            {

                BarSeriesValue[] newdatasource = new BarSeriesValue[1];

                // Starting heights follow sin² of j·π/25 scaled into 20 to 40; j = 0 gives 20 and
                // j = 12 gives about 39.9.
                double freq = j / 25.0 * Math.PI;
                double thetaShift = 0;
                double argg = Math.Sin(freq - thetaShift);
                newdatasource[0].Value = (argg*argg) * 20 + 20;
                newdatasource[0].Location = startFreqD / 1000000;
                // startFreqD advances one channel width per bar, so bar j sits at start + j ×
                // width.
                startFreqD = startFreqD + chanWidth;
                // One tick with no label is added for each bar; the ticks of earlier calls were
                // cleared with their bars.
                axisX1.CustomTicks.Add(new CustomAxisTick(axisX1, newdatasource[0].Location, ""));

                if (showValues)
                {
                    newdatasource[0].Text = newdatasource[0].Value.ToString("0");
                }
                else
                {
                    newdatasource[0].Text = "";
                }

                Arction.LightningChartUltimate.SeriesXY.BarSeries theSeries = new Arction.LightningChartUltimate.SeriesXY.BarSeries(m_chart.ViewXY, m_chart.ViewXY.XAxes[0], m_chart.ViewXY.YAxes[0]);
                theSeries.MouseOverOn += annotation_MouseOverOn;
                theSeries.MouseOverOff += annotation_MouseOverOff;
                theSeries.Title.Text = "Data " + (j + 1).ToString();

                int colorNum;
                colorNum = 1;
                theSeries.Fill.Color = DefaultColors.Series[colorNum];
                theSeries.Fill.GradientColor = ChartTools.CalcGradient(DefaultColors.Series[colorNum], theSeries.Fill.Color, 0);
                
                theSeries.LabelStyle.Angle = 90;
                theSeries.LabelStyle.VerticalAlign = BarsTitleVerticalAlign.BarCenter;
                theSeries.Values = newdatasource;
                theSeries.BarThickness=10;

                m_chart.ViewXY.BarSeries.Add(theSeries);

            }




            // add annotation to show the value of the currently focused bar           // 'focus' annotation          
            m_chart.ViewXY.Annotations.Clear();
            AxisX axisX2 = m_chart.ViewXY.XAxes[0];

            AxisY axisY2 = m_chart.ViewXY.YAxes[0];
            // Annotations was cleared first, so this becomes Annotations[0], the entry both hover
            // handlers rewrite.
            Arction.LightningChartUltimate.Annotations.AnnotationXY annotation = new Arction.LightningChartUltimate.Annotations.AnnotationXY(m_chart.ViewXY, axisX2, axisY2);

            annotation.Style = AnnotationStyle.Rectangle;
            annotation.Text = "Hover over a bar to see details";
            annotation.BorderVisible = false;
            annotation.Shadow.Visible = false;
            annotation.Fill.Color = m_chart.ViewXY.GraphBackground.Color;
            annotation.Fill.GradientColor = m_chart.ViewXY.GraphBackground.GradientColor;
            annotation.Fill.GradientDirection = m_chart.ViewXY.GraphBackground.GradientDirection;
            // The chained assignment also sets the graph background itself to a solid fill.
            annotation.Fill.GradientFill = m_chart.ViewXY.GraphBackground.GradientFill = GradientFill.Solid;
            annotation.TextStyle.Color = Color.White;

            // Anchored at the middle of the X range and at 45 on the Y axis, with no offset.
            annotation.LocationCoordinateSystem = CoordinateSystem.RelativeCoordinatesToTarget;
            annotation.TargetAxisValues.X = (float)((m_chart.ViewXY.XAxes[0].Maximum + m_chart.ViewXY.XAxes[0].Minimum) / 2.0);
            annotation.TargetAxisValues.Y = 45;



            annotation.LocationRelativeOffset.X = 0;
            annotation.LocationRelativeOffset.Y = 0;
            m_chart.ViewXY.Annotations.Add(annotation);
            // Bottom margin becomes four times the top margin, leaving room for the 90-degree
            // frequency labels and the axis title placed 100 px from the axis.
            m_chart.ViewXY.Margins = new System.Windows.Forms.Padding(m_chart.ViewXY.Margins.Left, m_chart.ViewXY.Margins.Top,m_chart.ViewXY.Margins.Right,m_chart.ViewXY.Margins.Top*4);

            resizeLcBarsProportion(formToAddTo.Size.Width - (m_chart.ViewXY.Margins.Left + m_chart.ViewXY.Margins.Right));
            m_chart.EndUpdate();

            return true;

        }




        /// <summary>
        /// Sets one bar's height and text; a barNum at or past the bar count is ignored.
        /// </summary>
        public static void cwupdateOneBar(int barNum, int barVal, string showOnBar, bool hideValues)
        {
            m_chart.BeginUpdate();
            if (barNum < m_chart.ViewXY.BarSeries.Count)
            {
                m_chart.ViewXY.BarSeries[barNum].Values[0].Value = barVal;
                if (hideValues)
                {
                    m_chart.ViewXY.BarSeries[barNum].Values[0].Text = "";
                }
                else
                {
                    m_chart.ViewXY.BarSeries[barNum].Values[0].Text = showOnBar;
                }
            }

            m_chart.EndUpdate();
        }

        public static int  getBarCount()
        {   
            return  m_chart.ViewXY.BarSeries.Count ;
            
        }
        
        /// <summary>
        /// Keeps the current width and changes only the height.
        /// </summary>
        public static void resizeLcBarChartHeight(int passedHeight)
        {
       
            m_chart.Size = new System.Drawing.Size(m_chart.Size.Width, m_chart.Size.Height);
            m_chart.Size = new System.Drawing.Size(m_chart.Size.Width, passedHeight);
        }
        /// <summary>
        /// Splits the width evenly after reserving 5 px per bar for gaps, with a floor of 1 px. For
        /// example, 700 px and 10 bars give (700 − 50) / 10 = 65 px. With no bars the integer
        /// division is by zero, so call this only after bars exist.
        /// </summary>
        public static void resizeLcBarsProportion(int passedWidth)
        {
            m_chart.BeginUpdate();


            int barCount=m_chart.ViewXY.BarSeries.Count;
            int gapHack = 5;
            int barWide=((passedWidth-(gapHack*barCount) )/barCount);

            if (barWide < 1)
            {
                barWide = 1;
            }

            for (int i = 0; i < barCount; i++)
            {
                
                m_chart.ViewXY.BarSeries[i].BarThickness = barWide;
            }

            m_chart.EndUpdate();
        }
        /// <summary>
        /// Hit-tests every bar at the mouse position and writes the frequency and value of any bar
        /// under the cursor into the annotation.
        /// </summary>
        private static void annotation_MouseOverOn(object sender, MouseEventArgs e)
        {
            m_chart.BeginUpdate();

            foreach (Arction.LightningChartUltimate.SeriesXY.BarSeries barSeries in m_chart.ViewXY.BarSeries)
            {
                if (barSeries.IsMouseOver(e.X, e.Y))
                {
                    m_chart.ViewXY.Annotations[0].Text = "Frequency (MHz): " + barSeries.Values[0].Location.ToString("000.000000  ");
                    // Letters in this custom format are kept as literal text, so a value of 35
                    // prints as RSSI: 35.
                    m_chart.ViewXY.Annotations[0].Text += barSeries.Values[0].Value.ToString("RSSI: 00");

                }
            }

            m_chart.EndUpdate();
        }
        /// <summary>
        /// Restores the default prompt; unlike MouseOverOn, this runs without a
        /// BeginUpdate/EndUpdate pair.
        /// </summary>
        private static void annotation_MouseOverOff(object sender, MouseEventArgs e)
        {
            // 'focus annotation'
            m_chart.ViewXY.Annotations[0].Text = "Hover over a bar to see details";
        }
        /// <summary>
        /// Sets the height from the label position, then recomputes bar widths from the form width
        /// minus the left and right margins, all in one update.
        /// </summary>
        public static void resizeLcHeightAndBars(int yLocOfHighestLabel, int winFormWidth)
        {
            m_chart.BeginUpdate();
            resizeLcBarChartHeight(yLocOfHighestLabel - 20);
            resizeLcBarsProportion(winFormWidth - (m_chart.ViewXY.Margins.Left + m_chart.ViewXY.Margins.Right));


            m_chart.EndUpdate();


        }





    }

}
