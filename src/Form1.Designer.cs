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
				if (Replayer.CurRecIndex < (Replayer.CurFileRec.Length - 1))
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
							label27.Text = Replayer.RHS_Area_thresh.ToString();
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
							label29.Text = "Spike";
							if (Replayer.rain_start == 0)
							{
								Replayer.rain_start = 1;
							}
						}
						else
						{
							if (Replayer.reset_count == 0)
							{
								label29.Text = "Normal";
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
						Replayer.FlowHistory[Recorder.FlowHistory.Length - 1] = FlowPulse.FlowVel_abs;
					}
					else
					{
						Replayer.FlowHistory[Replayer.FlowHistory.Length - 1] = FlowPulse.FlowVel;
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

					if (FlowPulse.FlowRate > 999.9)
					{
						TraceFlowRateDisplay.Text = FlowPulse.FlowRate.ToString("F0");
						if (FlowPulse.MicroFlowType == 2)
						{
							RecordFlowRateDisplay2.Text = FlowPulse.FlowRate2.ToString("F0"); 
							RecordFlowRateDisplay_r.Text = FlowPulse.FlowRate_r.ToString("F0"); 
							textBox1.Text = FlowPulse.FlowRate_abs.ToString("F0");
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
							textBox1.Text = FlowPulse.FlowRate_abs.ToString("F1");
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
							textBox1.Text = FlowPulse.FlowRate_abs.ToString("F2");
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
					if (Replayer.CurRecIndex == Replayer.CurFileRec.Length - 1)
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
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Label RecordFlowRateDisplay2;
		private System.Windows.Forms.Label RecordVolumetricText2;
		private System.Windows.Forms.Label TiltAngle;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.TextBox timestamp;
		private System.Windows.Forms.Label RecordFlowRateDisplay_r;
		private System.Windows.Forms.Label stddev;
		private System.Windows.Forms.ToolStripMenuItem testScoringSystemToolStripMenuItem;
		private System.ComponentModel.BackgroundWorker SpeedoWorker;
	#endregion
	}
}
