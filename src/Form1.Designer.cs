using System;

namespace FlowPulsePC
{
	partial class Form1
	{
		private void ReplayTimer_Tick(Object sender, EventArgs e)
		{
			int i, j = 0, l, m = 0, PeakBin = 0, e_i;
			int GraphYear, GraphMonth, GraphDay, GraphHr, GraphMin, GraphSec;
			float DopBand = 0;
			float[] CurrentPeaks = new float[42];
			int[] PeakBins = new int[42];
			float PeakMax, score, Prev2, Prev1, Next1, Next2, xprob_max_minus, xprob_max_plus;
			float max_toward = 0, max_away = 0;
			int max_toward_i = 0, max_away_i = 0;
			Random rnd1 = new Random();
			bool RHS_Big_Mag_event = false;
			bool RHS_area_event = false;

			if (Replayer.ReplayerStatus == 2)
			{
				if (Replayer.CurRecIndex < Replayer.CurFileRec.Length)
				{
					FlowPulse.mAOutput = 0; // DEFAULT VALUE
					Replayer.CurLine = Replayer.CurFileRec[Replayer.CurRecIndex];
					Replayer.PipeID = 0; //DEFAULT VALUE
					Replayer.UnitTime = 0;
					Replayer.UnitVol = 0;
					DataParser(ref Replayer.CurLine, ref Replayer.DelIndex, ref Replayer.AvgDopBand, ref Replayer.myFlow,
						ref Replayer.SigStrength, ref Replayer.Confidence, ref FlowPulse.mAOutput, ref FlowPulse.AlarmStatus, ref Replayer.Trace,
						ref Replayer.PipeID, ref Replayer.FlowType, ref Replayer.UnitVol, ref Replayer.UnitTime, ref Replayer.Interval,
						ref j, ref Replayer.SiteID, ref Replayer.Date, ref Replayer.Time, ref FlowPulse.TransRead,
						ref Replayer.DelIndex2, ref Replayer.myFlow2, ref Replayer.tiltangle, ref Replayer.myFlow_r, ref Replayer.DelIndex_r,
						ref FlowPulse.rainflag, ref Replayer.abs_flow);
					GraphYear = Convert.ToInt32(Replayer.Date.Substring(0, 4));
					GraphMonth = Convert.ToInt32(Replayer.Date.Substring(4, 2));
					GraphDay = Convert.ToInt32(Replayer.Date.Substring(6, 2));
					GraphHr = Convert.ToInt32(Replayer.Time.Substring(0, 2));
					GraphMin = Convert.ToInt32(Replayer.Time.Substring(2, 2));
					GraphSec = Convert.ToInt32(Replayer.Time.Substring(4, 2));
					if (GraphDay < 1 || GraphDay > 31) { GraphDay = 1; }
					if (GraphMonth < 1 || GraphMonth > 12) { GraphMonth = 1; }
					if (GraphYear < 2000 || GraphYear > 3000) { GraphYear = 2012; }
					if (GraphHr < 0 || GraphHr > 24) { GraphHr = 12; }
					if (GraphMin < 0 || GraphMin > 60) { GraphMin = 0; }
					if (GraphSec < 0 || GraphSec > 60) { GraphSec = 0; }
					timestamp.Text = "Timestamp: " + GraphDay.ToString("D2") + "/" + GraphMonth.ToString("D2") + "/" + GraphYear.ToString("D4") + " " + GraphHr.ToString("D2") + ":" + GraphMin.ToString("D2") + ":" + GraphSec.ToString("D2");
					try
					{
						if (Replayer.PipeID > 10)
						{
							FlowPulse.PipeID = Replayer.PipeID;
						}
						else
						{
							Replayer.PipeID = Convert.ToSingle(PipeIDEdit.Text);
							FlowPulse.PipeID = Replayer.PipeID;
						}
						UpdateFlowAxis();
						FlowPulse.PipeIA = (float)Math.PI * (float)Math.Pow(FlowPulse.PipeID * 0.001f, 2.0f) / 4.0f;
						PipeIDDisplay.Text = FlowPulse.PipeID.ToString("F1");
						LengthUnitDisplay.Text = "mm";
					}
					catch
					{
					}

					FlowPulse.MyRecGraph.XAxis.Title.Text = MyLanguage.Phrases[39] + " (" + ((int)Math.Round(Replayer.Interval / 1000f)).ToString() + " sec/div)";
					mAOutputText.Text = FlowPulse.mAOutput.ToString("F1");
					mAOutputText.ForeColor = System.Drawing.Color.Yellow;
					Replayer.FlowVel = Replayer.myFlow;
					if (FlowPulse.MicroFlowType == 2)
					{
						Replayer.FlowVel2 = Replayer.myFlow2;
						Replayer.FlowVel_r = Replayer.myFlow_r;
						Replayer.FlowVel_abs = Replayer.abs_flow;
						if (FlowPulse.MicroFlowTypeSet == 0)
						{
							FlowPulse.MyLine8.IsVisible = true;
							FlowPulse.MyLine10.IsVisible = false;
							FlowPulse.MyLine11.IsVisible = false;
							FlowPulse.MyGraph.YAxis.Scale.IsReverse = false;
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
					i = FlowPulse.VelDistUnit;
					switch (i)
					{
						case 0:
							Replayer.FlowRate = Replayer.FlowVel;
							if (FlowPulse.MicroFlowType == 2)
							{
								Replayer.FlowRate2 = Replayer.FlowVel2;
								Replayer.FlowRate_r = Replayer.FlowVel_r;
								Replayer.FlowRate_abs = Replayer.FlowVel_abs;
							}
							break; // M/SEC
						case 1:
							Replayer.FlowRate = Replayer.FlowVel * 1000; // MM/SEC
							if (FlowPulse.MicroFlowType == 2)
							{
								Replayer.FlowRate2 = Replayer.FlowVel2 * 1000;
								Replayer.FlowRate_r = Replayer.FlowVel_r * 1000;
								Replayer.FlowRate_abs = Replayer.FlowVel_abs * 1000;
							}
							break;
						case 2:
							Replayer.FlowRate = Replayer.FlowVel * 3.28f; // FT/SEC
							if (FlowPulse.MicroFlowType == 2)
							{
								Replayer.FlowRate2 = Replayer.FlowVel2 * 3.28f;
								Replayer.FlowRate_r = Replayer.FlowVel_r * 3.28f;
								Replayer.FlowRate_abs = Replayer.FlowVel_abs * 3.28f;
							}
							break;
					}
					i = FlowPulse.VelTimeUnit;
					switch (i)
					{
						case 1:
							Replayer.FlowRate = Replayer.FlowRate * 60;
							if (FlowPulse.MicroFlowType == 2)
							{
								Replayer.FlowRate2 = Replayer.FlowRate2 * 60;
								Replayer.FlowRate_r = Replayer.FlowRate_r * 60;
								Replayer.FlowRate_abs = Replayer.FlowRate_abs * 60;
							}
							break;
						case 2:
							Replayer.FlowRate = Replayer.FlowRate * 3600;
							if (FlowPulse.MicroFlowType == 2)
							{
								Replayer.FlowRate2 = Replayer.FlowRate2 * 3600;
								Replayer.FlowRate_r = Replayer.FlowRate_r * 3600;
								Replayer.FlowRate_abs = Replayer.FlowRate_abs * 3600;
							}
							break;
					}

					if (Replayer.DelIndex2 > 0)
					{
						Replayer.DelIndex2 = 253 - Replayer.DelIndex2;
					}
					else
					{
						Replayer.DelIndex2 = 0;
					}

					FlowPulse.MyLine1.Clear();
					FlowPulse.MyLine10.Label.Text = "";
					FlowPulse.MyLine11.Label.Text = "";
					
					if (testScoringSystemToolStripMenuItem.Checked)
					{
						FlowPulse.MyLine13.Clear();
						if (FlowPulse.MicroFlowType == 2 && j == 764)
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

					if (FlowPulse.MicroFlowType == 2)
					{
						for (i = 0; i < 254; i++)
						{
							FlowPulse.MyPoints1.Add(i, -40 - Replayer.Trace[i]);
							if (i > 127 && (-40 - Replayer.Trace[i] > 35))
							{
								m++;
							}
						}

						for (i = 0; i < 42; i++)
						{
							PeakBins[i] = 0;
							CurrentPeaks[i] = 0;
						}
						e_i = 0;

						for (i = 4; i < 127; i++)
						{
							Prev2 = -40 - Replayer.Trace[i - 2];
							Prev1 = -40 - Replayer.Trace[i - 1];
							PeakMax = -40 - Replayer.Trace[i];
							Next1 = -40 - Replayer.Trace[i + 1];
							Next2 = -40 - Replayer.Trace[i + 2];

							if ((PeakMax > Prev1) && (PeakMax > Next1))
							{
								CurrentPeaks[e_i] = (-40 - Replayer.Trace[i]);
								PeakBins[e_i] = i;
								if (e_i < 41)
								{
									e_i++;
								}
							}
						}

						DopBand = 0;
						for (i = 0; i < e_i; i++)
						{
							DopBand = DopBand + CurrentPeaks[i];
						}
						if (e_i > 0)
						{
							DopBand = DopBand / e_i;
						}

						score = 0;
						for (i = 0; i < e_i; i++)
						{
							score = score + ((CurrentPeaks[i] - DopBand) * (CurrentPeaks[i] - DopBand));
						}
						if (e_i > 0)
						{
							score = score / e_i;
						}

						score = (float)Math.Sqrt(score);
						stddev.Text = score.ToString();


						if (score > 10.0f)
						{
							PeakMax = (-40 - Replayer.Trace[4]);
							PeakBin = 4;
							for (i = 4; i < 127; i++)
							{
								if (PeakMax < (-40 - Replayer.Trace[i]))
								{
									PeakMax = (-40 - Replayer.Trace[i]);
									PeakBin = i;
								}
							}
						}
						else
						{
							for (i = 4; i < 127; i++)
							{
								Prev2 = -40 - Replayer.Trace[i - 2];
								Prev1 = -40 - Replayer.Trace[i - 1];
								PeakMax = -40 - Replayer.Trace[i];
								Next1 = -40 - Replayer.Trace[i + 1];
								Next2 = -40 - Replayer.Trace[i + 2];
								if (PeakMax >= Prev2 && PeakMax >= Prev1 && PeakMax >= Next1 && PeakMax >= Next2)
								{
									PeakBin = i;
									break;
								}
							}

							PeakMax = (-40 - Replayer.Trace[4]);
							if (((PeakBin - 10) < 4))
							{
								l = 4;
							}
							else
							{
								l = PeakBin - 10;
							}
							for (i = l; i < (PeakBin + 10); i++)
							{
								if (PeakMax < (-40 - Replayer.Trace[i]))
								{
									PeakMax = (-40 - Replayer.Trace[i]);
									PeakBin = i;
								}
							}
						}
						if (m > 50)
						{
							Replayer.RHS_Area_thresh++;
							AreaThreshDisplay.Text = Replayer.RHS_Area_thresh.ToString();
							RHS_area_event = true;
						}

						if (j == 764)
						{
							FlowPulse.MyLine10.Clear();
							FlowPulse.MyLine11.Clear();

							FlowPulse.MyLine10.IsVisible = true;
							FlowPulse.MyLine11.IsVisible = true;
							FlowPulse.MyLine10.Label.Text = MyLanguage.Phrases[308] + "_r";
							FlowPulse.MyLine11.Label.Text = MyLanguage.Phrases[308] + "_i";
							for (i = 0; i < 254; i++)
							{
								FlowPulse.MyPoints10.Add(i, -20 - Replayer.Trace[255 + i]);

								FlowPulse.MyPoints11.Add(i, -40 - Replayer.Trace[510 + i]);
								if (testScoringSystemToolStripMenuItem.Checked)
								{
									FlowPulse.MyLine13.IsVisible = true;
									if (FlowPulse.newtrace)
									{
										if (FlowPulse.xprob[i] > FlowPulse.score_reduction)
										{
											FlowPulse.xprob[i] = FlowPulse.xprob[i] - FlowPulse.score_reduction;
										}
										else
										{
											FlowPulse.xprob[i] = 0;
										}
										if (FlowPulse.xprob[i] < FlowPulse.max_score)
										{
											if ((-30 - Replayer.Trace[510 + i]) > 35)
											{
												xprob_max_plus = 0.75f * ((-30 - Replayer.Trace[510 + i]) - 35);
											}
											else
											{
												xprob_max_plus = 0;
											}
											xprob_max_minus = -30 - Replayer.Trace[255 + i] - 2 + ((-30 - Replayer.Trace[i] - 35) - xprob_max_plus);
											if ((-30 - Replayer.Trace[255 + i] > 0) && xprob_max_minus > 0)
											{
												FlowPulse.xprob[i] = FlowPulse.xprob[i] + xprob_max_minus;
											}
										}
									}
									if (i < 128)
									{
										if (FlowPulse.xprob[i] > max_toward)
										{
											max_toward = FlowPulse.xprob[i];
											max_toward_i = i;
										}
									}
									else
									{
										if (FlowPulse.xprob[i] > max_away)
										{
											max_away = FlowPulse.xprob[i];
											max_away_i = i;
										}
									}
									FlowPulse.MyPoints13.Add(i, FlowPulse.xprob[i] / 60);
								}
							}

						}
						else
						{
							FlowPulse.MyLine10.Clear();
							FlowPulse.MyLine11.Clear();

							FlowPulse.MyLine10.IsVisible = false;
							FlowPulse.MyLine11.IsVisible = false;
						}

						FlowPulse.MyPoints2.Add(Replayer.DelIndex, (-40 - Replayer.Trace[Replayer.DelIndex]));
						FlowPulse.MyPoints6.Add(2, (-40 - Replayer.Trace[2]));
						FlowPulse.MyLine8.Clear();
						FlowPulse.MyPoints8.Add(Replayer.DelIndex2, (-40 - Replayer.Trace[Replayer.DelIndex2]));
						if ((-40 - Replayer.Trace[Replayer.DelIndex2]) > (-40 - Replayer.Trace[Replayer.DelIndex]))
						{
							Replayer.RHS_Big_Mag++;
							RHS_Big_Mag_event = true;
						}
						if (RHS_Big_Mag_event && RHS_area_event)
						{
							if (Replayer.reset_count < 20)
							{
								Replayer.reset_count++;
							}
							else
							{
								Replayer.reset_count = 20;
							}
						}
						else
						{
							if (Replayer.reset_count > 0)
							{
								Replayer.reset_count--;
							}
							else
							{
								Replayer.reset_count = 0;
							}
						}

						if (Replayer.reset_count == 20)
						{
							SpikeStatusLabel.Text = "Spike";
							if (Replayer.rain_start == 0)
							{
								Replayer.rain_start = 1;
							}
						}
						else
						{
							if (Replayer.reset_count == 0)
							{
								SpikeStatusLabel.Text = "Normal";
								if (Replayer.rain_start == 1)
								{
									Replayer.DopBand_r = 0;
									Replayer.AvgDopBand_r = 0;
									Replayer.rain_start = 0;
									Replayer.FlowVel_r_calc = 0;
								}
							}
						}
					}
					else
					{
						for (i = 0; i < j; i++)
						{
							FlowPulse.MyPoints1.Add(i, Replayer.Trace[i] + 100 + 20);
						}
						FlowPulse.MyPoints2.Add(Replayer.DelIndex, Replayer.Trace[Replayer.DelIndex] + 100 + 20);
						FlowPulse.MyPoints6.Add(2, Replayer.Trace[2] + 100 + 20);
					}
					TraceGraph.Invalidate();
					for (i = 0; i < (Replayer.FlowHistory.Length - 1); i++)
					{
						Replayer.FlowHistory[i] = Replayer.FlowHistory[i + 1];
					}
					if (FlowPulse.MicroFlowType == 2)
					{
						Replayer.FlowHistory[Recorder.FlowHistory.Length - 1] = Replayer.FlowVel_abs;
					}
					else
					{
						Replayer.FlowHistory[Replayer.FlowHistory.Length - 1] = Replayer.FlowVel;
					}

					FlowPulse.MyLine3.Clear();

					for (i = 0; i < (Replayer.FlowHistory.Length); i++)
					{
						FlowPulse.MyPoints3.Add(i, (Replayer.FlowHistory[i] * FlowPulse.RecordDispScalingFactor));
					}
					RecordGraph.Invalidate();

					if (testScoringSystemToolStripMenuItem.Checked && FlowPulse.MicroFlowType == 2 && j == 764)
					{
						FlowPulse.MyGraph.Title.Text = "Toward_i: " + max_toward_i.ToString() + ", Toward_val: " + max_toward.ToString() + ", Away_i: " + max_away_i.ToString() + ", Away_val: " + max_away.ToString();
					}
					else
					{
						FlowPulse.MyGraph.Title.Text = MyLanguage.Phrases[241] + " " + Replayer.CurFile.ToString() + " ...";
					}
					FlowPulse.FlowVel = Replayer.FlowVel;
					FlowPulse.FlowRate = Replayer.FlowRate;
					if (FlowPulse.MicroFlowType == 2)
					{
						FlowPulse.FlowVel2 = Replayer.FlowVel2;
						FlowPulse.FlowRate2 = Replayer.FlowRate2;
						FlowPulse.FlowVel_r = Replayer.FlowVel_r;
						FlowPulse.FlowRate_r = Replayer.FlowRate_r;
						FlowPulse.FlowVel_abs = Replayer.FlowVel_abs;
						FlowPulse.FlowRate_abs = Replayer.FlowRate_abs;
					}

					System.Drawing.Font oldFont = FlowRateDisplay.Font;
					if (FlowPulse.MicroFlowType == 2)
					{
						if (FlowPulse.FlowRate_abs > 999999 || FlowPulse.FlowRate_abs < -99999)
						{
							FlowRateDisplay.Font = new System.Drawing.Font("Verdana", 24 / (Single)FlowPulse.DPIScale);
						}
						else if (FlowPulse.FlowRate_abs > 99999 || FlowPulse.FlowRate_abs < -9999)
						{
							FlowRateDisplay.Font = new System.Drawing.Font("Verdana", 28 / (Single)FlowPulse.DPIScale);
						}
						else if (FlowPulse.FlowRate_abs > 9999 || FlowPulse.FlowRate_abs < -999)
						{
							FlowRateDisplay.Font = new System.Drawing.Font("Verdana", 36 / (Single)FlowPulse.DPIScale);
						}
						else
						{
							FlowRateDisplay.Font = new System.Drawing.Font("Verdana", 40 / (Single)FlowPulse.DPIScale);
						}
					}
					else
					{
						if (FlowPulse.FlowRate > 99999)
						{
							FlowRateDisplay.Font = new System.Drawing.Font("Verdana", 28 / (Single)FlowPulse.DPIScale);
						}
						else
						{
							FlowRateDisplay.Font = new System.Drawing.Font("Verdana", 36 / (Single)FlowPulse.DPIScale);
						}
					}
					oldFont.Dispose();

					if (FlowPulse.FlowRate > 999.9)
					{
						TraceFlowRateDisplay.Text = FlowPulse.FlowRate.ToString("F0");
						if (FlowPulse.MicroFlowType == 2)
						{
							RecordFlowRateDisplay2.Text = FlowPulse.FlowRate2.ToString("F0"); 
							RecordFlowRateDisplay_r.Text = FlowPulse.FlowRate_r.ToString("F0"); 
							FlowRateDisplay_abs.Text = FlowPulse.FlowRate_abs.ToString("F0");
							FlowRateDisplay.Text = FlowPulse.FlowRate_abs.ToString("F0");
							if (FlowPulse.AccessLevel >= 1 || FlowPulse.adminmode >= 1)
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
					else if (FlowPulse.FlowRate > 2.0)
					{
						TraceFlowRateDisplay.Text = FlowPulse.FlowRate.ToString("F1");
						if (FlowPulse.MicroFlowType == 2)
						{
							RecordFlowRateDisplay2.Text = FlowPulse.FlowRate2.ToString("F1");
							RecordFlowRateDisplay_r.Text = FlowPulse.FlowRate_r.ToString("F1");
							FlowRateDisplay_abs.Text = FlowPulse.FlowRate_abs.ToString("F1");
							FlowRateDisplay.Text = FlowPulse.FlowRate_abs.ToString("F1");
							if (FlowPulse.AccessLevel >= 1 || FlowPulse.adminmode >= 1)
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
							if (FlowPulse.AccessLevel >= 1 || FlowPulse.adminmode >= 1)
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
					VolumetricText.Text = FlowDistUnitCombo.GetItemText(FlowDistUnitCombo.SelectedItem) + "/" + FlowTimeUnitCombo.GetItemText(FlowTimeUnitCombo.SelectedItem);
					RecordVolumetricText.Text = FlowDistUnitCombo.GetItemText(FlowDistUnitCombo.SelectedItem) + "/" + FlowTimeUnitCombo.GetItemText(FlowTimeUnitCombo.SelectedItem).Substring(0, 1);
					RecordVolumetricText2.Text = FlowDistUnitCombo.GetItemText(FlowDistUnitCombo.SelectedItem) + "/" + FlowTimeUnitCombo.GetItemText(FlowTimeUnitCombo.SelectedItem).Substring(0, 1);
					TraceVolumetricText.Text = FlowDistUnitCombo.GetItemText(FlowDistUnitCombo.SelectedItem) + "/" + FlowTimeUnitCombo.GetItemText(FlowTimeUnitCombo.SelectedItem).Substring(0, 1);

					if (Replayer.SigStrength < 0)
					{
						Replayer.SigStrength = 0;
					}
					else if (Replayer.SigStrength > 1.0f)
					{
						Replayer.SigStrength = 0.99f;
					}
					if (Replayer.SigStrength > 0)
					{
						SigStrengthBar.Value = (int)Math.Round((99.0f * Replayer.SigStrength));
					}
					else
					{
						SigStrengthBar.Value = 1;
					}
					SignalStrengthValue.Text = Math.Round((99.0f * Replayer.SigStrength)).ToString("F0") + " %";

					if (Replayer.Confidence < 0)
					{
						Replayer.Confidence = 0;
					}
					else if (Replayer.Confidence > 1.0f)
					{
						Replayer.Confidence = 1.0f;
					}
					if (Replayer.Confidence > 0)
					{
						ConfidenceBar.Value = (int)Math.Round((100.0f * Replayer.Confidence));
					}
					else
					{
						ConfidenceBar.Value = 1;
					}
					ConfidenceValue.Text = Math.Round((100.0f * Replayer.Confidence)).ToString("F0") + " %";
					SiteText.Text = Replayer.SiteID;
					TiltAngle.Text = Replayer.tiltangle.ToString("F1") + "°";
					if (SpeedoWorker.IsBusy == false)
					{
						SpeedoWorker.RunWorkerAsync();
					}
					Replayer.CurRecIndex = (Replayer.CurRecIndex + 1);
				}
				else
				{
					if (Replayer.CurRecIndex == Replayer.CurFileRec.Length)
					{
						if (Replayer.CurFilesIndex < (Replayer.ChosenFiles.Length - 1))
						{
							Replayer.CurFilesIndex = (Replayer.CurFilesIndex + 1);
							Replayer.CurFile = Replayer.ChosenFiles[Replayer.CurFilesIndex];
							Replayer.CurFileRec = System.IO.File.ReadAllLines(Replayer.CurFile);
							Replayer.CurRecIndex = 0;
							FlowPulse.MyGraph.Title.Text = MyLanguage.Phrases[241] + " " + Replayer.CurFile.ToString() + " ...";
						}
						else
						{
							if (Replayer.CurFilesIndex == (Replayer.ChosenFiles.Length - 1))
							{
								ReplayTimer.Enabled = false;
								ReplayButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
								Replayer.CurRecIndex = 0;
								Replayer.CurFilesIndex = 0;
								Replayer.ReplayerStatus = 0;
								toolStripStatusLabel1.Text = MyLanguage.Phrases[175];
							}
						}
					}
				}
			}
			else
			{
				if (Replayer.ReplayerStatus == 0)
				{
					ReplayTimer.Enabled = false;
					ReplayButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
				}
			}
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
			this.SecTimer = new System.Windows.Forms.Timer(this.components);
			this.RecordTimer = new System.Windows.Forms.Timer(this.components);
			this.ReplayTimer = new System.Windows.Forms.Timer(this.components);
			this.OpenFD = new System.Windows.Forms.OpenFileDialog();
			this.SpeedoWorker = new System.ComponentModel.BackgroundWorker();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.setupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.serialPortRS232ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.setDefaultFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.languageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.englishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.newLanguageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.recordingIntervalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.sec1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.sec2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.sec5ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.sec10ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.sec30ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.clearFlowRecordChartToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.systemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveParametersFromDeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.loadParametersToDeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.bootloaderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.resetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.deviceFactoryResetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exportDataCsvToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ChartDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.modbusToPC485ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.writeModbusRegisterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.administratorModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.advancedTestOptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.testScoringSystemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.scoringSystemOptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.flowPulsePCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.flowPulseDeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.dataFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.panel1 = new System.Windows.Forms.Panel();
			this.ConnectDeviceButton = new System.Windows.Forms.Button();
			this.RecordButton = new System.Windows.Forms.Button();
			this.TraceButton = new System.Windows.Forms.Button();
			this.ReplayButton = new System.Windows.Forms.Button();
			this.MinusButton = new System.Windows.Forms.Button();
			this.PlusButton = new System.Windows.Forms.Button();
			this.ChartButton = new System.Windows.Forms.Button();
			this.ExitButton = new System.Windows.Forms.Button();
			this.TabControl = new System.Windows.Forms.TabControl();
			this.FlowTab = new System.Windows.Forms.TabPage();
			this.ParamTab = new System.Windows.Forms.TabPage();
			this.TraceTab = new System.Windows.Forms.TabPage();
			this.TerminalTab = new System.Windows.Forms.TabPage();
			this.RecordTab = new System.Windows.Forms.TabPage();
			this.FlowRateLabel = new System.Windows.Forms.Label();
			this.FlowRateDisplay = new System.Windows.Forms.Label();
			this.VolumetricText = new System.Windows.Forms.Label();
			this.PipeIDDisplayLabel = new System.Windows.Forms.Label();
			this.PipeIDDisplay = new System.Windows.Forms.TextBox();
			this.LengthUnitDisplay = new System.Windows.Forms.TextBox();
			this.SigStrengthLabel = new System.Windows.Forms.Label();
			this.SigStrengthBar = new System.Windows.Forms.ProgressBar();
			this.SignalStrengthValue = new System.Windows.Forms.Label();
			this.ConfidenceLabel = new System.Windows.Forms.Label();
			this.ConfidenceBar = new System.Windows.Forms.ProgressBar();
			this.ConfidenceValue = new System.Windows.Forms.Label();
			this.mALabel = new System.Windows.Forms.Label();
			this.mAOutputText = new System.Windows.Forms.Label();
			this.TiltAngleLabel = new System.Windows.Forms.Label();
			this.TiltAngle = new System.Windows.Forms.Label();
			this.FlowDistUnitCombo = new System.Windows.Forms.ComboBox();
			this.FlowTimeUnitCombo = new System.Windows.Forms.ComboBox();
			this.ClockLabel = new System.Windows.Forms.Label();
			this.timestamp = new System.Windows.Forms.TextBox();
			this.FlowRateDisplay_abs = new System.Windows.Forms.TextBox();
			this.label30 = new System.Windows.Forms.Label();
			this.Flow_r = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.stddev = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.DelIndexDisplay = new System.Windows.Forms.Label();
			this.label28 = new System.Windows.Forms.Label();
			this.AreaThreshDisplay = new System.Windows.Forms.Label();
			this.RecordFlowRateDisplay_r = new System.Windows.Forms.Label();
			this.SpikeStatusLabel = new System.Windows.Forms.Label();
			this.PipeID = new System.Windows.Forms.Label();
			this.PipeIDEdit = new System.Windows.Forms.TextBox();
			this.LengthUnitCombo = new System.Windows.Forms.ComboBox();
			this.AdjFacLabel = new System.Windows.Forms.Label();
			this.AdjFacEdit = new System.Windows.Forms.TextBox();
			this.GainLabel = new System.Windows.Forms.Label();
			this.GainCombo = new System.Windows.Forms.ComboBox();
			this.DampingLabel = new System.Windows.Forms.Label();
			this.DampingCombo = new System.Windows.Forms.ComboBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.StepLabel = new System.Windows.Forms.Label();
			this.StepRespCombo = new System.Windows.Forms.ComboBox();
			this.StepPersistLabel = new System.Windows.Forms.Label();
			this.StepPersistCombo = new System.Windows.Forms.ComboBox();
			this.DampPersistLabel = new System.Windows.Forms.Label();
			this.DampPersistCombo = new System.Windows.Forms.ComboBox();
			this.AppTypeLabel = new System.Windows.Forms.Label();
			this.AppTypeCombo = new System.Windows.Forms.ComboBox();
			this.DefaultLabel = new System.Windows.Forms.Label();
			this.DefaultBox = new System.Windows.Forms.ComboBox();
			this.UnitVolumeLabel = new System.Windows.Forms.Label();
			this.UnitVolumeCombo = new System.Windows.Forms.ComboBox();
			this.UnitTimeLabel = new System.Windows.Forms.Label();
			this.UnitTimeCombo = new System.Windows.Forms.ComboBox();
			this.ModbusAddrLabel = new System.Windows.Forms.Label();
			this.ModbusSlaveIDBox = new System.Windows.Forms.TextBox();
			this.AccessLevelLabel = new System.Windows.Forms.Label();
			this.AccessLevelCombo = new System.Windows.Forms.ComboBox();
			this.UserSetButton = new System.Windows.Forms.Button();
			this.DeviceSettingsLabel = new System.Windows.Forms.Label();
			this.mALowLabel = new System.Windows.Forms.Label();
			this.mALowBox = new System.Windows.Forms.TextBox();
			this.mAHighLabel = new System.Windows.Forms.Label();
			this.mAHighBox = new System.Windows.Forms.TextBox();
			this.FlowLowLabel = new System.Windows.Forms.Label();
			this.FlowLowBox = new System.Windows.Forms.TextBox();
			this.FlowHighLabel = new System.Windows.Forms.Label();
			this.FlowHighBox = new System.Windows.Forms.TextBox();
			this.LowTrimLabel = new System.Windows.Forms.Label();
			this.LowTrimBox = new System.Windows.Forms.TextBox();
			this.HighTrimLabel = new System.Windows.Forms.Label();
			this.HighTrimBox = new System.Windows.Forms.TextBox();
			this.ManualParamLabel = new System.Windows.Forms.Label();
			this.ParamAddressLabel = new System.Windows.Forms.Label();
			this.ParamAddressBox = new System.Windows.Forms.TextBox();
			this.ParamValueLabel = new System.Windows.Forms.Label();
			this.ParamValueBox = new System.Windows.Forms.TextBox();
			this.QueryParamButton = new System.Windows.Forms.Button();
			this.ParamSendButton = new System.Windows.Forms.Button();
			this.RegistersLabel = new System.Windows.Forms.Label();
			this.GetButton = new System.Windows.Forms.Button();
			this.ClearButton = new System.Windows.Forms.Button();
			this.CalibrationLabel = new System.Windows.Forms.Label();
			this.CalibrateButton = new System.Windows.Forms.Button();
			this.NoiseLogCheckBox = new System.Windows.Forms.CheckBox();
			this.SimFlowCombo = new System.Windows.Forms.ComboBox();
			this.QCLabel = new System.Windows.Forms.Label();
			this.QCComLabel = new System.Windows.Forms.Label();
			this.TraceGraph = new ZedGraph.ZedGraphControl();
			this.TraceFlowRateDisplay = new System.Windows.Forms.Label();
			this.TraceVolumetricText = new System.Windows.Forms.Label();
			this.ParamBox = new System.Windows.Forms.TextBox();
			this.FlowHistoryLabel = new System.Windows.Forms.Label();
			this.RecordGraph = new ZedGraph.ZedGraphControl();
			this.DeviceBulbLabel = new System.Windows.Forms.Label();
			this.FlowBulbLabel = new System.Windows.Forms.Label();
			this.SystemBulbLabel = new System.Windows.Forms.Label();
			this.ProductLabel = new System.Windows.Forms.Label();
			this.RecordFlowRateDisplay = new System.Windows.Forms.Label();
			this.RecordVolumetricText = new System.Windows.Forms.Label();
			this.RecordFlowLabel = new System.Windows.Forms.Label();
			this.RecordFlowRateDisplay2 = new System.Windows.Forms.Label();
			this.RecordVolumetricText2 = new System.Windows.Forms.Label();
			this.RecordFlow2Label = new System.Windows.Forms.Label();
			this.SiteLabel = new System.Windows.Forms.Label();
			this.SiteText = new System.Windows.Forms.Label();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.shapeContainer1 = new Microsoft.VisualBasic.PowerPacks.ShapeContainer();
			this.DeviceBulb = new Microsoft.VisualBasic.PowerPacks.OvalShape();
			this.FlowBulb = new Microsoft.VisualBasic.PowerPacks.OvalShape();
			this.SystemBulb = new Microsoft.VisualBasic.PowerPacks.OvalShape();
			this.rectangleShape1 = new Microsoft.VisualBasic.PowerPacks.RectangleShape();
			this.rectangleShape2 = new Microsoft.VisualBasic.PowerPacks.RectangleShape();
			this.lineShape1 = new Microsoft.VisualBasic.PowerPacks.LineShape();
			this.menuStrip1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.TabControl.SuspendLayout();
			this.FlowTab.SuspendLayout();
			this.ParamTab.SuspendLayout();
			this.TraceTab.SuspendLayout();
			this.TerminalTab.SuspendLayout();
			this.RecordTab.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.setupToolStripMenuItem,
			this.systemToolStripMenuItem,
			this.toolsToolStripMenuItem,
			this.aboutToolStripMenuItem});
			this.menuStrip1.Dock = System.Windows.Forms.DockStyle.Top;
			this.menuStrip1.Name = "menuStrip1";
			// 
			// setupToolStripMenuItem
			// 
			this.setupToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.serialPortRS232ToolStripMenuItem,
			this.setDefaultFolderToolStripMenuItem,
			this.languageToolStripMenuItem,
			this.recordingIntervalToolStripMenuItem,
			this.clearFlowRecordChartToolStripMenuItem});
			this.setupToolStripMenuItem.Text = "Setup";
			this.setupToolStripMenuItem.Name = "setupToolStripMenuItem";
			this.setupToolStripMenuItem.Click += new System.EventHandler(this.setupToolStripMenuItem_Click);
			// 
			// serialPortRS232ToolStripMenuItem
			// 
			this.serialPortRS232ToolStripMenuItem.Text = "Serial Port (RS232)";
			this.serialPortRS232ToolStripMenuItem.Name = "serialPortRS232ToolStripMenuItem";
			this.serialPortRS232ToolStripMenuItem.Click += new System.EventHandler(this.serialPortRS232ToolStripMenuItem_Click);
			// 
			// setDefaultFolderToolStripMenuItem
			// 
			this.setDefaultFolderToolStripMenuItem.Text = "Set Default Folder";
			this.setDefaultFolderToolStripMenuItem.Name = "setDefaultFolderToolStripMenuItem";
			this.setDefaultFolderToolStripMenuItem.Click += new System.EventHandler(this.setDefaultFolderToolStripMenuItem_Click);
			// 
			// languageToolStripMenuItem
			// 
			this.languageToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.englishToolStripMenuItem,
			this.newLanguageToolStripMenuItem});
			this.languageToolStripMenuItem.Text = "Language";
			this.languageToolStripMenuItem.Name = "languageToolStripMenuItem";
			// 
			// englishToolStripMenuItem
			// 
			this.englishToolStripMenuItem.Text = "English";
			this.englishToolStripMenuItem.Name = "englishToolStripMenuItem";
			this.englishToolStripMenuItem.Click += new System.EventHandler(this.englishToolStripMenuItem_Click);
			// 
			// newLanguageToolStripMenuItem
			// 
			this.newLanguageToolStripMenuItem.Text = "Spanish";
			this.newLanguageToolStripMenuItem.Name = "newLanguageToolStripMenuItem";
			this.newLanguageToolStripMenuItem.Click += new System.EventHandler(this.newLanguageToolStripMenuItem_Click);
			// 
			// recordingIntervalToolStripMenuItem
			// 
			this.recordingIntervalToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.sec1ToolStripMenuItem,
			this.sec2ToolStripMenuItem,
			this.sec5ToolStripMenuItem,
			this.sec10ToolStripMenuItem,
			this.sec30ToolStripMenuItem});
			this.recordingIntervalToolStripMenuItem.Text = "Recording Interval";
			this.recordingIntervalToolStripMenuItem.Name = "recordingIntervalToolStripMenuItem";
			// 
			// sec1ToolStripMenuItem
			// 
			this.sec1ToolStripMenuItem.Text = "1 sec";
			this.sec1ToolStripMenuItem.Name = "sec1ToolStripMenuItem";
			this.sec1ToolStripMenuItem.Click += new System.EventHandler(this.sec1ToolStripMenuItem_Click);
			// 
			// sec2ToolStripMenuItem
			// 
			this.sec2ToolStripMenuItem.Text = "2 sec";
			this.sec2ToolStripMenuItem.Name = "sec2ToolStripMenuItem";
			this.sec2ToolStripMenuItem.Click += new System.EventHandler(this.sec2ToolStripMenuItem_Click);
			// 
			// sec5ToolStripMenuItem
			// 
			this.sec5ToolStripMenuItem.Text = "5 sec";
			this.sec5ToolStripMenuItem.Name = "sec5ToolStripMenuItem";
			this.sec5ToolStripMenuItem.Click += new System.EventHandler(this.sec5ToolStripMenuItem_Click);
			// 
			// sec10ToolStripMenuItem
			// 
			this.sec10ToolStripMenuItem.Text = "10 sec";
			this.sec10ToolStripMenuItem.Name = "sec10ToolStripMenuItem";
			this.sec10ToolStripMenuItem.Click += new System.EventHandler(this.sec10ToolStripMenuItem_Click);
			// 
			// sec30ToolStripMenuItem
			// 
			this.sec30ToolStripMenuItem.Text = "30 sec";
			this.sec30ToolStripMenuItem.Name = "sec30ToolStripMenuItem";
			this.sec30ToolStripMenuItem.Click += new System.EventHandler(this.sec30ToolStripMenuItem_Click);
			// 
			// clearFlowRecordChartToolStripMenuItem
			// 
			this.clearFlowRecordChartToolStripMenuItem.Text = "Clear Flow Record Chart";
			this.clearFlowRecordChartToolStripMenuItem.Name = "clearFlowRecordChartToolStripMenuItem";
			this.clearFlowRecordChartToolStripMenuItem.Click += new System.EventHandler(this.clearFlowRecordChartToolStripMenuItem_Click);
			// 
			// systemToolStripMenuItem
			// 
			this.systemToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.saveParametersFromDeviceToolStripMenuItem,
			this.loadParametersToDeviceToolStripMenuItem,
			this.bootloaderToolStripMenuItem,
			this.resetToolStripMenuItem,
			this.deviceFactoryResetToolStripMenuItem});
			this.systemToolStripMenuItem.Text = "System";
			this.systemToolStripMenuItem.Name = "systemToolStripMenuItem";
			// 
			// saveParametersFromDeviceToolStripMenuItem
			// 
			this.saveParametersFromDeviceToolStripMenuItem.Text = "Save Parameters from Device";
			this.saveParametersFromDeviceToolStripMenuItem.Name = "saveParametersFromDeviceToolStripMenuItem";
			this.saveParametersFromDeviceToolStripMenuItem.Click += new System.EventHandler(this.saveParametersFromDeviceToolStripMenuItem_Click);
			// 
			// loadParametersToDeviceToolStripMenuItem
			// 
			this.loadParametersToDeviceToolStripMenuItem.Text = "Load Parameters to Device";
			this.loadParametersToDeviceToolStripMenuItem.Name = "loadParametersToDeviceToolStripMenuItem";
			this.loadParametersToDeviceToolStripMenuItem.Click += new System.EventHandler(this.loadParametersToDeviceToolStripMenuItem_Click);
			// 
			// bootloaderToolStripMenuItem
			// 
			this.bootloaderToolStripMenuItem.Text = "Bootloader";
			this.bootloaderToolStripMenuItem.Enabled = false;
			this.bootloaderToolStripMenuItem.Name = "bootloaderToolStripMenuItem";
			this.bootloaderToolStripMenuItem.Click += new System.EventHandler(this.bootloaderToolStripMenuItem_Click);
			// 
			// resetToolStripMenuItem
			// 
			this.resetToolStripMenuItem.Text = "Reset";
			this.resetToolStripMenuItem.Enabled = false;
			this.resetToolStripMenuItem.Name = "resetToolStripMenuItem";
			this.resetToolStripMenuItem.Click += new System.EventHandler(this.resetToolStripMenuItem_Click);
			// 
			// deviceFactoryResetToolStripMenuItem
			// 
			this.deviceFactoryResetToolStripMenuItem.Text = "Device Factory Reset";
			this.deviceFactoryResetToolStripMenuItem.Name = "deviceFactoryResetToolStripMenuItem";
			this.deviceFactoryResetToolStripMenuItem.Click += new System.EventHandler(this.deviceFactoryResetToolStripMenuItem_Click);
			// 
			// toolsToolStripMenuItem
			// 
			this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.exportDataCsvToolStripMenuItem,
			this.ChartDataToolStripMenuItem,
			this.modbusToPC485ToolStripMenuItem,
			this.writeModbusRegisterToolStripMenuItem,
			this.administratorModeToolStripMenuItem,
			this.advancedTestOptionsToolStripMenuItem});
			this.toolsToolStripMenuItem.Text = "Tools";
			this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
			// 
			// exportDataCsvToolStripMenuItem
			// 
			this.exportDataCsvToolStripMenuItem.Text = "Export Data to CSV";
			this.exportDataCsvToolStripMenuItem.Name = "exportDataCsvToolStripMenuItem";
			this.exportDataCsvToolStripMenuItem.Click += new System.EventHandler(this.exportDataCsvToolStripMenuItem_Click);
			// 
			// ChartDataToolStripMenuItem
			// 
			this.ChartDataToolStripMenuItem.Text = "Chart Data";
			this.ChartDataToolStripMenuItem.Name = "ChartDataToolStripMenuItem";
			this.ChartDataToolStripMenuItem.Click += new System.EventHandler(this.ChartDataToolStripMenuItem_Click);
			// 
			// modbusToPC485ToolStripMenuItem
			// 
			this.modbusToPC485ToolStripMenuItem.Text = "Modbus to PC/485";
			this.modbusToPC485ToolStripMenuItem.Name = "modbusToPC485ToolStripMenuItem";
			this.modbusToPC485ToolStripMenuItem.Click += new System.EventHandler(this.modbusToPC485ToolStripMenuItem_Click);
			// 
			// writeModbusRegisterToolStripMenuItem
			// 
			this.writeModbusRegisterToolStripMenuItem.Text = "Write Modbus Register";
			this.writeModbusRegisterToolStripMenuItem.Name = "writeModbusRegisterToolStripMenuItem";
			this.writeModbusRegisterToolStripMenuItem.Click += new System.EventHandler(this.writeModbusRegisterToolStripMenuItem_Click);
			// 
			// administratorModeToolStripMenuItem
			// 
			this.administratorModeToolStripMenuItem.Text = "Administrator Mode";
			this.administratorModeToolStripMenuItem.Name = "administratorModeToolStripMenuItem";
			this.administratorModeToolStripMenuItem.Click += new System.EventHandler(this.administratorModeToolStripMenuItem_Click);
			// 
			// advancedTestOptionsToolStripMenuItem
			// 
			this.advancedTestOptionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.testScoringSystemToolStripMenuItem,
			this.scoringSystemOptionsToolStripMenuItem});
			this.advancedTestOptionsToolStripMenuItem.Text = "Advanced Test Options";
			this.advancedTestOptionsToolStripMenuItem.Visible = false;
			this.advancedTestOptionsToolStripMenuItem.Name = "advancedTestOptionsToolStripMenuItem";
			// 
			// testScoringSystemToolStripMenuItem
			// 
			this.testScoringSystemToolStripMenuItem.Text = "Test Scoring System";
			this.testScoringSystemToolStripMenuItem.CheckOnClick = true;
			this.testScoringSystemToolStripMenuItem.Visible = false;
			this.testScoringSystemToolStripMenuItem.Name = "testScoringSystemToolStripMenuItem";
			this.testScoringSystemToolStripMenuItem.CheckedChanged += new System.EventHandler(this.testScoringSystemToolStripMenuItem_CheckedChanged);
			// 
			// scoringSystemOptionsToolStripMenuItem
			// 
			this.scoringSystemOptionsToolStripMenuItem.Text = "Scoring System Options";
			this.scoringSystemOptionsToolStripMenuItem.Name = "scoringSystemOptionsToolStripMenuItem";
			this.scoringSystemOptionsToolStripMenuItem.Click += new System.EventHandler(this.scoringSystemOptionsToolStripMenuItem_Click);
			// 
			// aboutToolStripMenuItem
			// 
			this.aboutToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.flowPulsePCToolStripMenuItem,
			this.flowPulseDeviceToolStripMenuItem,
			this.dataFolderToolStripMenuItem});
			this.aboutToolStripMenuItem.Text = "About";
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			// 
			// flowPulsePCToolStripMenuItem
			// 
			this.flowPulsePCToolStripMenuItem.Text = "FlowPulse PC";
			this.flowPulsePCToolStripMenuItem.Name = "flowPulsePCToolStripMenuItem";
			this.flowPulsePCToolStripMenuItem.Click += new System.EventHandler(this.flowPulsePCToolStripMenuItem_Click);
			// 
			// flowPulseDeviceToolStripMenuItem
			// 
			this.flowPulseDeviceToolStripMenuItem.Text = "FlowPulse Device";
			this.flowPulseDeviceToolStripMenuItem.Name = "flowPulseDeviceToolStripMenuItem";
			this.flowPulseDeviceToolStripMenuItem.Click += new System.EventHandler(this.flowPulseDeviceToolStripMenuItem_Click);
			// 
			// dataFolderToolStripMenuItem
			// 
			this.dataFolderToolStripMenuItem.Text = "Data Folder";
			this.dataFolderToolStripMenuItem.Name = "dataFolderToolStripMenuItem";
			this.dataFolderToolStripMenuItem.Click += new System.EventHandler(this.dataFolderToolStripMenuItem_Click);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.RecordFlow2Label);
			this.panel1.Controls.Add(this.RecordVolumetricText2);
			this.panel1.Controls.Add(this.RecordFlowRateDisplay2);
			this.panel1.Controls.Add(this.RecordFlowLabel);
			this.panel1.Controls.Add(this.RecordVolumetricText);
			this.panel1.Controls.Add(this.RecordFlowRateDisplay);
			this.panel1.Controls.Add(this.ProductLabel);
			this.panel1.Controls.Add(this.ExitButton);
			this.panel1.Controls.Add(this.ChartButton);
			this.panel1.Controls.Add(this.PlusButton);
			this.panel1.Controls.Add(this.MinusButton);
			this.panel1.Controls.Add(this.ReplayButton);
			this.panel1.Controls.Add(this.TraceButton);
			this.panel1.Controls.Add(this.RecordButton);
			this.panel1.Controls.Add(this.ConnectDeviceButton);
			this.panel1.Location = new System.Drawing.Point(0, 24);
			this.panel1.Size = new System.Drawing.Size(1010, 56);
			this.panel1.BackColor = System.Drawing.Color.DarkSlateGray;
			this.panel1.Name = "panel1";
			// 
			// ConnectDeviceButton
			// 
			this.ConnectDeviceButton.Location = new System.Drawing.Point(6, 3);
			this.ConnectDeviceButton.Size = new System.Drawing.Size(60, 50);
			this.ConnectDeviceButton.Text = "Connect";
			this.ConnectDeviceButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ConnectDeviceButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
			this.ConnectDeviceButton.FlatAppearance.BorderSize = 2;
			this.ConnectDeviceButton.ForeColor = System.Drawing.Color.White;
			this.ConnectDeviceButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.ConnectDeviceButton.BackgroundImage = global::FlowPulsePC.Properties.Resources.Connect;
			this.ConnectDeviceButton.Name = "ConnectDeviceButton";
			this.ConnectDeviceButton.Click += new System.EventHandler(this.ConnectDeviceButton_Click);
			// 
			// RecordButton
			// 
			this.RecordButton.Location = new System.Drawing.Point(70, 3);
			this.RecordButton.Size = new System.Drawing.Size(60, 50);
			this.RecordButton.Text = "Record";
			this.RecordButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.RecordButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
			this.RecordButton.FlatAppearance.BorderSize = 2;
			this.RecordButton.ForeColor = System.Drawing.Color.White;
			this.RecordButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.RecordButton.BackgroundImage = global::FlowPulsePC.Properties.Resources.SaveOff;
			this.RecordButton.Name = "RecordButton";
			this.RecordButton.Click += new System.EventHandler(this.RecordButton_Click);
			// 
			// TraceButton
			// 
			this.TraceButton.Location = new System.Drawing.Point(134, 3);
			this.TraceButton.Size = new System.Drawing.Size(60, 50);
			this.TraceButton.Text = "Trace";
			this.TraceButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.TraceButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
			this.TraceButton.FlatAppearance.BorderSize = 2;
			this.TraceButton.ForeColor = System.Drawing.Color.White;
			this.TraceButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.TraceButton.BackgroundImage = global::FlowPulsePC.Properties.Resources.PlotTrace;
			this.TraceButton.Name = "TraceButton";
			this.TraceButton.Click += new System.EventHandler(this.TraceButton_Click);
			// 
			// ReplayButton
			// 
			this.ReplayButton.Location = new System.Drawing.Point(198, 3);
			this.ReplayButton.Size = new System.Drawing.Size(60, 50);
			this.ReplayButton.Text = "Replay";
			this.ReplayButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ReplayButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
			this.ReplayButton.FlatAppearance.BorderSize = 2;
			this.ReplayButton.ForeColor = System.Drawing.Color.White;
			this.ReplayButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.ReplayButton.BackgroundImage = global::FlowPulsePC.Properties.Resources.Replay;
			this.ReplayButton.Name = "ReplayButton";
			this.ReplayButton.Click += new System.EventHandler(this.ReplayButton_Click);
			// 
			// MinusButton
			// 
			this.MinusButton.Location = new System.Drawing.Point(262, 3);
			this.MinusButton.Size = new System.Drawing.Size(60, 50);
			this.MinusButton.Text = "-";
			this.MinusButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.MinusButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
			this.MinusButton.FlatAppearance.BorderSize = 2;
			this.MinusButton.ForeColor = System.Drawing.Color.White;
			this.MinusButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.MinusButton.BackgroundImage = global::FlowPulsePC.Properties.Resources.Minus;
			this.MinusButton.Name = "MinusButton";
			this.MinusButton.Click += new System.EventHandler(this.MinusButton_Click);
			// 
			// PlusButton
			// 
			this.PlusButton.Location = new System.Drawing.Point(326, 3);
			this.PlusButton.Size = new System.Drawing.Size(60, 50);
			this.PlusButton.Text = "+";
			this.PlusButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.PlusButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
			this.PlusButton.FlatAppearance.BorderSize = 2;
			this.PlusButton.ForeColor = System.Drawing.Color.White;
			this.PlusButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.PlusButton.BackgroundImage = global::FlowPulsePC.Properties.Resources.Plus;
			this.PlusButton.Name = "PlusButton";
			this.PlusButton.Click += new System.EventHandler(this.PlusButton_Click);
			// 
			// ChartButton
			// 
			this.ChartButton.Location = new System.Drawing.Point(390, 3);
			this.ChartButton.Size = new System.Drawing.Size(60, 50);
			this.ChartButton.Text = "Chart";
			this.ChartButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ChartButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
			this.ChartButton.FlatAppearance.BorderSize = 2;
			this.ChartButton.ForeColor = System.Drawing.Color.White;
			this.ChartButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.ChartButton.Name = "ChartButton";
			this.ChartButton.Click += new System.EventHandler(this.ChartButton_Click);
			// 
			// ExitButton
			// 
			this.ExitButton.Location = new System.Drawing.Point(454, 3);
			this.ExitButton.Size = new System.Drawing.Size(60, 50);
			this.ExitButton.Text = "Exit";
			this.ExitButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ExitButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
			this.ExitButton.FlatAppearance.BorderSize = 2;
			this.ExitButton.ForeColor = System.Drawing.Color.White;
			this.ExitButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.ExitButton.BackgroundImage = global::FlowPulsePC.Properties.Resources.Exit;
			this.ExitButton.Name = "ExitButton";
			this.ExitButton.Click += new System.EventHandler(this.ExitButton_Click);
			// 
			// TabControl
			// 
			this.TabControl.Controls.Add(this.FlowTab);
			this.TabControl.Controls.Add(this.ParamTab);
			this.TabControl.Controls.Add(this.TraceTab);
			this.TabControl.Controls.Add(this.TerminalTab);
			this.TabControl.Controls.Add(this.RecordTab);
			this.TabControl.Location = new System.Drawing.Point(0, 82);
			this.TabControl.Size = new System.Drawing.Size(1010, 612);
			this.TabControl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
			this.TabControl.ItemSize = new System.Drawing.Size(150, 30);
			this.TabControl.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.TabControl.Name = "TabControl";
			this.TabControl.SelectedIndexChanged += new System.EventHandler(this.TabControl_SelectedIndexChanged);
			// 
			// FlowTab
			// 
			this.FlowTab.Controls.Add(this.SiteText);
			this.FlowTab.Controls.Add(this.SiteLabel);
			this.FlowTab.Controls.Add(this.SystemBulbLabel);
			this.FlowTab.Controls.Add(this.FlowBulbLabel);
			this.FlowTab.Controls.Add(this.DeviceBulbLabel);
			this.FlowTab.Controls.Add(this.SpikeStatusLabel);
			this.FlowTab.Controls.Add(this.RecordFlowRateDisplay_r);
			this.FlowTab.Controls.Add(this.AreaThreshDisplay);
			this.FlowTab.Controls.Add(this.label28);
			this.FlowTab.Controls.Add(this.DelIndexDisplay);
			this.FlowTab.Controls.Add(this.label20);
			this.FlowTab.Controls.Add(this.stddev);
			this.FlowTab.Controls.Add(this.label19);
			this.FlowTab.Controls.Add(this.Flow_r);
			this.FlowTab.Controls.Add(this.label30);
			this.FlowTab.Controls.Add(this.FlowRateDisplay_abs);
			this.FlowTab.Controls.Add(this.timestamp);
			this.FlowTab.Controls.Add(this.ClockLabel);
			this.FlowTab.Controls.Add(this.FlowTimeUnitCombo);
			this.FlowTab.Controls.Add(this.FlowDistUnitCombo);
			this.FlowTab.Controls.Add(this.TiltAngle);
			this.FlowTab.Controls.Add(this.TiltAngleLabel);
			this.FlowTab.Controls.Add(this.mAOutputText);
			this.FlowTab.Controls.Add(this.mALabel);
			this.FlowTab.Controls.Add(this.ConfidenceValue);
			this.FlowTab.Controls.Add(this.ConfidenceBar);
			this.FlowTab.Controls.Add(this.ConfidenceLabel);
			this.FlowTab.Controls.Add(this.SignalStrengthValue);
			this.FlowTab.Controls.Add(this.SigStrengthBar);
			this.FlowTab.Controls.Add(this.SigStrengthLabel);
			this.FlowTab.Controls.Add(this.LengthUnitDisplay);
			this.FlowTab.Controls.Add(this.PipeIDDisplay);
			this.FlowTab.Controls.Add(this.PipeIDDisplayLabel);
			this.FlowTab.Controls.Add(this.VolumetricText);
			this.FlowTab.Controls.Add(this.FlowRateDisplay);
			this.FlowTab.Controls.Add(this.FlowRateLabel);
			this.FlowTab.Controls.Add(this.shapeContainer1);
			this.FlowTab.Text = "Flow";
			this.FlowTab.BackColor = System.Drawing.Color.Snow;
			this.FlowTab.Name = "FlowTab";
			this.FlowTab.Click += new System.EventHandler(this.FlowTab_Click_1);
			this.FlowTab.Paint += new System.Windows.Forms.PaintEventHandler(this.Form1_Paint);
			// 
			// ParamTab
			// 
			this.ParamTab.Controls.Add(this.QCComLabel);
			this.ParamTab.Controls.Add(this.QCLabel);
			this.ParamTab.Controls.Add(this.SimFlowCombo);
			this.ParamTab.Controls.Add(this.NoiseLogCheckBox);
			this.ParamTab.Controls.Add(this.CalibrateButton);
			this.ParamTab.Controls.Add(this.CalibrationLabel);
			this.ParamTab.Controls.Add(this.ClearButton);
			this.ParamTab.Controls.Add(this.GetButton);
			this.ParamTab.Controls.Add(this.RegistersLabel);
			this.ParamTab.Controls.Add(this.ParamSendButton);
			this.ParamTab.Controls.Add(this.QueryParamButton);
			this.ParamTab.Controls.Add(this.ParamValueBox);
			this.ParamTab.Controls.Add(this.ParamValueLabel);
			this.ParamTab.Controls.Add(this.ParamAddressBox);
			this.ParamTab.Controls.Add(this.ParamAddressLabel);
			this.ParamTab.Controls.Add(this.ManualParamLabel);
			this.ParamTab.Controls.Add(this.HighTrimBox);
			this.ParamTab.Controls.Add(this.HighTrimLabel);
			this.ParamTab.Controls.Add(this.LowTrimBox);
			this.ParamTab.Controls.Add(this.LowTrimLabel);
			this.ParamTab.Controls.Add(this.FlowHighBox);
			this.ParamTab.Controls.Add(this.FlowHighLabel);
			this.ParamTab.Controls.Add(this.FlowLowBox);
			this.ParamTab.Controls.Add(this.FlowLowLabel);
			this.ParamTab.Controls.Add(this.mAHighBox);
			this.ParamTab.Controls.Add(this.mAHighLabel);
			this.ParamTab.Controls.Add(this.mALowBox);
			this.ParamTab.Controls.Add(this.mALowLabel);
			this.ParamTab.Controls.Add(this.DeviceSettingsLabel);
			this.ParamTab.Controls.Add(this.UserSetButton);
			this.ParamTab.Controls.Add(this.AccessLevelCombo);
			this.ParamTab.Controls.Add(this.AccessLevelLabel);
			this.ParamTab.Controls.Add(this.ModbusSlaveIDBox);
			this.ParamTab.Controls.Add(this.ModbusAddrLabel);
			this.ParamTab.Controls.Add(this.UnitTimeCombo);
			this.ParamTab.Controls.Add(this.UnitTimeLabel);
			this.ParamTab.Controls.Add(this.UnitVolumeCombo);
			this.ParamTab.Controls.Add(this.UnitVolumeLabel);
			this.ParamTab.Controls.Add(this.DefaultBox);
			this.ParamTab.Controls.Add(this.DefaultLabel);
			this.ParamTab.Controls.Add(this.AppTypeCombo);
			this.ParamTab.Controls.Add(this.AppTypeLabel);
			this.ParamTab.Controls.Add(this.groupBox1);
			this.ParamTab.Controls.Add(this.DampingCombo);
			this.ParamTab.Controls.Add(this.DampingLabel);
			this.ParamTab.Controls.Add(this.GainCombo);
			this.ParamTab.Controls.Add(this.GainLabel);
			this.ParamTab.Controls.Add(this.AdjFacEdit);
			this.ParamTab.Controls.Add(this.AdjFacLabel);
			this.ParamTab.Controls.Add(this.LengthUnitCombo);
			this.ParamTab.Controls.Add(this.PipeIDEdit);
			this.ParamTab.Controls.Add(this.PipeID);
			this.ParamTab.Text = "Parameters";
			this.ParamTab.BackColor = System.Drawing.Color.Snow;
			this.ParamTab.Name = "ParamTab";
			this.ParamTab.Click += new System.EventHandler(this.ParamTab_Click);
			this.ParamTab.Leave += new System.EventHandler(this.ParamTab_Leave);
			// 
			// TraceTab
			// 
			this.TraceTab.Controls.Add(this.TraceVolumetricText);
			this.TraceTab.Controls.Add(this.TraceFlowRateDisplay);
			this.TraceTab.Controls.Add(this.TraceGraph);
			this.TraceTab.Text = "Trace";
			this.TraceTab.BackColor = System.Drawing.Color.Snow;
			this.TraceTab.Name = "TraceTab";
			this.TraceTab.Click += new System.EventHandler(this.TraceTab_Click);
			// 
			// TerminalTab
			// 
			this.TerminalTab.Controls.Add(this.ParamBox);
			this.TerminalTab.Text = "Terminal";
			this.TerminalTab.BackColor = System.Drawing.Color.Snow;
			this.TerminalTab.Name = "TerminalTab";
			this.TerminalTab.Click += new System.EventHandler(this.TerminalTab_Click);
			// 
			// RecordTab
			// 
			this.RecordTab.Controls.Add(this.RecordGraph);
			this.RecordTab.Controls.Add(this.FlowHistoryLabel);
			this.RecordTab.Text = "Record";
			this.RecordTab.BackColor = System.Drawing.Color.Snow;
			this.RecordTab.Name = "RecordTab";
			// 
			// FlowRateLabel
			// 
			this.FlowRateLabel.Location = new System.Drawing.Point(410, 53);
			this.FlowRateLabel.AutoSize = true;
			this.FlowRateLabel.Font = new System.Drawing.Font("Verdana", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FlowRateLabel.Text = "Flow Velocity";
			this.FlowRateLabel.Name = "FlowRateLabel";
			// 
			// FlowRateDisplay
			// 
			this.FlowRateDisplay.Location = new System.Drawing.Point(410, 95);
			this.FlowRateDisplay.Size = new System.Drawing.Size(250, 60);
			this.FlowRateDisplay.Font = new System.Drawing.Font("Verdana", 30F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FlowRateDisplay.ForeColor = System.Drawing.Color.MediumBlue;
			this.FlowRateDisplay.Text = "0.0";
			this.FlowRateDisplay.Name = "FlowRateDisplay";
			this.FlowRateDisplay.TextChanged += new System.EventHandler(this.FlowRateDisplay_TextChanged);
			// 
			// VolumetricText
			// 
			this.VolumetricText.Location = new System.Drawing.Point(665, 115);
			this.VolumetricText.AutoSize = true;
			this.VolumetricText.Font = new System.Drawing.Font("Verdana", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.VolumetricText.Text = "m/s";
			this.VolumetricText.Name = "VolumetricText";
			// 
			// PipeIDDisplayLabel
			// 
			this.PipeIDDisplayLabel.Location = new System.Drawing.Point(410, 185);
			this.PipeIDDisplayLabel.AutoSize = true;
			this.PipeIDDisplayLabel.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.PipeIDDisplayLabel.Text = "Pipe ID";
			this.PipeIDDisplayLabel.Name = "PipeIDDisplayLabel";
			// 
			// PipeIDDisplay
			// 
			this.PipeIDDisplay.Location = new System.Drawing.Point(580, 182);
			this.PipeIDDisplay.Size = new System.Drawing.Size(70, 26);
			this.PipeIDDisplay.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.PipeIDDisplay.ReadOnly = true;
			this.PipeIDDisplay.Name = "PipeIDDisplay";
			// 
			// LengthUnitDisplay
			// 
			this.LengthUnitDisplay.Location = new System.Drawing.Point(655, 182);
			this.LengthUnitDisplay.Size = new System.Drawing.Size(45, 26);
			this.LengthUnitDisplay.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LengthUnitDisplay.ReadOnly = true;
			this.LengthUnitDisplay.Text = "mm";
			this.LengthUnitDisplay.Name = "LengthUnitDisplay";
			// 
			// SigStrengthLabel
			// 
			this.SigStrengthLabel.Location = new System.Drawing.Point(410, 225);
			this.SigStrengthLabel.AutoSize = true;
			this.SigStrengthLabel.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.SigStrengthLabel.Text = "Signal Strength";
			this.SigStrengthLabel.Name = "SigStrengthLabel";
			// 
			// SigStrengthBar
			// 
			this.SigStrengthBar.Location = new System.Drawing.Point(580, 225);
			this.SigStrengthBar.Size = new System.Drawing.Size(150, 20);
			this.SigStrengthBar.Minimum = 0;
			this.SigStrengthBar.Maximum = 100;
			this.SigStrengthBar.Value = 1;
			this.SigStrengthBar.Name = "SigStrengthBar";
			// 
			// SignalStrengthValue
			// 
			this.SignalStrengthValue.Location = new System.Drawing.Point(740, 225);
			this.SignalStrengthValue.AutoSize = true;
			this.SignalStrengthValue.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.SignalStrengthValue.Text = "0";
			this.SignalStrengthValue.Name = "SignalStrengthValue";
			// 
			// ConfidenceLabel
			// 
			this.ConfidenceLabel.Location = new System.Drawing.Point(410, 260);
			this.ConfidenceLabel.AutoSize = true;
			this.ConfidenceLabel.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ConfidenceLabel.Text = "Confidence";
			this.ConfidenceLabel.Name = "ConfidenceLabel";
			// 
			// ConfidenceBar
			// 
			this.ConfidenceBar.Location = new System.Drawing.Point(580, 260);
			this.ConfidenceBar.Size = new System.Drawing.Size(150, 20);
			this.ConfidenceBar.Minimum = 0;
			this.ConfidenceBar.Maximum = 100;
			this.ConfidenceBar.Value = 1;
			this.ConfidenceBar.Name = "ConfidenceBar";
			// 
			// ConfidenceValue
			// 
			this.ConfidenceValue.Location = new System.Drawing.Point(740, 260);
			this.ConfidenceValue.AutoSize = true;
			this.ConfidenceValue.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ConfidenceValue.Text = "0";
			this.ConfidenceValue.Name = "ConfidenceValue";
			// 
			// mALabel
			// 
			this.mALabel.Location = new System.Drawing.Point(410, 295);
			this.mALabel.AutoSize = true;
			this.mALabel.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.mALabel.Text = "mA";
			this.mALabel.Name = "mALabel";
			// 
			// mAOutputText
			// 
			this.mAOutputText.Location = new System.Drawing.Point(580, 295);
			this.mAOutputText.AutoSize = true;
			this.mAOutputText.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.mAOutputText.Text = "0.0";
			this.mAOutputText.Name = "mAOutputText";
			// 
			// TiltAngleLabel
			// 
			this.TiltAngleLabel.Location = new System.Drawing.Point(410, 330);
			this.TiltAngleLabel.AutoSize = true;
			this.TiltAngleLabel.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.TiltAngleLabel.Text = "Tilt Angle";
			this.TiltAngleLabel.Visible = false;
			this.TiltAngleLabel.Name = "TiltAngleLabel";
			// 
			// TiltAngle
			// 
			this.TiltAngle.Location = new System.Drawing.Point(580, 330);
			this.TiltAngle.AutoSize = true;
			this.TiltAngle.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.TiltAngle.Text = "0.0";
			this.TiltAngle.Visible = false;
			this.TiltAngle.Name = "TiltAngle";
			// 
			// FlowDistUnitCombo
			// 
			this.FlowDistUnitCombo.Location = new System.Drawing.Point(410, 400);
			this.FlowDistUnitCombo.Size = new System.Drawing.Size(70, 24);
			this.FlowDistUnitCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.FlowDistUnitCombo.Items.AddRange(new object[] { "m", "mm", "ft" });
			this.FlowDistUnitCombo.SelectedIndex = 0;
			this.FlowDistUnitCombo.Name = "FlowDistUnitCombo";
			this.FlowDistUnitCombo.SelectedIndexChanged += new System.EventHandler(this.FlowDistUnitCombo_SelectedIndexChanged);
			// 
			// FlowTimeUnitCombo
			// 
			this.FlowTimeUnitCombo.Location = new System.Drawing.Point(490, 400);
			this.FlowTimeUnitCombo.Size = new System.Drawing.Size(70, 24);
			this.FlowTimeUnitCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.FlowTimeUnitCombo.Items.AddRange(new object[] { "s", "min", "h" });
			this.FlowTimeUnitCombo.SelectedIndex = 0;
			this.FlowTimeUnitCombo.Name = "FlowTimeUnitCombo";
			this.FlowTimeUnitCombo.SelectedIndexChanged += new System.EventHandler(this.FlowTimeUnitCombo_SelectedIndexChanged);
			// 
			// ClockLabel
			// 
			this.ClockLabel.Location = new System.Drawing.Point(20, 390);
			this.ClockLabel.AutoSize = true;
			this.ClockLabel.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ClockLabel.Text = "";
			this.ClockLabel.Name = "ClockLabel";
			// 
			// timestamp
			// 
			this.timestamp.Location = new System.Drawing.Point(20, 420);
			this.timestamp.Size = new System.Drawing.Size(300, 22);
			this.timestamp.ReadOnly = true;
			this.timestamp.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.timestamp.BackColor = System.Drawing.Color.Snow;
			this.timestamp.Name = "timestamp";
			// 
			// FlowRateDisplay_abs
			// 
			this.FlowRateDisplay_abs.Location = new System.Drawing.Point(20, 450);
			this.FlowRateDisplay_abs.Size = new System.Drawing.Size(300, 22);
			this.FlowRateDisplay_abs.ReadOnly = true;
			this.FlowRateDisplay_abs.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.FlowRateDisplay_abs.BackColor = System.Drawing.Color.Snow;
			this.FlowRateDisplay_abs.Name = "FlowRateDisplay_abs";
			// 
			// label30
			// 
			this.label30.Location = new System.Drawing.Point(410, 440);
			this.label30.AutoSize = true;
			this.label30.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label30.Text = "Flow_r:";
			this.label30.Visible = false;
			this.label30.Name = "label30";
			// 
			// Flow_r
			// 
			this.Flow_r.Location = new System.Drawing.Point(520, 440);
			this.Flow_r.AutoSize = true;
			this.Flow_r.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Flow_r.Text = "0.0";
			this.Flow_r.Visible = false;
			this.Flow_r.Name = "Flow_r";
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(410, 462);
			this.label19.AutoSize = true;
			this.label19.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label19.Text = "Std dev:";
			this.label19.Visible = false;
			this.label19.Name = "label19";
			// 
			// stddev
			// 
			this.stddev.Location = new System.Drawing.Point(520, 462);
			this.stddev.AutoSize = true;
			this.stddev.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.stddev.Text = "0";
			this.stddev.Visible = false;
			this.stddev.Name = "stddev";
			// 
			// label20
			// 
			this.label20.Location = new System.Drawing.Point(410, 484);
			this.label20.AutoSize = true;
			this.label20.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label20.Text = "DelIndex_r:";
			this.label20.Visible = false;
			this.label20.Name = "label20";
			// 
			// DelIndexDisplay
			// 
			this.DelIndexDisplay.Location = new System.Drawing.Point(520, 484);
			this.DelIndexDisplay.AutoSize = true;
			this.DelIndexDisplay.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.DelIndexDisplay.Text = "0";
			this.DelIndexDisplay.Visible = false;
			this.DelIndexDisplay.Name = "DelIndexDisplay";
			// 
			// label28
			// 
			this.label28.Location = new System.Drawing.Point(410, 506);
			this.label28.AutoSize = true;
			this.label28.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label28.Text = "Resets:";
			this.label28.Visible = false;
			this.label28.Name = "label28";
			// 
			// AreaThreshDisplay
			// 
			this.AreaThreshDisplay.Location = new System.Drawing.Point(520, 506);
			this.AreaThreshDisplay.AutoSize = true;
			this.AreaThreshDisplay.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.AreaThreshDisplay.Text = "0";
			this.AreaThreshDisplay.Visible = false;
			this.AreaThreshDisplay.Name = "AreaThreshDisplay";
			// 
			// RecordFlowRateDisplay_r
			// 
			this.RecordFlowRateDisplay_r.Location = new System.Drawing.Point(410, 528);
			this.RecordFlowRateDisplay_r.AutoSize = true;
			this.RecordFlowRateDisplay_r.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.RecordFlowRateDisplay_r.Text = "0.0";
			this.RecordFlowRateDisplay_r.Visible = false;
			this.RecordFlowRateDisplay_r.Name = "RecordFlowRateDisplay_r";
			// 
			// SpikeStatusLabel
			// 
			this.SpikeStatusLabel.Location = new System.Drawing.Point(520, 528);
			this.SpikeStatusLabel.AutoSize = true;
			this.SpikeStatusLabel.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.SpikeStatusLabel.Text = "Normal";
			this.SpikeStatusLabel.Visible = false;
			this.SpikeStatusLabel.Name = "SpikeStatusLabel";
			// 
			// PipeID
			// 
			this.PipeID.Location = new System.Drawing.Point(10, 15);
			this.PipeID.AutoSize = true;
			this.PipeID.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.PipeID.Text = "Pipe ID (mm):";
			this.PipeID.Name = "PipeID";
			this.PipeID.Click += new System.EventHandler(this.PipeID_Click);
			// 
			// PipeIDEdit
			// 
			this.PipeIDEdit.Location = new System.Drawing.Point(200, 12);
			this.PipeIDEdit.Size = new System.Drawing.Size(80, 24);
			this.PipeIDEdit.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.PipeIDEdit.Name = "PipeIDEdit";
			this.PipeIDEdit.Leave += new System.EventHandler(this.PipeIDEdit_Leave);
			// 
			// LengthUnitCombo
			// 
			this.LengthUnitCombo.Location = new System.Drawing.Point(290, 12);
			this.LengthUnitCombo.Size = new System.Drawing.Size(60, 24);
			this.LengthUnitCombo.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LengthUnitCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.LengthUnitCombo.Items.AddRange(new object[] { "mm", "in" });
			this.LengthUnitCombo.Name = "LengthUnitCombo";
			this.LengthUnitCombo.SelectedIndexChanged += new System.EventHandler(this.LengthUnitCombo_SelectedIndexChanged);
			// 
			// AdjFacLabel
			// 
			this.AdjFacLabel.Location = new System.Drawing.Point(10, 45);
			this.AdjFacLabel.AutoSize = true;
			this.AdjFacLabel.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.AdjFacLabel.Text = "Adjustment Factor:";
			this.AdjFacLabel.Name = "AdjFacLabel";
			this.AdjFacLabel.Click += new System.EventHandler(this.AdjFacLabel_Click);
			// 
			// AdjFacEdit
			// 
			this.AdjFacEdit.Location = new System.Drawing.Point(200, 42);
			this.AdjFacEdit.Size = new System.Drawing.Size(80, 24);
			this.AdjFacEdit.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.AdjFacEdit.Name = "AdjFacEdit";
			this.AdjFacEdit.Leave += new System.EventHandler(this.AdjFacEdit_Leave);
			// 
			// GainLabel
			// 
			this.GainLabel.Location = new System.Drawing.Point(10, 75);
			this.GainLabel.AutoSize = true;
			this.GainLabel.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.GainLabel.Text = "Sensitivity:";
			this.GainLabel.Name = "GainLabel";
			this.GainLabel.Click += new System.EventHandler(this.GainLabel_Click);
			// 
			// GainCombo
			// 
			this.GainCombo.Location = new System.Drawing.Point(200, 72);
			this.GainCombo.Size = new System.Drawing.Size(110, 24);
			this.GainCombo.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.GainCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.GainCombo.Items.AddRange(new object[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10" });
			this.GainCombo.Name = "GainCombo";
			this.GainCombo.SelectedIndexChanged += new System.EventHandler(this.GainCombo_SelectedIndexChanged);
			// 
			// DampingLabel
			// 
			this.DampingLabel.Location = new System.Drawing.Point(10, 105);
			this.DampingLabel.AutoSize = true;
			this.DampingLabel.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.DampingLabel.Text = "Damping:";
			this.DampingLabel.Name = "DampingLabel";
			// 
			// DampingCombo
			// 
			this.DampingCombo.Location = new System.Drawing.Point(200, 102);
			this.DampingCombo.Size = new System.Drawing.Size(110, 24);
			this.DampingCombo.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.DampingCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.DampingCombo.Items.AddRange(new object[] { "0", "2", "4", "6", "8", "10", "12", "14", "16", "18", "20", "22", "24", "26", "28", "30", "32", "34", "36", "38", "40", "42", "44", "46", "48", "50", "52", "54", "56", "58", "60" });
			this.DampingCombo.Name = "DampingCombo";
			this.DampingCombo.SelectedIndexChanged += new System.EventHandler(this.DampingCombo_SelectedIndexChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.DampPersistCombo);
			this.groupBox1.Controls.Add(this.DampPersistLabel);
			this.groupBox1.Controls.Add(this.StepPersistCombo);
			this.groupBox1.Controls.Add(this.StepPersistLabel);
			this.groupBox1.Controls.Add(this.StepRespCombo);
			this.groupBox1.Controls.Add(this.StepLabel);
			this.groupBox1.Location = new System.Drawing.Point(5, 130);
			this.groupBox1.Size = new System.Drawing.Size(380, 112);
			this.groupBox1.Name = "groupBox1";
			// 
			// StepLabel
			// 
			this.StepLabel.Location = new System.Drawing.Point(11, 20);
			this.StepLabel.AutoSize = true;
			this.StepLabel.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.StepLabel.Text = "Step Response:";
			this.StepLabel.Name = "StepLabel";
			// 
			// StepRespCombo
			// 
			this.StepRespCombo.Location = new System.Drawing.Point(195, 17);
			this.StepRespCombo.Size = new System.Drawing.Size(110, 24);
			this.StepRespCombo.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.StepRespCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.StepRespCombo.Name = "StepRespCombo";
			this.StepRespCombo.SelectedIndexChanged += new System.EventHandler(this.StepRespBox_SelectedIndexChanged);
			// 
			// StepPersistLabel
			// 
			this.StepPersistLabel.Location = new System.Drawing.Point(11, 50);
			this.StepPersistLabel.AutoSize = true;
			this.StepPersistLabel.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.StepPersistLabel.Text = "Step Persistence:";
			this.StepPersistLabel.Name = "StepPersistLabel";
			// 
			// StepPersistCombo
			// 
			this.StepPersistCombo.Location = new System.Drawing.Point(195, 47);
			this.StepPersistCombo.Size = new System.Drawing.Size(110, 24);
			this.StepPersistCombo.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.StepPersistCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.StepPersistCombo.Items.AddRange(new object[] { "0", "2", "4", "6", "8", "10", "12", "14", "16", "18", "20", "22", "24", "26", "28", "30" });
			this.StepPersistCombo.Name = "StepPersistCombo";
			this.StepPersistCombo.SelectedIndexChanged += new System.EventHandler(this.StepPersistCombo_SelectedIndexChanged);
			// 
			// DampPersistLabel
			// 
			this.DampPersistLabel.Location = new System.Drawing.Point(11, 80);
			this.DampPersistLabel.AutoSize = true;
			this.DampPersistLabel.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.DampPersistLabel.Text = "Damping Persistence:";
			this.DampPersistLabel.Name = "DampPersistLabel";
			// 
			// DampPersistCombo
			// 
			this.DampPersistCombo.Location = new System.Drawing.Point(195, 77);
			this.DampPersistCombo.Size = new System.Drawing.Size(110, 24);
			this.DampPersistCombo.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.DampPersistCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.DampPersistCombo.Items.AddRange(new object[] { "0", "2", "4", "6", "8", "10", "12", "14", "16", "18", "20", "22", "24", "26", "28", "30" });
			this.DampPersistCombo.Name = "DampPersistCombo";
			this.DampPersistCombo.SelectedIndexChanged += new System.EventHandler(this.DampPersistCombo_SelectedIndexChanged);
			// 
			// AppTypeLabel
			// 
			this.AppTypeLabel.Location = new System.Drawing.Point(10, 255);
			this.AppTypeLabel.AutoSize = true;
			this.AppTypeLabel.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.AppTypeLabel.Text = "Application:";
			this.AppTypeLabel.Name = "AppTypeLabel";
			// 
			// AppTypeCombo
			// 
			this.AppTypeCombo.Location = new System.Drawing.Point(200, 252);
			this.AppTypeCombo.Size = new System.Drawing.Size(170, 24);
			this.AppTypeCombo.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.AppTypeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.AppTypeCombo.Name = "AppTypeCombo";
			this.AppTypeCombo.SelectedIndexChanged += new System.EventHandler(this.AppTypeCombo_SelectedIndexChanged);
			// 
			// DefaultLabel
			// 
			this.DefaultLabel.Location = new System.Drawing.Point(10, 285);
			this.DefaultLabel.AutoSize = true;
			this.DefaultLabel.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.DefaultLabel.Text = "Default:";
			this.DefaultLabel.Name = "DefaultLabel";
			// 
			// DefaultBox
			// 
			this.DefaultBox.Location = new System.Drawing.Point(200, 282);
			this.DefaultBox.Size = new System.Drawing.Size(170, 24);
			this.DefaultBox.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.DefaultBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.DefaultBox.Name = "DefaultBox";
			this.DefaultBox.SelectedIndexChanged += new System.EventHandler(this.DefaultBox_SelectedIndexChanged);
			// 
			// UnitVolumeLabel
			// 
			this.UnitVolumeLabel.Location = new System.Drawing.Point(10, 315);
			this.UnitVolumeLabel.AutoSize = true;
			this.UnitVolumeLabel.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.UnitVolumeLabel.Text = "Volume Unit:";
			this.UnitVolumeLabel.Name = "UnitVolumeLabel";
			// 
			// UnitVolumeCombo
			// 
			this.UnitVolumeCombo.Location = new System.Drawing.Point(200, 312);
			this.UnitVolumeCombo.Size = new System.Drawing.Size(170, 24);
			this.UnitVolumeCombo.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.UnitVolumeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.UnitVolumeCombo.Items.AddRange(new object[] { "Litres", "Cubic metres", "Cubic feet", "UK gallons" });
			this.UnitVolumeCombo.SelectedIndex = 0;
			this.UnitVolumeCombo.Enabled = false;
			this.UnitVolumeCombo.Name = "UnitVolumeCombo";
			this.UnitVolumeCombo.Enter += new System.EventHandler(this.UnitVolumeCombo_Enter);
			this.UnitVolumeCombo.SelectedIndexChanged += new System.EventHandler(this.UnitVolumeCombo_SelectedIndexChanged);
			// 
			// UnitTimeLabel
			// 
			this.UnitTimeLabel.Location = new System.Drawing.Point(10, 345);
			this.UnitTimeLabel.AutoSize = true;
			this.UnitTimeLabel.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.UnitTimeLabel.Text = "Time:";
			this.UnitTimeLabel.Name = "UnitTimeLabel";
			// 
			// UnitTimeCombo
			// 
			this.UnitTimeCombo.Location = new System.Drawing.Point(200, 342);
			this.UnitTimeCombo.Size = new System.Drawing.Size(170, 24);
			this.UnitTimeCombo.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.UnitTimeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.UnitTimeCombo.Items.AddRange(new object[] { "sec", "min", "hour", "day" });
			this.UnitTimeCombo.Name = "UnitTimeCombo";
			// 
			// ModbusAddrLabel
			// 
			this.ModbusAddrLabel.Location = new System.Drawing.Point(10, 375);
			this.ModbusAddrLabel.AutoSize = true;
			this.ModbusAddrLabel.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ModbusAddrLabel.Text = "Modbus ID:";
			this.ModbusAddrLabel.Name = "ModbusAddrLabel";
			// 
			// ModbusSlaveIDBox
			// 
			this.ModbusSlaveIDBox.Location = new System.Drawing.Point(200, 372);
			this.ModbusSlaveIDBox.Size = new System.Drawing.Size(80, 24);
			this.ModbusSlaveIDBox.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ModbusSlaveIDBox.Name = "ModbusSlaveIDBox";
			this.ModbusSlaveIDBox.Leave += new System.EventHandler(this.ModbusSlaveIDBox_Leave);
			// 
			// AccessLevelLabel
			// 
			this.AccessLevelLabel.Location = new System.Drawing.Point(10, 405);
			this.AccessLevelLabel.AutoSize = true;
			this.AccessLevelLabel.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.AccessLevelLabel.Text = "Access Level:";
			this.AccessLevelLabel.Name = "AccessLevelLabel";
			// 
			// AccessLevelCombo
			// 
			this.AccessLevelCombo.Location = new System.Drawing.Point(200, 402);
			this.AccessLevelCombo.Size = new System.Drawing.Size(170, 24);
			this.AccessLevelCombo.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.AccessLevelCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.AccessLevelCombo.Enabled = false;
			this.AccessLevelCombo.Name = "AccessLevelCombo";
			this.AccessLevelCombo.SelectedIndexChanged += new System.EventHandler(this.AccessLevelCombo_SelectedIndexChanged);
			// 
			// UserSetButton
			// 
			this.UserSetButton.Location = new System.Drawing.Point(200, 440);
			this.UserSetButton.Size = new System.Drawing.Size(170, 45);
			this.UserSetButton.Font = new System.Drawing.Font("Verdana", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.UserSetButton.Text = "Save";
			this.UserSetButton.BackColor = System.Drawing.Color.Gray;
			this.UserSetButton.Enabled = false;
			this.UserSetButton.Name = "UserSetButton";
			this.UserSetButton.Click += new System.EventHandler(this.UserSetButton_Click);
			// 
			// DeviceSettingsLabel
			// 
			this.DeviceSettingsLabel.Location = new System.Drawing.Point(410, 15);
			this.DeviceSettingsLabel.AutoSize = true;
			this.DeviceSettingsLabel.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.DeviceSettingsLabel.Text = "Device Settings";
			this.DeviceSettingsLabel.Name = "DeviceSettingsLabel";
			// 
			// mALowLabel
			// 
			this.mALowLabel.Location = new System.Drawing.Point(410, 45);
			this.mALowLabel.AutoSize = true;
			this.mALowLabel.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.mALowLabel.Text = "mA Low:";
			this.mALowLabel.Name = "mALowLabel";
			// 
			// mALowBox
			// 
			this.mALowBox.Location = new System.Drawing.Point(600, 42);
			this.mALowBox.Size = new System.Drawing.Size(80, 24);
			this.mALowBox.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.mALowBox.Name = "mALowBox";
			// 
			// mAHighLabel
			// 
			this.mAHighLabel.Location = new System.Drawing.Point(410, 75);
			this.mAHighLabel.AutoSize = true;
			this.mAHighLabel.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.mAHighLabel.Text = "mA High:";
			this.mAHighLabel.Name = "mAHighLabel";
			// 
			// mAHighBox
			// 
			this.mAHighBox.Location = new System.Drawing.Point(600, 72);
			this.mAHighBox.Size = new System.Drawing.Size(80, 24);
			this.mAHighBox.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.mAHighBox.Name = "mAHighBox";
			// 
			// FlowLowLabel
			// 
			this.FlowLowLabel.Location = new System.Drawing.Point(410, 105);
			this.FlowLowLabel.AutoSize = true;
			this.FlowLowLabel.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FlowLowLabel.Text = "Flow Low:";
			this.FlowLowLabel.Name = "FlowLowLabel";
			// 
			// FlowLowBox
			// 
			this.FlowLowBox.Location = new System.Drawing.Point(600, 102);
			this.FlowLowBox.Size = new System.Drawing.Size(80, 24);
			this.FlowLowBox.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FlowLowBox.Enabled = false;
			this.FlowLowBox.Name = "FlowLowBox";
			this.FlowLowBox.Leave += new System.EventHandler(this.FlowLowBox_Leave);
			// 
			// FlowHighLabel
			// 
			this.FlowHighLabel.Location = new System.Drawing.Point(410, 135);
			this.FlowHighLabel.AutoSize = true;
			this.FlowHighLabel.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FlowHighLabel.Text = "Flow High:";
			this.FlowHighLabel.Name = "FlowHighLabel";
			// 
			// FlowHighBox
			// 
			this.FlowHighBox.Location = new System.Drawing.Point(600, 132);
			this.FlowHighBox.Size = new System.Drawing.Size(80, 24);
			this.FlowHighBox.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FlowHighBox.Enabled = false;
			this.FlowHighBox.Name = "FlowHighBox";
			this.FlowHighBox.Leave += new System.EventHandler(this.FlowHighBox_Leave);
			// 
			// LowTrimLabel
			// 
			this.LowTrimLabel.Location = new System.Drawing.Point(410, 165);
			this.LowTrimLabel.AutoSize = true;
			this.LowTrimLabel.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LowTrimLabel.Text = "Low mA Trim:";
			this.LowTrimLabel.Name = "LowTrimLabel";
			// 
			// LowTrimBox
			// 
			this.LowTrimBox.Location = new System.Drawing.Point(600, 162);
			this.LowTrimBox.Size = new System.Drawing.Size(80, 24);
			this.LowTrimBox.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LowTrimBox.Name = "LowTrimBox";
			this.LowTrimBox.Leave += new System.EventHandler(this.LowTrimBox_Leave);
			// 
			// HighTrimLabel
			// 
			this.HighTrimLabel.Location = new System.Drawing.Point(410, 195);
			this.HighTrimLabel.AutoSize = true;
			this.HighTrimLabel.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.HighTrimLabel.Text = "High mA Trim:";
			this.HighTrimLabel.Name = "HighTrimLabel";
			// 
			// HighTrimBox
			// 
			this.HighTrimBox.Location = new System.Drawing.Point(600, 192);
			this.HighTrimBox.Size = new System.Drawing.Size(80, 24);
			this.HighTrimBox.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.HighTrimBox.Name = "HighTrimBox";
			this.HighTrimBox.Leave += new System.EventHandler(this.HighTrimBox_Leave);
			this.HighTrimBox.TextChanged += new System.EventHandler(this.HiTrimBox_TextChanged);
			// 
			// ManualParamLabel
			// 
			this.ManualParamLabel.Location = new System.Drawing.Point(410, 235);
			this.ManualParamLabel.AutoSize = true;
			this.ManualParamLabel.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ManualParamLabel.Text = "Parameter:";
			this.ManualParamLabel.Name = "ManualParamLabel";
			// 
			// ParamAddressLabel
			// 
			this.ParamAddressLabel.Location = new System.Drawing.Point(410, 270);
			this.ParamAddressLabel.AutoSize = true;
			this.ParamAddressLabel.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ParamAddressLabel.Text = "Address:";
			this.ParamAddressLabel.Name = "ParamAddressLabel";
			// 
			// ParamAddressBox
			// 
			this.ParamAddressBox.Location = new System.Drawing.Point(520, 267);
			this.ParamAddressBox.Size = new System.Drawing.Size(70, 24);
			this.ParamAddressBox.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ParamAddressBox.Name = "ParamAddressBox";
			this.ParamAddressBox.Leave += new System.EventHandler(this.ParamAddressBox_Leave);
			this.ParamAddressBox.GotFocus += new System.EventHandler(this.ParamAddressBox_GotFocus);
			this.ParamAddressBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ParamAddressBox_MouseUp);
			this.ParamAddressBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ParamAddressBox_KeyPress);
			// 
			// ParamValueLabel
			// 
			this.ParamValueLabel.Location = new System.Drawing.Point(410, 300);
			this.ParamValueLabel.AutoSize = true;
			this.ParamValueLabel.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ParamValueLabel.Text = "Value:";
			this.ParamValueLabel.Name = "ParamValueLabel";
			// 
			// ParamValueBox
			// 
			this.ParamValueBox.Location = new System.Drawing.Point(520, 297);
			this.ParamValueBox.Size = new System.Drawing.Size(70, 24);
			this.ParamValueBox.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ParamValueBox.Name = "ParamValueBox";
			this.ParamValueBox.Leave += new System.EventHandler(this.ParamValueBox_Leave);
			this.ParamValueBox.GotFocus += new System.EventHandler(this.ParamValueBox_GotFocus);
			this.ParamValueBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ParamValueBox_MouseUp);
			this.ParamValueBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ParamValueBox_KeyPress);
			// 
			// QueryParamButton
			// 
			this.QueryParamButton.Location = new System.Drawing.Point(600, 265);
			this.QueryParamButton.Size = new System.Drawing.Size(110, 28);
			this.QueryParamButton.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.QueryParamButton.Text = "Query";
			this.QueryParamButton.Name = "QueryParamButton";
			this.QueryParamButton.Click += new System.EventHandler(this.QueryParamButton_Click);
			// 
			// ParamSendButton
			// 
			this.ParamSendButton.Location = new System.Drawing.Point(600, 295);
			this.ParamSendButton.Size = new System.Drawing.Size(110, 28);
			this.ParamSendButton.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ParamSendButton.Text = "Send";
			this.ParamSendButton.Name = "ParamSendButton";
			this.ParamSendButton.Click += new System.EventHandler(this.ParamSendButton_Click);
			// 
			// RegistersLabel
			// 
			this.RegistersLabel.Location = new System.Drawing.Point(410, 340);
			this.RegistersLabel.AutoSize = true;
			this.RegistersLabel.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.RegistersLabel.Text = "Registers:";
			this.RegistersLabel.Visible = false;
			this.RegistersLabel.Name = "RegistersLabel";
			// 
			// GetButton
			// 
			this.GetButton.Location = new System.Drawing.Point(520, 335);
			this.GetButton.Size = new System.Drawing.Size(80, 28);
			this.GetButton.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.GetButton.Text = "Get";
			this.GetButton.Visible = false;
			this.GetButton.Name = "GetButton";
			this.GetButton.Click += new System.EventHandler(this.GetButton_Click);
			// 
			// ClearButton
			// 
			this.ClearButton.Location = new System.Drawing.Point(610, 335);
			this.ClearButton.Size = new System.Drawing.Size(80, 28);
			this.ClearButton.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ClearButton.Text = "Clear";
			this.ClearButton.Visible = false;
			this.ClearButton.Name = "ClearButton";
			this.ClearButton.Click += new System.EventHandler(this.ClearButton_Click);
			// 
			// CalibrationLabel
			// 
			this.CalibrationLabel.Location = new System.Drawing.Point(410, 375);
			this.CalibrationLabel.AutoSize = true;
			this.CalibrationLabel.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.CalibrationLabel.Text = "Calibration:";
			this.CalibrationLabel.Visible = false;
			this.CalibrationLabel.Name = "CalibrationLabel";
			// 
			// CalibrateButton
			// 
			this.CalibrateButton.Location = new System.Drawing.Point(520, 370);
			this.CalibrateButton.Size = new System.Drawing.Size(110, 28);
			this.CalibrateButton.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.CalibrateButton.Text = "Calibrate";
			this.CalibrateButton.Visible = false;
			this.CalibrateButton.Name = "CalibrateButton";
			this.CalibrateButton.Click += new System.EventHandler(this.CalibrateButton_Click);
			// 
			// NoiseLogCheckBox
			// 
			this.NoiseLogCheckBox.Location = new System.Drawing.Point(410, 410);
			this.NoiseLogCheckBox.AutoSize = true;
			this.NoiseLogCheckBox.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.NoiseLogCheckBox.Text = "Noise Log";
			this.NoiseLogCheckBox.Visible = false;
			this.NoiseLogCheckBox.Name = "NoiseLogCheckBox";
			this.NoiseLogCheckBox.CheckedChanged += new System.EventHandler(this.NoiseLogCheckBox_CheckedChanged);
			// 
			// SimFlowCombo
			// 
			this.SimFlowCombo.Location = new System.Drawing.Point(560, 407);
			this.SimFlowCombo.Size = new System.Drawing.Size(150, 24);
			this.SimFlowCombo.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.SimFlowCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.SimFlowCombo.Visible = false;
			this.SimFlowCombo.Name = "SimFlowCombo";
			this.SimFlowCombo.SelectedIndexChanged += new System.EventHandler(this.SimFlowCombo_SelectedIndexChanged);
			// 
			// QCLabel
			// 
			this.QCLabel.Location = new System.Drawing.Point(410, 445);
			this.QCLabel.AutoSize = true;
			this.QCLabel.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.QCLabel.Text = "QC";
			this.QCLabel.Visible = false;
			this.QCLabel.Name = "QCLabel";
			// 
			// QCComLabel
			// 
			this.QCComLabel.Location = new System.Drawing.Point(560, 445);
			this.QCComLabel.AutoSize = true;
			this.QCComLabel.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.QCComLabel.Text = "";
			this.QCComLabel.Visible = false;
			this.QCComLabel.Name = "QCComLabel";
			// 
			// TraceGraph
			// 
			this.TraceGraph.Location = new System.Drawing.Point(0, 0);
			this.TraceGraph.Size = new System.Drawing.Size(1000, 520);
			this.TraceGraph.Name = "TraceGraph";
			this.TraceGraph.Load += new System.EventHandler(this.TraceGraph_Load);
			// 
			// TraceFlowRateDisplay
			// 
			this.TraceFlowRateDisplay.Location = new System.Drawing.Point(20, 525);
			this.TraceFlowRateDisplay.Size = new System.Drawing.Size(120, 40);
			this.TraceFlowRateDisplay.Font = new System.Drawing.Font("Verdana", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.TraceFlowRateDisplay.Text = "0.0";
			this.TraceFlowRateDisplay.Name = "TraceFlowRateDisplay";
			this.TraceFlowRateDisplay.TextChanged += new System.EventHandler(this.TraceFlowRateDisplay_TextChanged);
			// 
			// TraceVolumetricText
			// 
			this.TraceVolumetricText.Location = new System.Drawing.Point(150, 534);
			this.TraceVolumetricText.AutoSize = true;
			this.TraceVolumetricText.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.TraceVolumetricText.Text = "m/s";
			this.TraceVolumetricText.Name = "TraceVolumetricText";
			// 
			// ParamBox
			// 
			this.ParamBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ParamBox.Multiline = true;
			this.ParamBox.ReadOnly = true;
			this.ParamBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.ParamBox.Font = new System.Drawing.Font("Courier New", 10F);
			this.ParamBox.Name = "ParamBox";
			// 
			// FlowHistoryLabel
			// 
			this.FlowHistoryLabel.Location = new System.Drawing.Point(520, 45);
			this.FlowHistoryLabel.AutoSize = true;
			this.FlowHistoryLabel.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FlowHistoryLabel.Text = "Flow History";
			this.FlowHistoryLabel.Name = "FlowHistoryLabel";
			// 
			// RecordGraph
			// 
			this.RecordGraph.Location = new System.Drawing.Point(0, 70);
			this.RecordGraph.Size = new System.Drawing.Size(1000, 500);
			this.RecordGraph.Name = "RecordGraph";
			// 
			// DeviceBulbLabel
			// 
			this.DeviceBulbLabel.Location = new System.Drawing.Point(819, 100);
			this.DeviceBulbLabel.AutoSize = true;
			this.DeviceBulbLabel.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.DeviceBulbLabel.Text = "Device";
			this.DeviceBulbLabel.Name = "DeviceBulbLabel";
			// 
			// FlowBulbLabel
			// 
			this.FlowBulbLabel.Location = new System.Drawing.Point(819, 135);
			this.FlowBulbLabel.AutoSize = true;
			this.FlowBulbLabel.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FlowBulbLabel.Text = "Flow";
			this.FlowBulbLabel.Name = "FlowBulbLabel";
			// 
			// SystemBulbLabel
			// 
			this.SystemBulbLabel.Location = new System.Drawing.Point(819, 170);
			this.SystemBulbLabel.AutoSize = true;
			this.SystemBulbLabel.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.SystemBulbLabel.Text = "System";
			this.SystemBulbLabel.Name = "SystemBulbLabel";
			// 
			// ProductLabel
			// 
			this.ProductLabel.Location = new System.Drawing.Point(880, 16);
			this.ProductLabel.AutoSize = true;
			this.ProductLabel.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ProductLabel.Text = "FlowPulse";
			this.ProductLabel.ForeColor = System.Drawing.Color.White;
			this.ProductLabel.Name = "ProductLabel";
			// 
			// RecordFlowRateDisplay
			// 
			this.RecordFlowRateDisplay.Location = new System.Drawing.Point(530, 16);
			this.RecordFlowRateDisplay.Size = new System.Drawing.Size(85, 34);
			this.RecordFlowRateDisplay.Font = new System.Drawing.Font("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.RecordFlowRateDisplay.ForeColor = System.Drawing.Color.Yellow;
			this.RecordFlowRateDisplay.Text = "0.0";
			this.RecordFlowRateDisplay.Name = "RecordFlowRateDisplay";
			this.RecordFlowRateDisplay.TextChanged += new System.EventHandler(this.RecordFlowRateDisplay_TextChanged);
			// 
			// RecordVolumetricText
			// 
			this.RecordVolumetricText.Location = new System.Drawing.Point(620, 28);
			this.RecordVolumetricText.AutoSize = true;
			this.RecordVolumetricText.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.RecordVolumetricText.Text = "m/s";
			this.RecordVolumetricText.ForeColor = System.Drawing.Color.White;
			this.RecordVolumetricText.Name = "RecordVolumetricText";
			// 
			// RecordFlowLabel
			// 
			this.RecordFlowLabel.Location = new System.Drawing.Point(530, 3);
			this.RecordFlowLabel.AutoSize = true;
			this.RecordFlowLabel.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.RecordFlowLabel.Text = "Flow";
			this.RecordFlowLabel.ForeColor = System.Drawing.Color.White;
			this.RecordFlowLabel.Visible = false;
			this.RecordFlowLabel.Name = "RecordFlowLabel";
			// 
			// RecordFlowRateDisplay2
			// 
			this.RecordFlowRateDisplay2.Location = new System.Drawing.Point(690, 16);
			this.RecordFlowRateDisplay2.Size = new System.Drawing.Size(85, 34);
			this.RecordFlowRateDisplay2.Font = new System.Drawing.Font("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.RecordFlowRateDisplay2.ForeColor = System.Drawing.Color.Yellow;
			this.RecordFlowRateDisplay2.Text = "0.0";
			this.RecordFlowRateDisplay2.Visible = false;
			this.RecordFlowRateDisplay2.Name = "RecordFlowRateDisplay2";
			this.RecordFlowRateDisplay2.TextChanged += new System.EventHandler(this.RecordFlowRateDisplay2_TextChanged);
			// 
			// RecordVolumetricText2
			// 
			this.RecordVolumetricText2.Location = new System.Drawing.Point(780, 28);
			this.RecordVolumetricText2.AutoSize = true;
			this.RecordVolumetricText2.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.RecordVolumetricText2.Text = "m/s";
			this.RecordVolumetricText2.ForeColor = System.Drawing.Color.White;
			this.RecordVolumetricText2.Visible = false;
			this.RecordVolumetricText2.Name = "RecordVolumetricText2";
			// 
			// RecordFlow2Label
			// 
			this.RecordFlow2Label.Location = new System.Drawing.Point(690, 3);
			this.RecordFlow2Label.AutoSize = true;
			this.RecordFlow2Label.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.RecordFlow2Label.Text = "Flow 2";
			this.RecordFlow2Label.ForeColor = System.Drawing.Color.White;
			this.RecordFlow2Label.Visible = false;
			this.RecordFlow2Label.Name = "RecordFlow2Label";
			// 
			// SiteLabel
			// 
			this.SiteLabel.Location = new System.Drawing.Point(819, 361);
			this.SiteLabel.AutoSize = true;
			this.SiteLabel.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.SiteLabel.Text = "Site ID";
			this.SiteLabel.Name = "SiteLabel";
			// 
			// SiteText
			// 
			this.SiteText.Location = new System.Drawing.Point(819, 392);
			this.SiteText.AutoSize = true;
			this.SiteText.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.SiteText.Text = "";
			this.SiteText.ForeColor = System.Drawing.Color.MediumBlue;
			this.SiteText.MinimumSize = new System.Drawing.Size(150, 22);
			this.SiteText.Name = "SiteText";
			this.SiteText.Click += new System.EventHandler(this.SiteText_Click);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripStatusLabel1});
			this.statusStrip1.Name = "statusStrip1";
			// 
			// shapeContainer1
			// 
			this.shapeContainer1.Location = new System.Drawing.Point(805, 0);
			this.shapeContainer1.Size = new System.Drawing.Size(195, 470);
			this.shapeContainer1.BackColor = System.Drawing.Color.Snow;
			this.shapeContainer1.Name = "shapeContainer1";
			// 
			// DeviceBulb
			// 
			this.DeviceBulb.Parent = this.shapeContainer1;
			this.DeviceBulb.Location = new System.Drawing.Point(125, 94);
			this.DeviceBulb.Size = new System.Drawing.Size(26, 26);
			this.DeviceBulb.BackStyle = Microsoft.VisualBasic.PowerPacks.BackStyle.Opaque;
			this.DeviceBulb.BackColor = System.Drawing.Color.DimGray;
			this.DeviceBulb.BackgroundImage = global::FlowPulsePC.Properties.Resources.DimBulb;
			this.DeviceBulb.Name = "DeviceBulb";
			// 
			// FlowBulb
			// 
			this.FlowBulb.Parent = this.shapeContainer1;
			this.FlowBulb.Location = new System.Drawing.Point(125, 129);
			this.FlowBulb.Size = new System.Drawing.Size(26, 26);
			this.FlowBulb.BackStyle = Microsoft.VisualBasic.PowerPacks.BackStyle.Opaque;
			this.FlowBulb.BackColor = System.Drawing.Color.DimGray;
			this.FlowBulb.BackgroundImage = global::FlowPulsePC.Properties.Resources.DimBulb;
			this.FlowBulb.Name = "FlowBulb";
			// 
			// SystemBulb
			// 
			this.SystemBulb.Parent = this.shapeContainer1;
			this.SystemBulb.Location = new System.Drawing.Point(125, 164);
			this.SystemBulb.Size = new System.Drawing.Size(26, 26);
			this.SystemBulb.BackStyle = Microsoft.VisualBasic.PowerPacks.BackStyle.Opaque;
			this.SystemBulb.BackColor = System.Drawing.Color.DimGray;
			this.SystemBulb.BackgroundImage = global::FlowPulsePC.Properties.Resources.DimBulb;
			this.SystemBulb.Name = "SystemBulb";
			// 
			// rectangleShape1
			// 
			this.rectangleShape1.Parent = this.shapeContainer1;
			this.rectangleShape1.Location = new System.Drawing.Point(5, 85);
			this.rectangleShape1.Size = new System.Drawing.Size(185, 115);
			this.rectangleShape1.BorderColor = System.Drawing.Color.DarkSlateGray;
			this.rectangleShape1.BorderWidth = 2;
			this.rectangleShape1.Name = "rectangleShape1";
			// 
			// rectangleShape2
			// 
			this.rectangleShape2.Parent = this.shapeContainer1;
			this.rectangleShape2.Location = new System.Drawing.Point(5, 352);
			this.rectangleShape2.Size = new System.Drawing.Size(185, 72);
			this.rectangleShape2.BorderColor = System.Drawing.Color.DarkSlateGray;
			this.rectangleShape2.BorderWidth = 2;
			this.rectangleShape2.Name = "rectangleShape2";
			// 
			// lineShape1
			// 
			this.lineShape1.Parent = this.shapeContainer1;
			this.lineShape1.X1 = 5;
			this.lineShape1.Y1 = 215;
			this.lineShape1.X2 = 190;
			this.lineShape1.Y2 = 215;
			this.lineShape1.BorderColor = System.Drawing.Color.DarkSlateGray;
			this.lineShape1.BorderWidth = 2;
			this.lineShape1.Name = "lineShape1";
			// 
			// toolStripStatusLabel1
			// 
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			this.toolStripStatusLabel1.Text = "Ready";
			// 
			// timers, dialogs
			// 
			this.SecTimer.Enabled = true;
			this.SecTimer.Interval = 1000;
			this.SecTimer.Tick += new System.EventHandler(this.SecTimer_Tick);
			this.RecordTimer.Interval = 2000;
			this.RecordTimer.Tick += new System.EventHandler(this.RecordTimer_Tick);
			this.ReplayTimer.Interval = 500;
			this.ReplayTimer.Tick += new System.EventHandler(this.ReplayTimer_Tick);
			this.OpenFD.FileName = "";
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(1010, 718);
			this.Controls.Add(this.menuStrip1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.TabControl);
			this.Controls.Add(this.statusStrip1);
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "Form1";
			this.Text = "FlowPulse PC";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.Move += new System.EventHandler(this.Form1_Move);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Form1_Paint);
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.RecordTab.ResumeLayout(false);
			this.RecordTab.PerformLayout();
			this.TerminalTab.ResumeLayout(false);
			this.TerminalTab.PerformLayout();
			this.TraceTab.ResumeLayout(false);
			this.TraceTab.PerformLayout();
			this.ParamTab.ResumeLayout(false);
			this.ParamTab.PerformLayout();
			this.FlowTab.ResumeLayout(false);
			this.FlowTab.PerformLayout();
			this.TabControl.ResumeLayout(false);
			this.TabControl.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
		private ZedGraph.ZedGraphControl TraceGraph;
		private System.Windows.Forms.Label PipeID;
		private System.Windows.Forms.TextBox PipeIDEdit;
		private ZedGraph.ZedGraphControl RecordGraph;
		private System.Windows.Forms.ProgressBar ConfidenceBar;
		private System.Windows.Forms.ProgressBar SigStrengthBar;
		private System.Windows.Forms.Button ReplayButton;
		private System.Windows.Forms.Timer ReplayTimer;
		private System.Windows.Forms.Label ConfidenceValue;
		private System.Windows.Forms.Label SignalStrengthValue;
		private System.Windows.Forms.Label mAOutputText;
		private System.Windows.Forms.Label SiteText;
		private System.Windows.Forms.Label VolumetricText;
		private System.Windows.Forms.TextBox LengthUnitDisplay;
		private System.Windows.Forms.Label FlowRateDisplay;
		private System.Windows.Forms.TextBox PipeIDDisplay;
		private System.Windows.Forms.Label TraceVolumetricText;
		private System.Windows.Forms.Label TraceFlowRateDisplay;
		private System.Windows.Forms.Label RecordVolumetricText;
		private System.Windows.Forms.Label RecordFlowRateDisplay;
		private System.Windows.Forms.ComboBox FlowTimeUnitCombo;
		private System.Windows.Forms.ComboBox FlowDistUnitCombo;
		private System.Windows.Forms.TextBox FlowRateDisplay_abs;
		private System.Windows.Forms.Label RecordFlowRateDisplay2;
		private System.Windows.Forms.Label RecordVolumetricText2;
		private System.Windows.Forms.Label TiltAngle;
		private System.Windows.Forms.Label AreaThreshDisplay;
		private System.Windows.Forms.Label SpikeStatusLabel;
		private System.Windows.Forms.TextBox timestamp;
		private System.Windows.Forms.Label RecordFlowRateDisplay_r;
		private System.Windows.Forms.Label stddev;
		private System.Windows.Forms.ToolStripMenuItem testScoringSystemToolStripMenuItem;
		private System.ComponentModel.BackgroundWorker SpeedoWorker;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem setupToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem serialPortRS232ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem setDefaultFolderToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem languageToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem englishToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem newLanguageToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem recordingIntervalToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem sec1ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem sec2ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem sec5ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem sec10ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem sec30ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem clearFlowRecordChartToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem systemToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveParametersFromDeviceToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem loadParametersToDeviceToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem bootloaderToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem resetToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem deviceFactoryResetToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exportDataCsvToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ChartDataToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem modbusToPC485ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem writeModbusRegisterToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem administratorModeToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem advancedTestOptionsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem scoringSystemOptionsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem flowPulsePCToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem flowPulseDeviceToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem dataFolderToolStripMenuItem;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button ConnectDeviceButton;
		private System.Windows.Forms.Button RecordButton;
		private System.Windows.Forms.Button TraceButton;
		private System.Windows.Forms.Button MinusButton;
		private System.Windows.Forms.Button PlusButton;
		private System.Windows.Forms.Button ChartButton;
		private System.Windows.Forms.Button ExitButton;
		private System.Windows.Forms.TabControl TabControl;
		private System.Windows.Forms.TabPage FlowTab;
		private System.Windows.Forms.TabPage ParamTab;
		private System.Windows.Forms.TabPage TraceTab;
		private System.Windows.Forms.TabPage TerminalTab;
		private System.Windows.Forms.TabPage RecordTab;
		private System.Windows.Forms.Label FlowRateLabel;
		private System.Windows.Forms.Label PipeIDDisplayLabel;
		private System.Windows.Forms.Label SigStrengthLabel;
		private System.Windows.Forms.Label ConfidenceLabel;
		private System.Windows.Forms.Label mALabel;
		private System.Windows.Forms.Label TiltAngleLabel;
		private System.Windows.Forms.Label ClockLabel;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.Label Flow_r;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label DelIndexDisplay;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.ComboBox LengthUnitCombo;
		private System.Windows.Forms.Label AdjFacLabel;
		private System.Windows.Forms.TextBox AdjFacEdit;
		private System.Windows.Forms.Label GainLabel;
		private System.Windows.Forms.ComboBox GainCombo;
		private System.Windows.Forms.Label DampingLabel;
		private System.Windows.Forms.ComboBox DampingCombo;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label StepLabel;
		private System.Windows.Forms.ComboBox StepRespCombo;
		private System.Windows.Forms.Label StepPersistLabel;
		private System.Windows.Forms.ComboBox StepPersistCombo;
		private System.Windows.Forms.Label DampPersistLabel;
		private System.Windows.Forms.ComboBox DampPersistCombo;
		private System.Windows.Forms.Label AppTypeLabel;
		private System.Windows.Forms.ComboBox AppTypeCombo;
		private System.Windows.Forms.Label DefaultLabel;
		private System.Windows.Forms.ComboBox DefaultBox;
		private System.Windows.Forms.Label UnitVolumeLabel;
		private System.Windows.Forms.ComboBox UnitVolumeCombo;
		private System.Windows.Forms.Label UnitTimeLabel;
		private System.Windows.Forms.ComboBox UnitTimeCombo;
		private System.Windows.Forms.Label ModbusAddrLabel;
		private System.Windows.Forms.TextBox ModbusSlaveIDBox;
		private System.Windows.Forms.Label AccessLevelLabel;
		private System.Windows.Forms.ComboBox AccessLevelCombo;
		private System.Windows.Forms.Button UserSetButton;
		private System.Windows.Forms.Label DeviceSettingsLabel;
		private System.Windows.Forms.Label mALowLabel;
		private System.Windows.Forms.TextBox mALowBox;
		private System.Windows.Forms.Label mAHighLabel;
		private System.Windows.Forms.TextBox mAHighBox;
		private System.Windows.Forms.Label FlowLowLabel;
		private System.Windows.Forms.TextBox FlowLowBox;
		private System.Windows.Forms.Label FlowHighLabel;
		private System.Windows.Forms.TextBox FlowHighBox;
		private System.Windows.Forms.Label LowTrimLabel;
		private System.Windows.Forms.TextBox LowTrimBox;
		private System.Windows.Forms.Label HighTrimLabel;
		private System.Windows.Forms.TextBox HighTrimBox;
		private System.Windows.Forms.Label ManualParamLabel;
		private System.Windows.Forms.Label ParamAddressLabel;
		private System.Windows.Forms.TextBox ParamAddressBox;
		private System.Windows.Forms.Label ParamValueLabel;
		private System.Windows.Forms.TextBox ParamValueBox;
		private System.Windows.Forms.Button QueryParamButton;
		private System.Windows.Forms.Button ParamSendButton;
		private System.Windows.Forms.Label RegistersLabel;
		private System.Windows.Forms.Button GetButton;
		private System.Windows.Forms.Button ClearButton;
		private System.Windows.Forms.Label CalibrationLabel;
		private System.Windows.Forms.Button CalibrateButton;
		private System.Windows.Forms.CheckBox NoiseLogCheckBox;
		private System.Windows.Forms.ComboBox SimFlowCombo;
		private System.Windows.Forms.Label QCLabel;
		private System.Windows.Forms.Label QCComLabel;
		private System.Windows.Forms.TextBox ParamBox;
		private System.Windows.Forms.Label FlowHistoryLabel;
		private System.Windows.Forms.Label DeviceBulbLabel;
		private System.Windows.Forms.Label FlowBulbLabel;
		private System.Windows.Forms.Label SystemBulbLabel;
		private System.Windows.Forms.Label ProductLabel;
		private System.Windows.Forms.Label RecordFlowLabel;
		private System.Windows.Forms.Label RecordFlow2Label;
		private System.Windows.Forms.Label SiteLabel;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private Microsoft.VisualBasic.PowerPacks.ShapeContainer shapeContainer1;
		private Microsoft.VisualBasic.PowerPacks.OvalShape DeviceBulb;
		private Microsoft.VisualBasic.PowerPacks.OvalShape FlowBulb;
		private Microsoft.VisualBasic.PowerPacks.OvalShape SystemBulb;
		private Microsoft.VisualBasic.PowerPacks.RectangleShape rectangleShape1;
		private Microsoft.VisualBasic.PowerPacks.RectangleShape rectangleShape2;
		private Microsoft.VisualBasic.PowerPacks.LineShape lineShape1;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.ToolTip toolTip2;
		private System.Windows.Forms.Timer SecTimer;
		private System.Windows.Forms.Timer RecordTimer;
		private System.Windows.Forms.OpenFileDialog OpenFD;
		private System.ComponentModel.IContainer components;
	#endregion
	}
}
