/*
 * ProcessTrace turns one incoming trace string into screen updates: DataParser fills the shared
 * FlowPulse fields, the velocities are scaled into the chosen display units, the trace and
 * recorder graphs are redrawn, and the readouts, bars and bulb are refreshed before the background
 * speedometer worker is started. FlowPulse.MicroFlowType == 2 selects a two-direction mode
 * throughout the file, with extra curves, an absolute-flow readout and a scoring overlay; other
 * values use a single down-track layout. Replayer.ReplayerStatus == 0 gates the parts that would
 * otherwise overwrite replayed data. BuildMessage and BuildMessageKDA fill caller-supplied request
 * buffers for the serial port. ProcessMicroFlowType rebuilds labels, visibility and the
 * application-type list to match the current mode and access level.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using FlowPulsePC.Properties;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.PowerPacks;
using ZedGraph;
using System.Resources;



namespace FlowPulsePC
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Reads all of its inputs and writes all of its results through shared static state
        /// (FlowPulse, Replayer, Recorder) and form controls, so the order of the steps below
        /// matters: unit conversion must finish before the readouts are formatted, and DelIndex2
        /// must be mirrored before it is used as a trace index.
        /// </summary>
        private void ProcessTrace(string TraceString)
        {
            int i;
            int DataLength = 0;
            int BoardType = 0;
            int MinGain = 0;
            int MaxGain = 0;
            int TraceMode = 0;
            int TraceLength = 0;
            int AreaCount = 0;
            bool flag = false;
            bool Area_Threshold = false;
            float temp;
            float temp2;
            float temp3 = 0;
            float temp4 = 0;
            int temp5 = 0;
            int temp6 = 0;

            try
            {
                // DataParser hands back every parsed field by ref straight into FlowPulse, so a
                // successful call replaces the previous packet's values in place. TraceLength
                // stays local and decides further down whether the graph is redrawn.
                DataParser(ref TraceString, ref FlowPulse.DelIndex, ref FlowPulse.AvgDopBand, ref FlowPulse.myFlow, ref FlowPulse.SigStrength, ref FlowPulse.Confidence, ref FlowPulse.mAOutput, ref FlowPulse.AlarmStatus, ref FlowPulse.TraceNum,
               ref FlowPulse.PipeID, ref DataLength, ref BoardType, ref MinGain, ref MaxGain, ref TraceLength, ref FlowPulse.SiteID, ref FlowPulse.Date, ref FlowPulse.Time, ref FlowPulse.TransRead, ref FlowPulse.DelIndex2, ref FlowPulse.myFlow2, ref FlowPulse.tiltangle, ref FlowPulse.myFlow_r, ref FlowPulse.DelIndex_r, ref FlowPulse.rainflag, ref FlowPulse.abs_flow);
            }
            catch (Exception)
            {
                // On a parse failure every trace bin is set to -110 so the plot shows a flat line
                // instead of stale data. For example, the dual-mode curve plots -40 - (-110) = 70,
                // and the down-track curve plots 100 + (-110) + 20 = 10. Fields not reset in this
                // block keep whatever value they already held.
                for (i = 0; i < FlowPulse.TraceNum.Length; i++)
                {
                    FlowPulse.TraceNum[i] = -110;

                }

                FlowPulse.DelIndex = 0;
                FlowPulse.AvgDopBand = 0;
                FlowPulse.DelIndex2 = 0;
                FlowPulse.DelIndex_r = 0;
            }
            // Uses the PC clock at processing time, not the Date and Time fields that came from
            // the device.
            timestamp.Text = "Timestamp: " + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");
            FlowPulse.FlowVel = FlowPulse.myFlow;

            if (FlowPulse.MicroFlowType == 2)
         {
                FlowPulse.FlowVel2 = FlowPulse.myFlow2;
                FlowPulse.FlowVel_r = FlowPulse.myFlow_r;
                FlowPulse.FlowVel_abs = FlowPulse.abs_flow;
                // MicroFlowTypeSet works as a one-shot latch. Once it is 1, these curve and axis
                // settings are not applied again by this method until something sets it back to 0.
                if (FlowPulse.MicroFlowTypeSet == 0)
                {
                    FlowPulse.MyLine8.IsVisible = true;
                    FlowPulse.MyLine10.IsVisible = false;
                    FlowPulse.MyLine11.IsVisible = false;
 
                    FlowPulse.MyGraph.YAxis.Scale.IsReverse = false;
                    // Makes the recorder axis symmetric about zero, so negative two-direction
                    // values stay on screen.
                    FlowPulse.MyRecGraph.YAxis.Scale.Min = -FlowPulse.MyRecGraph.YAxis.Scale.Max;
                    FlowPulse.MicroFlowTypeSet = 1;
                }
              }
            else
            {
                if (FlowPulse.MicroFlowTypeSet == 0)
                {
                    FlowPulse.MyLine8.IsVisible = false;
                    FlowPulse.MyLine10.IsVisible = false;
                    FlowPulse.MyLine11.IsVisible = false;
      
           
                    FlowPulse.MyGraph.YAxis.Scale.IsReverse = true;
                    FlowPulse.MyRecGraph.YAxis.Scale.Min = 0;
                    FlowPulse.MicroFlowTypeSet = 1;
                }
            }

            // Distance scaling runs first and time scaling second, so the two factors multiply.
            // For example, a velocity of 0.5 with VelDistUnit 1 and VelTimeUnit 1 becomes 0.5 *
            // 1000 * 60 = 30000.
            switch (FlowPulse.VelDistUnit)
            {
                case 0:
                    FlowPulse.FlowRate = FlowPulse.FlowVel;
                    if (FlowPulse.MicroFlowType == 2)
                    {
                        FlowPulse.FlowRate2 = FlowPulse.FlowVel2;
                        FlowPulse.FlowRate_r = FlowPulse.FlowVel_r;
                        FlowPulse.FlowRate_abs = FlowPulse.FlowVel_abs;
                    }

                    break;
                case 1:
                    FlowPulse.FlowRate = FlowPulse.FlowVel * 1000;
                    if (FlowPulse.MicroFlowType == 2)
                    {
                        FlowPulse.FlowRate2 = FlowPulse.FlowVel2 * 1000;
                        FlowPulse.FlowRate_r = FlowPulse.FlowVel_r * 1000;
                        FlowPulse.FlowRate_abs = FlowPulse.FlowVel_abs * 1000;
                    }
                    break;
                case 2:
                    FlowPulse.FlowRate = FlowPulse.FlowVel * (float)3.28;
                    if (FlowPulse.MicroFlowType == 2)
                    {
                        FlowPulse.FlowRate2 = FlowPulse.FlowVel2 * (float)3.28;
                        FlowPulse.FlowRate_r = FlowPulse.FlowVel_r * (float)3.28;
                        FlowPulse.FlowRate_abs = FlowPulse.FlowVel_abs * (float)3.28;
                    }
                    break;

            }

            // Case 0, or any value not listed, leaves the distance-scaled rates unchanged. In mode
            // 2, the second, reverse and absolute rates get the same factor as FlowRate.
            switch (FlowPulse.VelTimeUnit)
            {
                case 1:
                    FlowPulse.FlowRate = FlowPulse.FlowRate * 60;
                    if (FlowPulse.MicroFlowType == 2)
                    {
                        FlowPulse.FlowRate2 = FlowPulse.FlowRate2 * 60;
                        FlowPulse.FlowRate_r = FlowPulse.FlowRate_r * 60;
                        FlowPulse.FlowRate_abs = FlowPulse.FlowRate_abs * 60;
                    }

                    break;
                case 2:
                    FlowPulse.FlowRate = FlowPulse.FlowRate * 3600;
                    if (FlowPulse.MicroFlowType == 2)
                    {
                        FlowPulse.FlowRate2 = FlowPulse.FlowRate2 * 3600;
                        FlowPulse.FlowRate_r = FlowPulse.FlowRate_r * 3600;
                        FlowPulse.FlowRate_abs = FlowPulse.FlowRate_abs * 3600;
                    }
                    break;

            }


                    // Mirrors the second index onto the same 0..253 bin scale used by DelIndex.
                    // For example, a parsed 200 becomes 253 - 200 = 53. Zero or a negative value
                    // becomes bin 0. The result is used directly as a TraceNum index further down.
                    if (FlowPulse.DelIndex2 > 0)
            {
                FlowPulse.DelIndex2 = 253 - FlowPulse.DelIndex2;
            }
            else
            {
                FlowPulse.DelIndex2 = 0;
            }
                    
            // Only packets with a trace longer than 100 values redraw the trace graph. Shorter
            // packets still update the flow readouts, the recorder history and the bars.
            if (TraceLength > 100)
            {
                FlowPulse.TraceStatus = 1; // got a new trace packet coming in, only update graph if trace is on

                TraceButton.FlatAppearance.BorderColor = Color.Yellow;
                toolTip1.SetToolTip(TraceButton, MyLanguage.Phrases[185]);

                FlowPulse.MyLine1.Clear();

                FlowPulse.MyLine10.Label.Text = "";
                FlowPulse.MyLine11.Label.Text = "";
                if (testScoringSystemToolStripMenuItem.Checked)
                {
                    FlowPulse.MyLine13.Clear();
                    // The score curve gets a legend label only when the 764-value three-block
                    // trace is present in mode 2.
                    if ((FlowPulse.MicroFlowType == 2) && (TraceLength == 764))
                    {
                        FlowPulse.MyLine13.Label.Text = "xprob";
                    }
                    else
                    {
                        FlowPulse.MyLine13.Label.Text = "";
                    }
                }
                FlowPulse.MyLine2.Clear();
                FlowPulse.MyLine6.Clear();

                // The two-direction layout always plots 254 bins, whatever TraceLength is, and
                // shows each bin as -40 minus the raw value.
                if (FlowPulse.MicroFlowType == 2)
                {
                    // up/down track array
                    for (i = 0; i < 254; i++)
                    {
                        FlowPulse.MyPoints1.Add(i, -40 - FlowPulse.TraceNum[i]);
                        // Counts bins 128..253 whose plotted level is above 35, meaning the raw
                        // value is below -75. For example, a raw value of -80 plots as 40 and is
                        // counted.
                        if (i > 127)
                        {
                            if ((-40 - FlowPulse.TraceNum[i]) > 35)
                            {
                                AreaCount++;
                            }

                        }
                    }
                    // More than 50 such bins bumps the running RHS_Area_thresh counter shown on
                    // screen. It also sets Area_Threshold, which feeds the reset_count logic
                    // below.
                    if (AreaCount > 50)
                    {
                        Replayer.RHS_Area_thresh++;
                        AreaThreshDisplay.Text = (Replayer.RHS_Area_thresh).ToString();
                        Area_Threshold = true;
                    }
       

                    // A 764-value trace holds three 254-bin blocks starting at offsets 0, 255 and
                    // 510. The highest index read is 510 + 253 = 763, which fits the length.
                    if (TraceLength == 764)
                    {
                        FlowPulse.MyLine10.Clear();
                        FlowPulse.MyLine11.Clear();
                        FlowPulse.MyLine10.IsVisible = true;
                        FlowPulse.MyLine11.IsVisible = true;
                        FlowPulse.MyLine10.Label.Text = MyLanguage.Phrases[308] + "_r";
                        FlowPulse.MyLine11.Label.Text = MyLanguage.Phrases[308] + "_i";
                        for (i = 0; i < 254; i++)
                        {
                            // The second block is drawn with a -20 offset, while the first and
                            // third blocks use -40.
                            FlowPulse.MyPoints10.Add(i, -20 - FlowPulse.TraceNum[i + 255]);
                            FlowPulse.MyPoints11.Add(i, -40 - FlowPulse.TraceNum[i + 510]);

                            if (testScoringSystemToolStripMenuItem.Checked)
                            {
                                FlowPulse.MyLine13.IsVisible = true;
                                // Scores decay and accumulate only when FlowPulse.newtrace is
                                // true. Otherwise the stored xprob values are re-plotted and their
                                // peaks re-found unchanged.
                                if (FlowPulse.newtrace)
                                {
                                    // reduce scores before recalc
                                    if (FlowPulse.xprob[i] > FlowPulse.score_reduction)
                                    {
                                        FlowPulse.xprob[i] = FlowPulse.xprob[i] - FlowPulse.score_reduction;
                                    }
                                    else
                                    {
                                        FlowPulse.xprob[i] = 0;
                                    }
                                    // Only bins still below max_score gain points. A single
                                    // addition can still push a score past max_score.
                                    if (FlowPulse.xprob[i] < FlowPulse.max_score)
                                    {
                                        
                                        // The third block, offset by -30, acts as a penalty: 0.75
                                        // times its excess over 35. For example, a raw value of
                                        // -75 gives a level of 45 and a penalty of 0.75 * 10 =
                                        // 7.5. A level of 35 or less gives no penalty.
                                        if ((-30 - FlowPulse.TraceNum[i + 510]) > 35)
                                        {
                                            temp2 = (float)0.75 * (-30 - FlowPulse.TraceNum[i + 510] - 35);
                                        }
                                        else
                                        {
                                            temp2 = 0;
                                        }

                                        // Worked example: second-block raw -40 gives level 10, and
                                        // first-block raw -80 gives level 50. With the 7.5
                                        // penalty, temp = (10 - 2) + (50 - 35 - 7.5) = 15.5.
                                        temp = (-30 - FlowPulse.TraceNum[i + 255]) - 2 + ((-30 - FlowPulse.TraceNum[i]) - 35 - temp2); 

                                        // STFT verification masking
                                        if (((-30 - FlowPulse.TraceNum[i + 255]) > 0)
                                             && (temp > 0))
                                        {
                                            // The score is added only when the second-block level
                                            // is positive and the combined temp is positive, so a
                                            // bin with no second-block support never gains.
                                            FlowPulse.xprob[i] = FlowPulse.xprob[i] + temp;
                                        }
                                    }
                                }

                                // Tracks the highest score separately for bins 0..127 (temp4 at
                                // index temp6) and bins 128..253 (temp3 at index temp5); these
                                // feed the graph title. The strict > keeps the lowest index on
                                // ties. If every score is zero, both results stay 0.
                                if (i<128)
                                {
                                    if (FlowPulse.xprob[i] > temp4)
                                    {
                                        temp4 = FlowPulse.xprob[i];
                                        temp6 = i;
                                    }
                                }
                                else
                                {
                                    if (FlowPulse.xprob[i] > temp3)
                                    {
                                        temp3 = FlowPulse.xprob[i];
                                        temp5 = i;
                                    }
                                }

                                // Scores are drawn divided by 60 to fit the trace graph's scale.
                                FlowPulse.MyPoints13.Add(i, FlowPulse.xprob[i] / 60);
                            }
                        }
                    }
                    else
                    {
                        // Any other trace length hides the second and third block curves.
                        FlowPulse.MyLine10.Clear();
                        FlowPulse.MyLine11.Clear();
                        FlowPulse.MyLine10.IsVisible = false;
                        FlowPulse.MyLine11.IsVisible = false;
                    }
                    // Marks the DelIndex bin with a single point at that bin's plotted level.
                    // DelIndex is used directly as an index into TraceNum.
                    FlowPulse.MyPoints2.Add(FlowPulse.DelIndex,
                        -40 - FlowPulse.TraceNum[FlowPulse.DelIndex]);  // vertical line at DI
                    FlowPulse.MyPoints6.Add(2, -40 - FlowPulse.TraceNum[2]);


                    FlowPulse.MyLine8.Clear();
                    // Same marker for the mirrored DelIndex2 bin. This is why the mirroring above
                    // has to run first.
                    FlowPulse.MyPoints8.Add(FlowPulse.DelIndex2,
                        -40 - FlowPulse.TraceNum[FlowPulse.DelIndex2]);  // vertical line at DI2

                    // When the DelIndex2 bin plots higher than the DelIndex bin, the RHS_Big_Mag
                    // counter is bumped and flag is set.
                    if ((-40 - FlowPulse.TraceNum[FlowPulse.DelIndex2]) > (-40 - FlowPulse.TraceNum[FlowPulse.DelIndex]))
                    {
                        Replayer.RHS_Big_Mag++;
                        flag = true;

                    }
                    // reset_count is a saturating counter kept between 0 and 20. It rises by one
                    // per trace while both the magnitude and area conditions hold, and falls by
                    // one otherwise. For example, three matching traces in a row from 0 give 3,
                    // and one non-matching trace then gives 2.
                    if ((flag)&(Area_Threshold))
                    {
                        if( Replayer.reset_count< 20)
                        {
                            Replayer.reset_count++;
                            
                        }else
                        {
                            Replayer.reset_count = 20;
                        }
                    }
                    else
                    {
                        if(Replayer.reset_count > 0)
                        {
                            Replayer.reset_count--;
                        }else
                        {
                            Replayer.reset_count = 0;
                        }
        
                    }

                    // Only rainflag values 1 and 0 change the label; any other value leaves the
                    // previous text.
                    if (FlowPulse.rainflag == 1)
                    {
                        SpikeStatusLabel.Text = "Spike";
                    }else if (FlowPulse.rainflag == 0)
                    {
                        SpikeStatusLabel.Text = "Normal";
                    }
                }
                else
                {
                    // down track only
                    for (i = 0; i < TraceLength; i++)
                    {
                        // The down-track layout plots exactly TraceLength bins, shifted by +120.
                        // For example, a raw value of -90 plots at 30.
                        FlowPulse.MyPoints1.Add(i, 100 + FlowPulse.TraceNum[i] + 20);
                    }
                    FlowPulse.MyPoints2.Add(FlowPulse.DelIndex,
                        100 + FlowPulse.TraceNum[FlowPulse.DelIndex] + 20);  // vertical line at DI
                    FlowPulse.MyPoints6.Add(2, 100 + FlowPulse.TraceNum[2] + 20);
                }
                // Invalidate only queues a repaint, so the graph redraws on the next paint cycle
                // instead of inside this method.
                TraceGraph.Invalidate();  // force redraw of graph with minimum CPU use                
    
            }



            if (Recorder.FlowHistoryOn == 1) // only if the recorder graph is being updated
            {
                if (Replayer.ReplayerStatus == 0)
                {
                    // A fixed-length sliding window: every entry moves one slot toward index 0,
                    // the oldest value is dropped, and the newest goes in the last slot. The
                    // window is frozen while the replayer is active.
                    for (i = 0; i < (Recorder.FlowHistory.Length - 1); i++) // shift all previous history down one
                    {
                        Recorder.FlowHistory[i] = Recorder.FlowHistory[i + 1];
                    }
                    if (FlowPulse.MicroFlowType == 2)
                    {
                        // History stores the raw velocity before unit conversion, not FlowRate.
                        // Unit and range scaling happen only when plotting, through
                        // RecordDispScalingFactor.
                        Recorder.FlowHistory[Recorder.FlowHistory.Length - 1] = FlowPulse.FlowVel_abs;
                    }
                    else
                    {
                        Recorder.FlowHistory[Recorder.FlowHistory.Length - 1] = FlowPulse.FlowVel;
                    }
                    FlowPulse.MyLine3.Clear();
                    for (i = 0; i < Recorder.FlowHistory.Length; i++)
                    {
                        FlowPulse.MyPoints3.Add(i, Recorder.FlowHistory[i] * FlowPulse.RecordDispScalingFactor);
                    }
                    RecordGraph.Invalidate();  // force redraw of graph with minimum CPU use
                }

            }

            if (testScoringSystemToolStripMenuItem.Checked && FlowPulse.MicroFlowType == 2 && TraceLength == 764)
            {
                // temp3..temp6 are filled only inside the scoring loop above. This condition
                // matches that loop's gate, except for the newtrace check, so the title shows the
                // peaks found on this call.
                FlowPulse.MyGraph.Title.Text = "Toward_i: " + temp6.ToString() + ", Toward_val: " + temp4.ToString() + ", Away_i: " + temp5.ToString() + ", Away_val: " + temp3.ToString();
            }
            else
            {
                FlowPulse.MyGraph.Title.Text = MyLanguage.Phrases[12]; // reset title back to normal
            }


            // The bulb threshold is checked against the raw FlowVel, even in mode 2 where the
            // readouts show the absolute flow.
            if (FlowPulse.FlowVel > 0.1)
            {
                FlowBulb.BackgroundImage = Resources.LightBulb;
                FlowBulb.BorderColor = Color.Yellow;
                FlowBulb.BackColor = Color.Beige;
            }
            else
            {
                FlowBulb.BackgroundImage = Resources.DimBulb;
                FlowBulb.BorderColor = Color.Black;
                FlowBulb.BackColor = Color.DimGray;
            }

            if (Replayer.ReplayerStatus == 0)
            {
                if (FlowPulse.MicroFlowType == 2)
                {
                    // Font sizes shrink in steps as the displayed magnitude grows, so long numbers
                    // fit the box. Every size is divided by DPIScale. For example, FlowRate_abs =
                    // 12000 passes the 9999 test but not the 99999 test, so it gets the 36-point
                    // size.
                    if ((FlowPulse.FlowRate_abs > 9999) || (FlowPulse.FlowRate_abs < -999))
                    {
                        if ((FlowPulse.FlowRate_abs > 999999) || (FlowPulse.FlowRate_abs < -99999))
                        {
                            FlowRateDisplay.Font = new Font("Verdana", 24 / FlowPulse.DPIScale);
                        }
                        else if ((FlowPulse.FlowRate_abs > 99999) || (FlowPulse.FlowRate_abs < -9999))
                        {
                            FlowRateDisplay.Font = new Font("Verdana", 28 / FlowPulse.DPIScale);
                        }
                        else
                        {
                            FlowRateDisplay.Font = new Font("Verdana", 36 / FlowPulse.DPIScale);
                        }
                        TraceFlowRateDisplay.Font = new Font("Verdana", 14 / FlowPulse.DPIScale);
                        RecordFlowRateDisplay.Font = new Font("Verdana", 14 / FlowPulse.DPIScale);
                        RecordFlowRateDisplay2.Font = new Font("Verdana", 14 / FlowPulse.DPIScale);
                    }
                    else
                    {
                        FlowRateDisplay.Font = new Font("Verdana", 40 / FlowPulse.DPIScale);
                        TraceFlowRateDisplay.Font = new Font("Verdana", 18 / FlowPulse.DPIScale);
                        RecordFlowRateDisplay.Font = new Font("Verdana", 18 / FlowPulse.DPIScale);
                        RecordFlowRateDisplay2.Font = new Font("Verdana", 18 / FlowPulse.DPIScale);
                    }
                }
                else
                {
                    // Single mode checks only the upper bound and has two font steps, because only
                    // FlowRate is shown here.
                    if (FlowPulse.FlowRate > 9999)
                        {
                            FlowRateDisplay.Font = new Font("Verdana", 36 / FlowPulse.DPIScale);
                            TraceFlowRateDisplay.Font = new Font("Verdana", 14 / FlowPulse.DPIScale);
                            RecordFlowRateDisplay.Font = new Font("Verdana", 14 / FlowPulse.DPIScale);
                        }
                        else
                        {
                            FlowRateDisplay.Font = new Font("Verdana", 40 / FlowPulse.DPIScale);
                            TraceFlowRateDisplay.Font = new Font("Verdana", 18 / FlowPulse.DPIScale);
                            RecordFlowRateDisplay.Font = new Font("Verdana", 18 / FlowPulse.DPIScale);
                        }
                    }
                

            

                // The number of decimals is chosen from FlowRate, even for the mode 2 readouts
                // that display FlowRate_abs. Above 999.9 no decimals are shown, above 2 one
                // decimal, and otherwise two decimals, which also covers negative rates. For
                // example, 1500.4 is shown as "1500" and 1.234 as "1.23".
                if (FlowPulse.FlowRate > 999.9)
                {
                    TraceFlowRateDisplay.Text = FlowPulse.FlowRate.ToString("F0");
                    if (FlowPulse.MicroFlowType == 2)
                    {
                        RecordFlowRateDisplay2.Text = FlowPulse.FlowRate2.ToString("F0");
                        RecordFlowRateDisplay_r.Text = FlowPulse.FlowRate_r.ToString("F0");
                        FlowRateDisplay_abs.Text = FlowPulse.FlowRate_abs.ToString("F0");
                        FlowRateDisplay.Text = FlowPulse.FlowRate_abs.ToString("F0");

                        // Users with an access level or admin mode of at least 1 see the signed
                        // FlowRate in the recorder readout; others see the absolute rate.
                        if ((FlowPulse.AccessLevel >= 1) | (FlowPulse.adminmode >= 1))
                        {
                            RecordFlowRateDisplay.Text = FlowPulse.FlowRate.ToString("F0");
                        }
                        else
                        {
                            RecordFlowRateDisplay.Text = FlowPulse.FlowRate_abs.ToString("F0");
                        }
                    }
                    else
                    {
                        FlowRateDisplay.Text = FlowPulse.FlowRate.ToString("F0");
                        RecordFlowRateDisplay.Text = FlowPulse.FlowRate.ToString("F0");
                    }
                }
                else if (FlowPulse.FlowRate > 2)
                {
                    TraceFlowRateDisplay.Text = FlowPulse.FlowRate.ToString("F1");
                    if (FlowPulse.MicroFlowType == 2)
                    {
                        RecordFlowRateDisplay2.Text = FlowPulse.FlowRate2.ToString("F1");
                        RecordFlowRateDisplay_r.Text = FlowPulse.FlowRate_r.ToString("F1");
                        FlowRateDisplay_abs.Text = FlowPulse.FlowRate_abs.ToString("F1");
                        FlowRateDisplay.Text = FlowPulse.FlowRate_abs.ToString("F1");

                        if ((FlowPulse.AccessLevel >= 1) | (FlowPulse.adminmode >= 1))
                        {
                            RecordFlowRateDisplay.Text = FlowPulse.FlowRate.ToString("F1");
                        }
                        else
                        {
                            RecordFlowRateDisplay.Text = FlowPulse.FlowRate_abs.ToString("F1");
                        }
                    }
                    else
                    {
                        FlowRateDisplay.Text = FlowPulse.FlowRate.ToString("F1");
                        RecordFlowRateDisplay.Text = FlowPulse.FlowRate.ToString("F1");
                    }
                }
                else
                {
                    TraceFlowRateDisplay.Text = FlowPulse.FlowRate.ToString("F2");
                    if (FlowPulse.MicroFlowType == 2)
                    {
                        RecordFlowRateDisplay2.Text = FlowPulse.FlowRate2.ToString("F2");
                        RecordFlowRateDisplay_r.Text = FlowPulse.FlowRate_r.ToString("F2");
                        FlowRateDisplay_abs.Text = FlowPulse.FlowRate_abs.ToString("F2");
                        FlowRateDisplay.Text = FlowPulse.FlowRate_abs.ToString("F2");

                        if ((FlowPulse.AccessLevel >= 1) | (FlowPulse.adminmode >= 1))
                        {
                            RecordFlowRateDisplay.Text = FlowPulse.FlowRate.ToString("F2");
                        }
                        else
                        {
                            RecordFlowRateDisplay.Text = FlowPulse.FlowRate_abs.ToString("F2");
                        }
                    }
                    else
                    {
                        FlowRateDisplay.Text = FlowPulse.FlowRate.ToString("F2");
                        RecordFlowRateDisplay.Text = FlowPulse.FlowRate.ToString("F2");
                    }
                }

            }





            if (Replayer.ReplayerStatus == 0)
            {
                // Clamps the value to 0..1 and writes it back into FlowPulse, so other readers of
                // this field see the clamped value too.
                if (FlowPulse.SigStrength < 0)
                {
                    FlowPulse.SigStrength = 0;
                }
                else if (FlowPulse.SigStrength > 1)
                {
                    FlowPulse.SigStrength = 1;
                }

                if (FlowPulse.SigStrength > 0)
                {
                    // For example, 0.734 gives a bar value of 73.
                    SigStrengthBar.Value = (int)Math.Round(100 * FlowPulse.SigStrength);
                }
                else
                {
                    // A zero value still shows a bar of 1 rather than an empty bar. The text
                    // beside it reads "0 %".
                    SigStrengthBar.Value = 1;
                }

                SignalStrengthValue.Text = (Math.Round(100 * FlowPulse.SigStrength)).ToString("F0") + " %";

                if (FlowPulse.Confidence < 0)
                {
                    FlowPulse.Confidence = 0;
                }
                else if (FlowPulse.Confidence > 1)
                {
                    FlowPulse.Confidence = 1;
                }

                if (FlowPulse.Confidence > 0)
                {
                    ConfidenceBar.Value = (int)Math.Round(100 * FlowPulse.Confidence);
                }
                else
                {
                    ConfidenceBar.Value = 1;
                }

                ConfidenceValue.Text = (Math.Round(100 * FlowPulse.Confidence)).ToString("F0") + " %";
            }

            // Tilt is shown on every call, including during replay.
            TiltAngle.Text = (FlowPulse.tiltangle).ToString("F1") + "°";

            if (Replayer.ReplayerStatus == 0)
            {
                // Starts a speedometer update only if the previous one has finished. Readings that
                // arrive while it is busy are not queued.
                if (!SpeedoWorker.IsBusy)
                {
                    SpeedoWorker.RunWorkerAsync();
                }
            }
       }

private void ProcessSpeedo(BackgroundWorker worker, DoWorkEventArgs e)
{

    // In mode 2 the needle follows the magnitude of the absolute flow. Worked example with
    // illustrative settings AngleRange 270 and FlowScaleMax 10: a velocity of 5 gives 235 + 5 *
    // 270 / 10 = 370. Only the upper end is capped at EndAngle. Animation runs from CurrentAngle
    // to the new angle only when AnimationAllowed is set.
    if (FlowPulse.MicroFlowType == 2)
    {
        // calc angle
        FlowSpeedo.FinalAngle = 235 + (Math.Abs(FlowPulse.FlowVel_abs) * FlowSpeedo.AngleRange / FlowPulse.FlowScaleMax);
    }
    else
    {
        // calc angle
        FlowSpeedo.FinalAngle = 235 + (FlowPulse.FlowVel * FlowSpeedo.AngleRange / FlowPulse.FlowScaleMax);
    }

    // just in case large number
    if (FlowSpeedo.FinalAngle > FlowSpeedo.EndAngle) { FlowSpeedo.FinalAngle = FlowSpeedo.EndAngle; }

    // animate
    if (FlowSpeedo.AnimationAllowed) { Animate(FlowSpeedo.CurrentAngle, FlowSpeedo.FinalAngle, worker, e); }
}



    /// <summary>
    /// Fills an 8-byte request: byte 0 is the address, byte 1 the type, bytes 2-3 the start value
    /// high byte first, bytes 4-5 the register count high byte first, and bytes 6-7 two CRC bytes
    /// from GetCRC. The caller must supply a buffer of at least 8 bytes. Header bytes are written
    /// before GetCRC runs because the CRC is computed from the buffer contents. For example, start
    /// 0x0102 becomes bytes 0x01 and 0x02.
    /// </summary>
    private void BuildMessage(byte address, byte type, ushort start, ushort registers, ref byte[] message)
        {
            byte[] CRC = new byte[2];

            message[0] = address;
            message[1] = type;
            message[2] = (byte)(start >> 8);
            message[3] = (byte)start;
            message[4] = (byte)(registers >> 8);
            message[5] = (byte)registers;

            GetCRC(message, ref CRC);
            message[6] = CRC[0];
            message[7] = CRC[1];

        }

        /// <summary>
        /// KDA protocol build message
        /// </summary>
        private void BuildMessageKDA(byte address, byte type, ushort start, ushort registers, ref byte[] message)
        {
            // The address, type, start and registers arguments are not used. The frame is constant
            // except for the device ID taken from ComPortSettings.MBID, the checksum at byte 7,
            // and the end byte 22 at byte 8, so the buffer needs at least 9 bytes.
            byte CRC = 0;
       
            message[0] = 104;
            message[1] = 3;
            message[2] = 3;
            message[3] = 104;

            message[4] = ComPortSettings.MBID;
            message[5] = 1;
            message[6] = 170;
        

            // The checksum is taken after bytes 0..6 are set and before the end byte is written,
            // then placed at byte 7.
            GetCRCKDA(message, ref CRC);
            message[7] = CRC;

            message[8] = 22; // end byte


        }

    
private void ProcessMicroFlowType()
    {
        // The current selection is saved before anything happens, because Items.Clear below drops
        // the ComboBox selection. Each rebuild then restores this index.
        int temp = AppTypeCombo.SelectedIndex;

        if (FlowPulse.MicroFlowType == 2)
        {

            // Elevated users see both recorder readouts. Other users see only the main recorder
            // readout, and only while a tab other than FlowTab is selected.
            if ((FlowPulse.AccessLevel >= 1) | (FlowPulse.adminmode >= 1))
            {
                RecordFlowLabel.Visible = true;
                RecordFlow2Label.Visible = true;
                RecordVolumetricText2.Visible = true;
                RecordFlowRateDisplay2.Visible = true;
                RecordFlowRateDisplay.Visible = true;
                RecordVolumetricText.Visible = true;
            }
            else
            {
                RecordFlowLabel.Visible = false;
                RecordFlow2Label.Visible = false;
                RecordFlowRateDisplay2.Visible = false;
                RecordVolumetricText2.Visible = false;

                if (TabControl.SelectedTab != FlowTab)
                {
                    RecordFlowRateDisplay.Visible = true;
                    RecordVolumetricText.Visible = true;
                }
                else
                {
                    RecordFlowRateDisplay.Visible = false;
                    RecordVolumetricText.Visible = false;
                }
            }

            this.Text = MyLanguage.Phrases[297] + " PC";
            flowPulsePCToolStripMenuItem.Text = MyLanguage.Phrases[297] + " PC";
            flowPulseDeviceToolStripMenuItem.Text = MyLanguage.Phrases[317];
            ProductLabel.Text = MyLanguage.Phrases[297];
            TiltAngleLabel.Visible = true;
            TiltAngle.Visible = true;
            // Checks whether the Phrases[311] item is present to tell whether the mode 2 list is
            // already loaded. The list is rebuilt only when that item is missing, so repeated
            // calls leave the user's selection alone.
            if (!AppTypeCombo.Items.Contains(MyLanguage.Phrases[311]))
            {
                AppTypeCombo.Items.Clear();
                AppTypeCombo.Items.AddRange(new object[] {
                            MyLanguage.Phrases[291],
                            MyLanguage.Phrases[292],
                            MyLanguage.Phrases[311],
                            MyLanguage.Phrases[318],
                            MyLanguage.Phrases[319]
                            });
                // isAutoFired is raised just before each programmatic change of SelectedIndex in
                // this method.
                FlowPulse.isAutoFired = true;
                AppTypeCombo.SelectedIndex = temp;
            }

            // This check is stricter than the >= 1 check above. Only access levels above 1 get the
            // register and calibration controls and the sixth Phrases[310] item.
            if (FlowPulse.AccessLevel > 1)
            {
                RegistersLabel.Visible = true;
                GetButton.Visible = true;
                ClearButton.Visible = true;
                CalibrationLabel.Visible = true;
                CalibrateButton.Visible = true;
                if (!AppTypeCombo.Items.Contains(MyLanguage.Phrases[310]))
                {
                    AppTypeCombo.Items.Clear();
                    AppTypeCombo.Items.AddRange(new object[] {
                            MyLanguage.Phrases[291],
                            MyLanguage.Phrases[292],
                            MyLanguage.Phrases[311],
                            MyLanguage.Phrases[318],
                            MyLanguage.Phrases[319],
                            MyLanguage.Phrases[310]
                            });
                    FlowPulse.isAutoFired = true;
                    AppTypeCombo.SelectedIndex = temp;
                }

            }
            else
            {
                RegistersLabel.Visible = false;
                GetButton.Visible = false;
                ClearButton.Visible = false;
                CalibrationLabel.Visible = false;
                CalibrateButton.Visible = false;
                // Dropping back below that level removes the Phrases[310] item. The saved
                // selection is restored only when AppType is not 9; otherwise the combo is left
                // with no selection.
                if (AppTypeCombo.Items.Contains(MyLanguage.Phrases[310]))
                {
                    AppTypeCombo.Items.Clear();
                    AppTypeCombo.Items.AddRange(new object[] {
                            MyLanguage.Phrases[291],
                            MyLanguage.Phrases[292],
                            MyLanguage.Phrases[311],
                            MyLanguage.Phrases[318],
                            MyLanguage.Phrases[319]
                            });
                    if (FlowPulse.AppType != 9)
                    {
                        FlowPulse.isAutoFired = true;
                        AppTypeCombo.SelectedIndex = temp;
                    }
                }
            }

            // The calibration warning is shown only once per CalibrationCheck cycle, because the
            // flag is set before the dialog. It appears only when the port is open and the link is
            // either RS-232 mode or RS-485 with no reply pending.
            if ((FlowPulse.CalibrationStatus == 0) && (!FlowPulse.CalibrationCheck) && myComPort.IsOpen)
            {
                if ((ComPortSettings.Mode == 232) || ((ComPortSettings.Mode == 485) && (!FlowPulse.WaitingHDReply)))
                {
                    FlowPulse.CalibrationCheck = true;
                    MessageBox.Show(MyLanguage.Phrases[306], MyLanguage.Phrases[307],
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else
            {
                // A reported calibration status of 1 marks the check as done without showing the
                // warning.
                if ((((ComPortSettings.Mode == 232) || ((ComPortSettings.Mode == 485) && (!FlowPulse.WaitingHDReply)))) && (FlowPulse.CalibrationStatus == 1))
                {
                    FlowPulse.CalibrationCheck = true;
                }
            }
        }
        else
        {
            RecordFlowLabel.Visible = false;
            RecordFlow2Label.Visible = false;
            RecordVolumetricText2.Visible = false;
            RecordFlowRateDisplay2.Visible = false;
            this.Text = MyLanguage.Phrases[0] + " PC";
            flowPulsePCToolStripMenuItem.Text = MyLanguage.Phrases[0] + " PC";
            flowPulseDeviceToolStripMenuItem.Text = MyLanguage.Phrases[91];
            ProductLabel.Text = MyLanguage.Phrases[0];
            TiltAngleLabel.Visible = false;
            TiltAngle.Visible = false;
            CalibrationLabel.Visible = false;
            CalibrateButton.Visible = false;
            // Single mode offers only two application types. The presence of Phrases[311] shows
            // the longer list is still loaded and must be replaced.
            if (AppTypeCombo.Items.Contains(MyLanguage.Phrases[311]))
            {
                AppTypeCombo.Items.Clear();
                AppTypeCombo.Items.AddRange(new object[] {
                            MyLanguage.Phrases[291],
                            MyLanguage.Phrases[292]});
                FlowPulse.isAutoFired = true;
                // The saved index is restored only if it is 0 or 1, the only entries now present.
                // A higher index leaves the combo with no selection.
                if(temp<2)
                {
                    AppTypeCombo.SelectedIndex = temp;
                }
            }
        }
    }
    }
}
