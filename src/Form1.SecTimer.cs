/*
 * Runs on every timer tick and drives all serial traffic with the flow device through flags that
 * other handlers set on the static FlowPulse and ComPortSettings objects. Each tick first enforces
 * a reply timeout and updates the status bulbs. It then branches on ComPortSettings.ConnStatus. In
 * state 1 it sends queued requests, settings writes, resets and keep-alive greetings, and hands
 * ready replies to the Process methods. State 10 processes the initial parameter string, and zero
 * or negative values form an auto-connection state machine that searches ports, probes the baud
 * rate and repeats greetings. WaitingHDReply marks one outstanding request: in 485 mode most sends
 * wait until it is false, while in 232 mode many go out regardless.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Threading;
using System.IO;
using System.IO.Ports;
using System.Resources;
using System.Reflection;
using Microsoft.VisualBasic;
using ZedGraph;

namespace FlowPulsePC
{
    public partial class Form1 : Form
    {
        #region // SecTimer //
        private void SecTimer_Tick(object sender, EventArgs e)
        {
            // Invalidate only queues a repaint of the form; the Refresh calls further down repaint
            // the bulb controls and the line shape immediately.
            Invalidate();
            
            ProcessMicroFlowType();

            // Reply timeout: WaitingHDReplyCount grows by one per tick while a request is
            // outstanding, so the sixth tick without a reply (count 6 > 5) gives up, clears the
            // pending state and logs a timeout line whose prefix depends on MicroFlowType. Within
            // this method the counter is also zeroed when a reply is consumed or the link drops,
            // so a reply handled before the sixth tick never reaches this branch.
            if (FlowPulse.WaitingHDReply)
            {
                FlowPulse.WaitingHDReplyCount++;
                if (FlowPulse.WaitingHDReplyCount > 5)
                {
                    // During initial parameter loading (state 10) a timeout re-arms the full
                    // parameter request. Its sender runs only in the ConnStatus 1 block, so the /S
                    // request goes out once the connection reaches that state.
                    if (ComPortSettings.ConnStatus == 10)
                    {
                        FlowPulse.GetParamMsgFlag = true;
                    }
                    FlowPulse.WaitingHDReply = false;
                    FlowPulse.WaitingHDReplyCount = 0;
                    if (FlowPulse.MicroFlowType == 2)
                    {
                        MsgParamBox("<" + MyLanguage.Phrases[297] + "> " + MyLanguage.Phrases[289] + "\n");
                    }
                    else
                    {
                        MsgParamBox("<" + MyLanguage.Phrases[0] + "> " + MyLanguage.Phrases[289] + "\n");
                    }
                    MsgParamBox(" \n");
                }
            }

            // With DeviceBulbLight false the two branches alternate, because each sets
            // DeviceBulbStatus to the value that selects the other. A lit tick sets the status to
            // true, and the next tick sees true, dims the bulb and sets false. With
            // DeviceBulbLight true the else branch always wins and the bulb stays lit; the
            // handshake completion below sets it to true.
            if (FlowPulse.DeviceBulbStatus && !FlowPulse.DeviceBulbLight)
            {
                DeviceBulb.BackgroundImage = FlowPulsePC.Properties.Resources.DimBulb;
                DeviceBulb.BorderColor = Color.Black;
                DeviceBulb.BackColor = Color.DimGray;
                FlowPulse.DeviceBulbStatus = false;
            }
            else
            {
                DeviceBulb.BackgroundImage = FlowPulsePC.Properties.Resources.LightBulb;
                DeviceBulb.BorderColor = Color.Yellow;
                DeviceBulb.BackColor = Color.Beige;
                FlowPulse.DeviceBulbStatus = true;
            }
            SystemBulb.Refresh();
            DeviceBulb.Refresh();

            FlowBulb.Refresh();
            lineShape1.Refresh();

            // The /E request is handled in every ConnStatus, not only while connected. In 232 mode
            // it goes out at once, and in 485 mode it waits for an idle line. A failed write keeps
            // SendDefaultParamMsgFlag set, so the next tick retries.
            if (FlowPulse.SendDefaultParamMsgFlag)
            {
                if (ComPortSettings.Mode == 232 || (ComPortSettings.Mode == 485 && !FlowPulse.WaitingHDReply))
                {
                    try
                    {
                        myComPort.Write("/E\r"); // send default

                        FlowPulse.WaitingHDReply = true;
                        FlowPulse.SendDefaultParamMsgFlag = false;

                    }
                    catch (Exception)
                    {
                        FlowPulse.WaitingHDReply = false;
                        FlowPulse.SendDefaultParamMsgFlag = true;
                    }
                }
            }

            // Connected state: every block below is checked on each tick in a fixed order. In 232
            // mode several may write in the same tick, because most of them skip the
            // WaitingHDReply test there. In 485 mode the first block that writes sets
            // WaitingHDReply, and the later gated blocks wait for the reply.
            if (ComPortSettings.ConnStatus == 1)
            {
                // condition check for pipe ID
                if (FlowPulse.PipeID == FlowPulse.UnusualPipeID && FlowPulse.SetPipeIDReminder < 8)
                {
                    // SetPipeIDReminder counts up to 8 ticks while the pipe ID equals
                    // UnusualPipeID; the notice below fires only when the counter is exactly 16.
                    FlowPulse.SetPipeIDReminder++;
                }
                else if (FlowPulse.SetPipeIDReminder == 16)
                {
                    // 999 matches neither test (< 8 or == 16), so once the notice has been shown
                    // neither branch runs again.
                    FlowPulse.SetPipeIDReminder = 999;
                    MessageBox.Show(MyLanguage.Phrases[103] + " " + FlowPulse.UnusualPipeID.ToString() + " mm, " + MyLanguage.Phrases[104], MyLanguage.Phrases[238], MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }

                // Polls the device at 19200 baud. The counter is tested after the increment, so on
                // an idle line a '?' goes out every third tick (1, 2, 3, then send and reset).
                // While a reply is pending the counter keeps rising, and the poll goes out on the
                // first idle tick.
                FlowPulse.ManualCallPC485++;
                if ((ComPortSettings.BaudRate == 19200) && (FlowPulse.ManualCallPC485 > 2) && (!FlowPulse.WaitingHDReply))
                {
                    FlowPulse.ManualCallPC485 = 0;
                    try
                    {
                        myComPort.Write("?");

                        FlowPulse.WaitingHDReply = true;
                    }
                    catch
                    {
                        FlowPulse.WaitingHDReply = false;
                    }
                }

                // Link watchdog: ConnectedTimerCount wraps every third tick and raises ConnCheck
                // by one, and ConnCheck reaching 3 drops the link to ConnStatus 0, where the
                // auto-connect section takes over. Counted from zero that is nine ticks; within
                // this method only the drop resets ConnCheck.
                ComPortSettings.ConnectedTimerCount++;
                if (ComPortSettings.ConnectedTimerCount > 2)
                {
                    ComPortSettings.ConnectedTimerCount = 0;
                    FlowPulse.ConnCheck++;
                }


                if (FlowPulse.ConnCheck > 2)
                {
                    // Clearing the pending-reply state along with the drop keeps a stale
                    // WaitingHDReply from holding back 485 sends after reconnection.
                    ComPortSettings.ConnStatus = 0;
                    FlowPulse.ConnCheck = 0;
                    FlowPulse.WaitingHDReply = false;
                    FlowPulse.WaitingHDReplyCount = 0;
                }
                else
                {
                    // In 485 mode, once ConnCheck has counted at least one interval and nothing is
                    // pending, a hello is queued and marked as pending. In 232 mode the device
                    // streams by itself, so the hello goes out only at the last count before the
                    // watchdog drops the link. The "?" itself is written near the end of this block.
                    if (((ComPortSettings.Mode == 232) && (FlowPulse.ConnCheck == 2)) || ((ComPortSettings.Mode == 485) && (FlowPulse.ConnCheck > 0) && (!FlowPulse.WaitingHDReply)))
                    {
                        FlowPulse.HelloMsgFlag = 1;
                        FlowPulse.WaitingHDReply = true;
                    }
                }

                // Each of these four blocks consumes a ready flag together with its stored string.
                // It clears the pending-reply state so gated sends can resume, then passes the
                // string to its processor. Both save blocks read the same SaveParamString; the CSV
                // flag only selects the other processor.
                if (FlowPulse.ProcessTraceFlag)
                {
                    FlowPulse.ProcessTraceFlag = false;
                    FlowPulse.WaitingHDReply = false;
                    FlowPulse.WaitingHDReplyCount = 0;
                    ProcessTrace(FlowPulse.TraceString);
                }

                if (FlowPulse.ProcessParamReplyFlag)
                {
                    FlowPulse.ProcessParamReplyFlag = false;
                    FlowPulse.WaitingHDReply = false;
                    FlowPulse.WaitingHDReplyCount = 0;
                    ProcessParamReply(FlowPulse.ParamReplyString);
                }

                if (FlowPulse.ProcessSaveParamFlag)
                {
                    FlowPulse.ProcessSaveParamFlag = false;
                    FlowPulse.WaitingHDReply = false;
                    FlowPulse.WaitingHDReplyCount = 0;
                    ProcessSaveParam(FlowPulse.SaveParamString);
                }

                if (FlowPulse.ProcessSaveParamCSVFlag)
                {
                    FlowPulse.ProcessSaveParamCSVFlag = false;
                    FlowPulse.WaitingHDReply = false;
                    FlowPulse.WaitingHDReplyCount = 0;
                    ProcessSaveParamCSV(FlowPulse.SaveParamString);
                }

                // Parameter upload: in 232 mode the flag is cleared and the upload sent at once,
                // while in 485 mode it is held until no reply is pending. After LoadParamString is
                // written the handler spins until the output buffer is empty and then sleeps three
                // seconds. The tick is blocked for at least that long before Disconnected runs and
                // the success message appears.
                if (FlowPulse.SendParamMsgFlag)
                {
                    if (ComPortSettings.Mode == 232)
                    {
                        FlowPulse.SendParamMsgFlag = false;
                        try
                        {
                            myComPort.Write(ParamFile.LoadParamString);

                            while ((myComPort.BytesToWrite > 0)) ;
                            Thread.Sleep(3000);

                            Disconnected();

                            MessageBox.Show(MyLanguage.Phrases[105]);

                            //auto now
                            ComPortSettings.autoConn = true;
                            string Fpath = ComPortSettings.FolderName + "\\" + ComPortSettings.FileName;
                            if (File.Exists(Fpath))
                            {
                                ComPortSettings.InitRec = File.ReadAllLines(Fpath);
                                ComPortSettings.ComPort = ComPortSettings.InitRec[0];
                                ComPortSettings.BaudRate = Convert.ToInt32(ComPortSettings.InitRec[1]);
                                // A non-numeric baud line or non-Boolean third line makes Convert
                                // throw, which lands in the catch below and shows the error
                                // message even though the upload itself was already written.
                                if ((ComPortSettings.InitRec.Length > 2) && (ComPortSettings.InitRec[2].Length > 2))
                                {
                                    ComPortSettings.ManualCom = Convert.ToBoolean(ComPortSettings.InitRec[2]);
                                }
                                ComPortSettings.ComPortFileExist = true;
                            }
                        }
                        catch (Exception)
                        {
                            MessageBox.Show(MyLanguage.Phrases[106], MyLanguage.Phrases[235]);
                        }
                    }
                    else if ((ComPortSettings.Mode == 485)&&(!FlowPulse.WaitingHDReply))
                    {
                        // Same sequence as the 232 branch; the only difference is the idle-line
                        // gate before the flag is cleared.
                        FlowPulse.SendParamMsgFlag = false;
                        try
                        {
                            myComPort.Write(ParamFile.LoadParamString);

                            while ((myComPort.BytesToWrite > 0)) ;
                            Thread.Sleep(3000);

                            Disconnected();

                            MessageBox.Show(MyLanguage.Phrases[105]);

                            //auto now
                            ComPortSettings.autoConn = true;
                            string Fpath = ComPortSettings.FolderName + "\\" + ComPortSettings.FileName;
                            if (File.Exists(Fpath))
                            {
                                ComPortSettings.InitRec = File.ReadAllLines(Fpath);
                                ComPortSettings.ComPort = ComPortSettings.InitRec[0];
                                ComPortSettings.BaudRate = Convert.ToInt32(ComPortSettings.InitRec[1]);
                                if ((ComPortSettings.InitRec.Length > 2) && (ComPortSettings.InitRec[2].Length > 2))
                                {
                                    ComPortSettings.ManualCom = Convert.ToBoolean(ComPortSettings.InitRec[2]);
                                }
                                ComPortSettings.ComPortFileExist = true;
                            }
                        }
                        catch (Exception)
                        {
                            MessageBox.Show(MyLanguage.Phrases[106], MyLanguage.Phrases[235]);
                        }
                    }
                }

                // Requests the full parameter string. In both modes a failed write restores the
                // flag and clears the pending state, so the request is retried on the next tick
                // that passes the gate.
                if (FlowPulse.GetParamMsgFlag)
                {
                    if (ComPortSettings.Mode == 232)
                    {
                        FlowPulse.GetParamMsgFlag = false;
                        try
                        {
                            myComPort.Write("/S\r"); // get all param string

                            FlowPulse.WaitingHDReply = true;

                        }
                        catch (Exception)
                        {
                            FlowPulse.WaitingHDReply = false;
                            FlowPulse.GetParamMsgFlag = true;
                        }
                    }
                    else if ((ComPortSettings.Mode == 485) && (!FlowPulse.WaitingHDReply))
                    {
                        FlowPulse.GetParamMsgFlag = false;
                        try
                        {
                            myComPort.Write("/S\r"); // get all param string

                            FlowPulse.WaitingHDReply = true;

                        }
                        catch (Exception)
                        {
                            FlowPulse.WaitingHDReply = false;
                            FlowPulse.GetParamMsgFlag = true;
                        }
                    }
                }

                // The access level is sent as parameter 280. WaitingHDReply is set before the
                // write; on failure it is cleared again and an error is shown. AccessLevelChanged
                // was already cleared, so this request is not retried.
                if (FlowPulse.AccessLevelChanged)
                {
                    if (ComPortSettings.Mode == 232)
                    {
                        FlowPulse.AccessLevelChanged = false;
                        try
                        {
                            FlowPulse.WaitingHDReply = true;

                            myComPort.Write("/p280:" + FlowPulse.AccessLevelCode.ToString() + "\r");

                        }
                        catch (Exception)
                        {
                            MessageBox.Show(MyLanguage.Phrases[106], MyLanguage.Phrases[235]);
                            FlowPulse.WaitingHDReply = false;
                        }
                    }
                    else if ((ComPortSettings.Mode == 485) && (!FlowPulse.WaitingHDReply))
                    {
                        FlowPulse.AccessLevelChanged = false;
                        try
                        {
                            FlowPulse.WaitingHDReply = true;

                            myComPort.Write("/p280:" + FlowPulse.AccessLevelCode.ToString() + "\r");

                        }
                        catch (Exception)
                        {
                            MessageBox.Show(MyLanguage.Phrases[106], MyLanguage.Phrases[235]);
                            FlowPulse.WaitingHDReply = false;
                        }
                    }
                }

                // Manual query and send share one slot. At most one goes out per tick, with the
                // query first, and both wait for an idle line in either mode. A failed write
                // clears the pending state, but the clicked flag stays cleared, so the click is
                // not repeated.
                try
                {
                    if ((FlowPulse.ParamQueryClicked) && (!FlowPulse.WaitingHDReply))
                    {
                        FlowPulse.ParamQueryClicked = false;
                        FlowPulse.WaitingHDReply = true;
                        myComPort.Write(FlowPulse.MyParamQueryString);
                        MsgParamBox("<" + MyLanguage.Phrases[42] + "> " + FlowPulse.MyParamQueryString + "\n");
                    }
                    else if ((FlowPulse.ParamSendClicked) && (!FlowPulse.WaitingHDReply))
                    {
                        FlowPulse.ParamSendClicked = false;
                        FlowPulse.WaitingHDReply = true;

                        myComPort.Write(FlowPulse.MyParamSendString);
                        MsgParamBox("<" + MyLanguage.Phrases[42] + "> " + FlowPulse.MyParamSendString + "\n");
                    }
                }
                catch
                {
                    FlowPulse.WaitingHDReply = false;
                }

                try
                {
                    // Setting-save chain: while UserConfirmSaveSetting is set, each tick sends at
                    // most one changed setting, picked by the fixed order of this else-if ladder,
                    // and clears that setting's flag. Over successive ticks the ladder walks
                    // through all changed settings. Once no flag is left, the final else
                    // re-enables the button, ends the chain and hides the save form. In 485 mode
                    // each step waits for the previous reply.
                    if (FlowPulse.UserConfirmSaveSetting)
                    {
                        if (ComPortSettings.Mode == 232 || (ComPortSettings.Mode == 485 && !FlowPulse.WaitingHDReply))
                        {
                            string command = "";
                            if (FlowPulse.ModbusModeChanged)
                            {
                                FlowPulse.ModbusModeChanged = false;
                                FlowPulse.WaitingHDReply = true;
                                command = "/p51:" + FlowPulse.ModbusMode.ToString() + "\r";
                                myComPort.Write(command);
                            }
                            else if (FlowPulse.ModbusSlaveIDChanged)
                            {
                                FlowPulse.ModbusSlaveIDChanged = false;
                                FlowPulse.WaitingHDReply = true;
                                command = "/p52:" + FlowPulse.ModbusSlaveID.ToString() + "\r";
                                myComPort.Write(command);
                            }
                            else if (FlowPulse.VelCalChanged)
                            {
                                FlowPulse.VelCalChanged = false;
                                FlowPulse.WaitingHDReply = true;
                                // AdjFac is sent as a rounded count of hundredths, e.g. AdjFac
                                // 1.047 gives 104.7, Math.Round gives 105, and the command is
                                // '/p108:105'.
                                command = "/p108:" + (Math.Round(FlowPulse.AdjFac * 100d)).ToString() + "\r";
                                myComPort.Write(command);
                            }
                            else if (FlowPulse.UnitVolChanged)
                            {
                                // The unit-volume change waits one extra tick. The first pass only
                                // sets the delay and writes nothing, which leaves command empty so
                                // nothing is logged. The second pass sends the value.
                                if (FlowPulse.UnitVolChangeDelay == 0)
                                {
                                    FlowPulse.UnitVolChangeDelay = 1;
                                }
                                else if (FlowPulse.UnitVolChangeDelay == 1)
                                {
                                    FlowPulse.UnitVolChangeDelay = 0;

                                    FlowPulse.UnitVolChanged = false;
                                    FlowPulse.WaitingHDReply = true;
                                    // The device value is the combo position plus one, e.g. the
                                    // third entry (SelectedIndex 2) is sent as '/p192:3'.
                                    command = "/p192:" + (UnitVolumeCombo.SelectedIndex + 1).ToString("d") + "\r";
                                    myComPort.Write(command);
                                }
                            }
                            else if (FlowPulse.SensitivityChanged)
                            {
                                FlowPulse.SensitivityChanged = false;
                                FlowPulse.WaitingHDReply = true;
                                // Sensitivity is scaled by ten before sending, e.g. a Sensitivity
                                // of 5 goes out as '/p102:50' and 2.5 as '/p102:25'.
                                command = "/p102:" + (FlowPulse.Sensitivity * 10).ToString() + "\r";
                                myComPort.Write(command);
                            }
                            else if (FlowPulse.DampingChanged)
                            {
                                FlowPulse.DampingChanged = false;
                                FlowPulse.WaitingHDReply = true;
                                command = "/p109:" + FlowPulse.Damping.ToString() + "\r";
                                myComPort.Write(command);
                            }
                            else if (FlowPulse.AppTypeChanged)
                            {
                                FlowPulse.AppTypeChanged = false;
                                FlowPulse.WaitingHDReply = true;
                                command = "/p125:" + FlowPulse.AppType.ToString() + "\r";
                                myComPort.Write(command);
                            }
                            else if (FlowPulse.NoiseLogChanged)
                            {
                                // Noise logging ends the chain: UserConfirmSaveSetting is cleared
                                // here. Any flags later in the ladder stay set but are not sent
                                // until the chain is confirmed again, and the final else (button,
                                // form hide) is not reached this time.
                                FlowPulse.NoiseLogChanged = false;
                                command = "/p230:" + FlowPulse.NoiseLog.ToString() + "\r";
                                FlowPulse.WaitingHDReply = true;
                                myComPort.Write(command);
                                FlowPulse.UserConfirmSaveSetting = false;
                            }
                            else if (FlowPulse.SimFlowChanged)
                            {
                                // Real flow (mode 0) sends "/p288:0" in one tick.
                                // Simulated flow takes three ticks, stepped by
                                // SimFlowChangedSwitch 0, 1, 2. It sends "/p288:1", then "/p289"
                                // with 0 for mode 1 or 4000 for mode 2, and then reads back
                                // parameter 165 or 166. CurParamAddress records which parameter
                                // that last request reads.
                                if (FlowPulse.SimFlowMode == 0)
                                {
                                    command = "/p288:0\r";
                                    myComPort.Write(command);
                                    FlowPulse.SimFlowChanged = false;
                                    FlowPulse.UserConfirmSaveSetting = false;
                                }
                                else if ((FlowPulse.SimFlowMode == 1) && (FlowPulse.SimFlowChangedSwitch == 0))
                                {
                                    command = "/p288:1\r";
                                    myComPort.Write(command);
                                    FlowPulse.SimFlowChangedSwitch = 1;
                                }
                                else if ((FlowPulse.SimFlowMode == 1) && (FlowPulse.SimFlowChangedSwitch == 1))
                                {
                                    command = "/p289:0\r";
                                    myComPort.Write(command);
                                    FlowPulse.SimFlowChangedSwitch = 2;
                                }
                                else if ((FlowPulse.SimFlowMode == 1) && (FlowPulse.SimFlowChangedSwitch == 2))
                                {
                                    command = "/p165\r";
                                    myComPort.Write(command);
                                    FlowPulse.SimFlowChanged = false;
                                    FlowPulse.SimFlowChangedSwitch = 0;
                                    FlowPulse.UserConfirmSaveSetting = false;
                                    FlowPulse.CurParamAddress = 165;
                                }
                                else if ((FlowPulse.SimFlowMode == 2) && (FlowPulse.SimFlowChangedSwitch == 0))
                                {
                                    command = "/p288:1\r";
                                    myComPort.Write(command);
                                    FlowPulse.SimFlowChangedSwitch = 1;
                                }
                                else if ((FlowPulse.SimFlowMode == 2) && (FlowPulse.SimFlowChangedSwitch == 1))
                                {
                                    command = "/p289:4000\r";
                                    myComPort.Write(command);
                                    FlowPulse.SimFlowChangedSwitch = 2;
                                }
                                else if ((FlowPulse.SimFlowMode == 2) && (FlowPulse.SimFlowChangedSwitch == 2))
                                {
                                    command = "/p166\r";
                                    myComPort.Write(command);
                                    FlowPulse.SimFlowChanged = false;
                                    FlowPulse.SimFlowChangedSwitch = 0;
                                    FlowPulse.UserConfirmSaveSetting = false;
                                    FlowPulse.CurParamAddress = 166;
                                }

                                // WaitingHDReply is set after every sim-flow step, including the
                                // single real-flow write. In 485 mode each of the three simulated
                                // steps therefore waits for the reply to the previous one.
                                FlowPulse.WaitingHDReply = true;

                            }
                            else if (FlowPulse.DampPersistChanged)
                            {
                                FlowPulse.DampPersistChanged = false;
                                FlowPulse.WaitingHDReply = true;
                                command = "/p116:" + FlowPulse.DampPersist.ToString() + "\r";
                                myComPort.Write(command);
                            }
                            else if (FlowPulse.StepRespChanged)
                            {
                                FlowPulse.StepRespChanged = false;
                                FlowPulse.WaitingHDReply = true;
                                command = "/p113:" + FlowPulse.StepResp.ToString() + "\r";
                                myComPort.Write(command);
                            }
                            else if (FlowPulse.StepPersistChanged)
                            {
                                FlowPulse.StepPersistChanged = false;
                                FlowPulse.WaitingHDReply = true;
                                command = "/p115:" + FlowPulse.StepPersist.ToString() + "\r";
                                myComPort.Write(command);
                            }
                            else if (FlowPulse.MinFlowChanged)
                            {
                                // With FlowType 0 the speed is rounded and sent as parameter 176
                                // in one write. With FlowType 1 the rate is split over two ticks,
                                // tracked by MinFlowChangeStatus: the integer part goes out as
                                // 176, then the fraction times 1000 as 177. Only the second step
                                // clears MinFlowChanged. Example: MinFlowRateDec 12 and
                                // MinFlowRateFrac 0.345 give '/p176:12' and then '/p177:345'; the
                                // int cast truncates MinFlowRateDec.
                                command = "";
                                if (FlowPulse.FlowType == 0)
                                {
                                    command = "/p176:" + ((int)Math.Round(FlowPulse.MinFlowSpeed)).ToString("d") + "\r";
                                }
                                else if (FlowPulse.FlowType == 1)
                                {
                                    if (FlowPulse.MinFlowChangeStatus == 0)
                                    {
                                        FlowPulse.MinFlowChangeStatus = 1;
                                        command = "/p176:" + ((int)FlowPulse.MinFlowRateDec).ToString("d") + "\r";
                                    }
                                    else if (FlowPulse.MinFlowChangeStatus == 1)
                                    {
                                        FlowPulse.MinFlowChangeStatus = 0;
                                        command = "/p177:" + ((int)Math.Round((double)(FlowPulse.MinFlowRateFrac * 1000f))).ToString("d") + "\r";
                                        FlowPulse.MinFlowChanged = false;
                                    }
                                }
                                FlowPulse.WaitingHDReply = true;

                                myComPort.Write(command);
                            }
                            else if (FlowPulse.MaxFlowChanged)
                            {
                                // Maximum flow repeats the minimum-flow steps with parameters 178
                                // and 179, stepped by MaxFlowChangeStatus, e.g. MaxFlowRateDec 250
                                // and MaxFlowRateFrac 0.5 give '/p178:250' and then '/p179:500'.
                                command = "";
                                if (FlowPulse.FlowType == 0)
                                {
                                    command = "/p178:" + ((int)Math.Round(FlowPulse.MaxFlowSpeed)).ToString("d") + "\r";
                                }
                                else if (FlowPulse.FlowType == 1)
                                {
                                    if (FlowPulse.MaxFlowChangeStatus == 0)
                                    {
                                        FlowPulse.MaxFlowChangeStatus = 1;
                                        command = "/p178:" + ((int)FlowPulse.MaxFlowRateDec).ToString("d") + "\r";
                                    }
                                    else if (FlowPulse.MaxFlowChangeStatus == 1)
                                    {
                                        FlowPulse.MaxFlowChangeStatus = 0;
                                        command = "/p179:" + ((int)Math.Round((double)(FlowPulse.MaxFlowRateFrac * 1000f))).ToString("d") + "\r";
                                        FlowPulse.MaxFlowChanged = false;
                                    }
                                }
                                FlowPulse.WaitingHDReply = true;

                                myComPort.Write(command);
                            }
                            else
                            {
                                // No changed setting is left, so the chain ends here.
                                this.UserSetButton.Enabled = true;
                                FlowPulse.UserConfirmSaveSetting = false;
                                // Invoke runs Hide on the thread that owns the save form; the call
                                // waits until Hide has run.
                                SaveParamFormHandle.Invoke(new MethodInvoker(() => { SaveParamFormHandle.Hide(); }));
                            }

                            // Log only when something was written this tick; a delayed or
                            // completed step leaves command empty.
                            if (command.Length > 1)
                            {
                                MsgParamBox("<UI> " + command + "\n");
                            }
                        }
                    }
                }
                catch
                {
                    // Any failure in the ladder, including the Invoke, shows the error message and
                    // frees the line. The setting whose flag was already cleared is not resent.
                    // UserConfirmSaveSetting keeps its value, so the ladder continues with the
                    // next pending setting.
                    MessageBox.Show(MyLanguage.Phrases[106], MyLanguage.Phrases[235]);
                    FlowPulse.WaitingHDReply = false;
                }

                // Trace toggle: the border turns yellow when TraceStatus is 0 before the write and
                // white when it is 1. TraceStatus is then passed to Toggle, and any pending trace
                // restore is cancelled. In 485 mode the toggle waits for an idle line.
                if ((FlowPulse.TraceMsgFlag == 1) && (!ComPortSettings.ExceptionFlag))
                {
                    if (ComPortSettings.Mode == 232)
                    {
                        FlowPulse.TraceMsgFlag = 0;
                        try
                        {
                            if (FlowPulse.TraceStatus == 0)
                            {
                                TraceButton.FlatAppearance.BorderColor = Color.Yellow;
                                toolTip1.SetToolTip(TraceButton, MyLanguage.Phrases[185]);
                            }
                            else if (FlowPulse.TraceStatus == 1)
                            {
                                TraceButton.FlatAppearance.BorderColor = Color.White;
                                toolTip1.SetToolTip(TraceButton, MyLanguage.Phrases[179]);
                            }

                            myComPort.Write("/O\r");

                            Toggle(ref FlowPulse.TraceStatus);
                            FlowPulse.TraceCheckonReboot = false;
                        }
                        catch (Exception)
                        {
                            // A write failure forces TraceStatus to 0 and sets ExceptionFlag. That
                            // flag blocks this block and the restore, reset, factory-reset and
                            // hello blocks until the -9 handshake step clears it.
                            FlowPulse.TraceStatus = 0;
                            ComPortSettings.ExceptionFlag = true;
                        }
                    }
                    else if ((ComPortSettings.Mode == 485) && (!FlowPulse.WaitingHDReply))
                    {
                        FlowPulse.TraceMsgFlag = 0;
                        try
                        {
                            if (FlowPulse.TraceStatus == 0)
                            {
                                TraceButton.FlatAppearance.BorderColor = Color.Yellow;
                                toolTip1.SetToolTip(TraceButton, MyLanguage.Phrases[185]);
                            }
                            else if (FlowPulse.TraceStatus == 1)
                            {
                                TraceButton.FlatAppearance.BorderColor = Color.White;
                                toolTip1.SetToolTip(TraceButton, MyLanguage.Phrases[179]);
                            }

                            myComPort.Write("/O\r");

                            Toggle(ref FlowPulse.TraceStatus);
                            FlowPulse.TraceCheckonReboot = false;
                        }
                        catch (Exception)
                        {
                            FlowPulse.TraceStatus = 0;
                            ComPortSettings.ExceptionFlag = true;
                        }
                    }
                }

                // Trace restore after reconnect: the manual reconnect path below sets this flag
                // when the trace was active. The block resends '/O' and forces TraceStatus to 1
                // with the yellow border. In 232 mode the flag is cleared even when the write
                // fails, while in 485 mode it waits for an idle line.
                if ((FlowPulse.TraceCheckonReboot) && (!ComPortSettings.ExceptionFlag))
                {
                    if (ComPortSettings.Mode == 232)
                    {
                        try
                        {
                            myComPort.Write("/O\r");
                            FlowPulse.TraceMsgFlag = 0;
                            FlowPulse.TraceStatus = 1;
                            TraceButton.FlatAppearance.BorderColor = Color.Yellow;
                            toolTip1.SetToolTip(TraceButton, MyLanguage.Phrases[185]);
                        }
                        catch (Exception)
                        {
                            ComPortSettings.ExceptionFlag = true;
                        }
                        FlowPulse.TraceCheckonReboot = false;
                    }
                    else if ((ComPortSettings.Mode == 485) && (!FlowPulse.WaitingHDReply))
                    {
                        try
                        {
                            myComPort.Write("/O\r");
                            FlowPulse.TraceMsgFlag = 0;
                            FlowPulse.TraceStatus = 1;
                            TraceButton.FlatAppearance.BorderColor = Color.Yellow;
                            toolTip1.SetToolTip(TraceButton, MyLanguage.Phrases[185]);
                        }
                        catch (Exception)
                        {
                            ComPortSettings.ExceptionFlag = true;
                        }
                        FlowPulse.TraceCheckonReboot = false;
                    }
                }

                // Device reset as parameter 299: the flag is cleared before the write, and
                // Disconnected runs right after it without waiting for a reply. A failed write
                // leaves the flag cleared and only sets ExceptionFlag.
                if ((FlowPulse.ResetMsgFlag == 1) && (!ComPortSettings.ExceptionFlag))
                {
                    if (ComPortSettings.Mode == 232)
                    {
                        try
                        {
                            FlowPulse.ResetMsgFlag = 0;
                            myComPort.Write("/p299:9\r"); // reset

                            Disconnected();
                        }
                        catch (Exception)
                        {
                            ComPortSettings.ExceptionFlag = true;
                        }
                    }
                    else if ((ComPortSettings.Mode == 485) && (!FlowPulse.WaitingHDReply))
                    {
                        try
                        {
                            FlowPulse.ResetMsgFlag = 0;
                            myComPort.Write("/p299:9\r"); // reset

                            Disconnected();
                        }
                        catch (Exception)
                        {
                            ComPortSettings.ExceptionFlag = true;
                        }
                    }
                }

                // Factory reset as parameter 297: after the write the link is dropped, the
                // simulation combo returns to its first entry and the saved port settings are
                // reloaded, as after a parameter upload. The confirmation appears only if all of
                // that succeeded; a bad settings file lands in the catch and shows the error
                // instead.
                if ((FlowPulse.FactoryResetFlag) && (!ComPortSettings.ExceptionFlag))
                {
                    if (ComPortSettings.Mode == 232)
                    {
                        try
                        {
                            FlowPulse.FactoryResetFlag = false;
                            myComPort.Write("/p297:7\r"); // reset

                            Disconnected();
                            SimFlowCombo.SelectedIndex = 0;
                            //auto now
                            ComPortSettings.autoConn = true;
                            string Fpath = ComPortSettings.FolderName + "\\" + ComPortSettings.FileName;
                            if (File.Exists(Fpath))
                            {
                                ComPortSettings.InitRec = File.ReadAllLines(Fpath);
                                ComPortSettings.ComPort = ComPortSettings.InitRec[0];
                                ComPortSettings.BaudRate = Convert.ToInt32(ComPortSettings.InitRec[1]);
                                if ((ComPortSettings.InitRec.Length > 2) && (ComPortSettings.InitRec[2].Length > 2))
                                {
                                    ComPortSettings.ManualCom = Convert.ToBoolean(ComPortSettings.InitRec[2]);
                                }
                                ComPortSettings.ComPortFileExist = true;
                            }

                            MessageBox.Show(MyLanguage.Phrases[107]); // send reset command
                        }
                        catch (Exception)
                        {
                            ComPortSettings.ExceptionFlag = true;
                            MessageBox.Show(MyLanguage.Phrases[106], MyLanguage.Phrases[235]);
                        }
                    }
                    else if ((ComPortSettings.Mode == 485) && (!FlowPulse.WaitingHDReply))
                    {
                        try
                        {

                            FlowPulse.FactoryResetFlag = false;
                            myComPort.Write("/p297:7\r"); // reset

                            Disconnected();
                            SimFlowCombo.SelectedIndex = 0;
                            //auto now
                            ComPortSettings.autoConn = true;
                            string Fpath = ComPortSettings.FolderName + "\\" + ComPortSettings.FileName;
                            if (File.Exists(Fpath))
                            {
                                ComPortSettings.InitRec = File.ReadAllLines(Fpath);
                                ComPortSettings.ComPort = ComPortSettings.InitRec[0];
                                ComPortSettings.BaudRate = Convert.ToInt32(ComPortSettings.InitRec[1]);
                                if ((ComPortSettings.InitRec.Length > 2) && (ComPortSettings.InitRec[2].Length > 2))
                                {
                                    ComPortSettings.ManualCom = Convert.ToBoolean(ComPortSettings.InitRec[2]);
                                }
                                ComPortSettings.ComPortFileExist = true;
                            }

                            MessageBox.Show(MyLanguage.Phrases[107]); // send reset command
                        }
                        catch (Exception)
                        {
                            ComPortSettings.ExceptionFlag = true;
                            MessageBox.Show(MyLanguage.Phrases[106], MyLanguage.Phrases[235]);
                        }
                    }
                }

                // Keep-alive greeting queued by the watchdog above. It has no WaitingHDReply test
                // because the queueing step already set that flag. A failed write keeps
                // HelloMsgFlag at 1 but also sets ExceptionFlag, which is part of this block's own
                // condition, so the greeting stays blocked until the -9 step clears it.
                if ((FlowPulse.HelloMsgFlag == 1) && (!ComPortSettings.ExceptionFlag))
                {
                    try
                    {
                        FlowPulse.HelloMsgFlag = 0;

                        myComPort.Write("?");
                    }
                    catch (Exception)
                    {
                        FlowPulse.HelloMsgFlag = 1;
                        ComPortSettings.ExceptionFlag = true;
                    }
                }
            }
            else if (ComPortSettings.ConnStatus == 10)
            {
                // A stored parameter string is handed to ProcessInitParam once. An empty string
                // consumes the flag without any processing.
                if (FlowPulse.ProcessInitParamFlag)
                {
                    FlowPulse.ProcessInitParamFlag = false;
                    try
                    {
                        if (!String.IsNullOrEmpty(FlowPulse.SaveParamString))
                        {
                            ProcessInitParam(FlowPulse.SaveParamString);
                        }
                    }
                    catch (Exception)
                    {
                        // If processing throws, the initial-parameter form is closed only when
                        // InvokeRequired is true. The link is then moved to the connected state 1
                        // anyway, with a notice.
                        if (InitParamFormHandle.InvokeRequired)
                        {
                            InitParamFormHandle.Invoke(new MethodInvoker(() => { InitParamFormHandle.Close(); }));
                        }
                        ComPortSettings.ConnStatus = 1;
                        MessageBox.Show(MyLanguage.Phrases[108]);
                        this.Focus();
                    }
                }
            } // in connection
            //         ' ==== Auto Connection Section Start ==== '
            else if (ComPortSettings.ConnStatus <= 0) // if disconnected and not in connection
            {
                // Disconnected state: DisconnectedTimerCount is only raised and zeroed here, so
                // the test after the increment always passes. With autoConn set, each tick
                // advances the state machine by one step; with autoConn false nothing below runs.
                ComPortSettings.DisconnectedTimerCount++;
                if (ComPortSettings.DisconnectedTimerCount > 0 && ComPortSettings.autoConn == true)
                {
                    ComPortSettings.DisconnectedTimerCount = 0;

                    // ConnStatus 0 starts a new attempt. The step tests below are separate if
                    // statements checked afterwards, so the step chosen here also runs in the same
                    // tick. The automatic path reaches -1 and searches at once, and the manual
                    // path reaches -6 and is moved on to -8.
                    if (ComPortSettings.ConnStatus == 0)
                    {
                        if (!ComPortSettings.ManualCom)
                        {
                            if (ComPortSettings.ComPortFileExist == true)
                            {
                                // The candidate list puts the saved port in slot 0, so it is tried
                                // before the ports the system reports. PortNameStatus marks each
                                // slot: 0 untried, 1 opened, -1 failed or skipped.
                                string[] foundPorts = SerialPort.GetPortNames();
                                ComPortSettings.PortNameStatus = new int[foundPorts.Length + 1];
                                ComPortSettings.PortNames = new string[foundPorts.Length + 1];
                                ComPortSettings.PortNames[0] = ComPortSettings.ComPort;
                                ComPortSettings.PortNameStatus[0] = 0;
                                for (int n = 1; n < ComPortSettings.PortNames.Length; n++)
                                {
                                    ComPortSettings.PortNameStatus[n] = 0;
                                    ComPortSettings.PortNames[n] = foundPorts[n - 1];
                                }

                                // Duplicate removal keeps the earliest copy. Example: saved COM3
                                // and system ports COM1, COM3 give COM3, COM1, COM3, which becomes
                                // COM3, COM1, "" with status 0, 0, -1, so the blank slot is never
                                // tried.
                                for (int n = 0; n < ComPortSettings.PortNames.Length; n++)
                                {
                                    for (int m = 0; m < ComPortSettings.PortNames.Length; m++)
                                    {
                                        if ((n != m) && (ComPortSettings.PortNames[n] == ComPortSettings.PortNames[m]))
                                        {
                                            ComPortSettings.PortNameStatus[m] = -1;
                                            ComPortSettings.PortNames[m] = "";
                                        }
                                    }
                                }

                            }
                            else
                            {
                                // Without a saved settings file only the system's port names are
                                // searched, in the order returned, all marked untried.
                                ComPortSettings.PortNames = SerialPort.GetPortNames();
                                ComPortSettings.PortNameStatus = new int[ComPortSettings.PortNames.Length];
                                for (int i = 0; i < ComPortSettings.PortNames.Length; i++)
                                {
                                    ComPortSettings.PortNameStatus[i] = 0;
                                }
                            }
                            ComPortSettings.ConnStatus = -1;
                        }
                        else if ((ComPortSettings.ConnStatus == 0) && ComPortSettings.ManualCom)
                        {
                            // Manual port: the previous port object is closed and replaced by a
                            // new one on the saved port, with the receive handler attached. This
                            // path skips the search and the baud probe and goes straight to the
                            // greeting steps at -6. A failure to open is swallowed.
                            ComPortSettings.autoConn = true;
                            myComPort.Close();
                            myComPort.Dispose();

                            string strPort = ComPortSettings.ComPort;
                            toolStripStatusLabel1.Text = MyLanguage.Phrases[165] + " " + strPort;
                            myComPort = new SerialPort(strPort);
                            myComPort.Parity = ComPortSettings.Parity;
                            myComPort.BaudRate = ComPortSettings.BaudRate;
                            myComPort.DataBits = ComPortSettings.DataBits;
                            myComPort.StopBits = ComPortSettings.StopBits;
                            myComPort.Handshake = ComPortSettings.Handshake;
                            myComPort.DataReceived += new SerialDataReceivedEventHandler(myComPort_DataReceived);

                            // A trace that was active (status 1 with the yellow border) is marked
                            // for restore once the connected state sends it again.
                            if ((FlowPulse.TraceStatus == 1) && (TraceButton.FlatAppearance.BorderColor == Color.Yellow))
                            {
                                FlowPulse.TraceCheckonReboot = true;
                            }

                            try
                            {
                                if (!myComPort.IsOpen)
                                {
                                    myComPort.Open();
                                }
                            }
                            catch (Exception)
                            {
                                try
                                {
                                    myComPort.Close();
                                    myComPort.Dispose();
                                }
                                catch (Exception)
                                {
                                }
                            }

                            try
                            {
                                ComPortSettings.ConnStatus = -6;
                                if (myComPort.IsOpen)
                                {
                                    myComPort.Write("?");
                                }
                            }
                            catch (Exception)
                            {
                                // A greeting write failure ends the manual attempt at 0 and shows
                                // message 93.
                                ComPortSettings.ConnStatus = 0;
                                Disconnected();
                                MessageBox.Show(MyLanguage.Phrases[93]);
                            }
                        }
                    }

                    // Port search: PortNameCount restarts at 0 each pass and follows the foreach
                    // position, and only slots still marked 0 are tried, so each pass opens the
                    // first untried port. A port that opens is marked 1 and sends the machine to
                    // the baud probe at -20. If its handshake later fails, that port is not tried
                    // again.
                    if (ComPortSettings.ConnStatus == -1) // for auto searched Ports
                    {
                        ComPortSettings.PortNameCount = 0;

                        foreach (string s in ComPortSettings.PortNames)
                        {
                            if (ComPortSettings.PortNameStatus[ComPortSettings.PortNameCount] == 0)
                            {
                                toolStripStatusLabel1.Text = MyLanguage.Phrases[166] + " " + s;
                                myComPort = new SerialPort(s);
                                myComPort.Parity = ComPortSettings.Parity;
                                myComPort.BaudRate = ComPortSettings.BaudRate;
                                myComPort.DataBits = ComPortSettings.DataBits;
                                myComPort.StopBits = ComPortSettings.StopBits;
                                myComPort.Handshake = ComPortSettings.Handshake;
                                myComPort.DataReceived += new SerialDataReceivedEventHandler(myComPort_DataReceived);

                                ComPortSettings.ComPort = s;

                                //Try reading port
                                try
                                {
                                    if (!myComPort.IsOpen)
                                    {
                                        myComPort.Open();
                                    }
                                }
                                catch (Exception)
                                {
                                    // A port whose Open throws is marked -1 and the loop stops
                                    // with PortNameCount at its index; the -1 handling at the end
                                    // of this tick then closes it and keeps searching.
                                    ComPortSettings.PortNameStatus[ComPortSettings.PortNameCount] = -1;
                                    myComPort.DataReceived -= new SerialDataReceivedEventHandler(myComPort_DataReceived);
                                    myComPort.Close();
                                    myComPort.Dispose();
                                    break;
                                }

                                //If reading port succeed
                                if (myComPort.IsOpen)
                                {
                                    try
                                    {
                                        // Leftover bytes in both buffers are dropped so the probe
                                        // starts on an empty line.
                                        ComPortSettings.ConnStatus = -20; // go to step -20
                                        ComPortSettings.PortNameStatus[ComPortSettings.PortNameCount] = 1;
                                        myComPort.DiscardInBuffer();
                                        myComPort.DiscardOutBuffer();
                                    }
                                    catch (Exception)
                                    {
                                    }
                                    break;
                                }
                                else
                                {
                                    ComPortSettings.PortNameStatus[ComPortSettings.PortNameCount] = -1;
                                    try
                                    {
                                        myComPort.Close();
                                        myComPort.Dispose();
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                            }
                            ComPortSettings.PortNameCount++;
                        }
                    }
                    else if (ComPortSettings.ConnStatus == -20) //send baud-rate hand shake message
                    {
                        toolStripStatusLabel1.Text = MyLanguage.Phrases[288];

                        // Baud probe: for five ticks (AutoBaudMsgCount 0 to 4) the port is set to
                        // 19200 and the frame built by BuildMessage is written, using the first 8
                        // of the 10 buffer bytes. A failure jumps the count to 5, so the next tick
                        // leaves the probe.
                        byte[] myTMB = new byte[10];
                        if (ComPortSettings.AutoBaudMsgCount < 5)
                        {
                            myComPort.BaudRate = 19200;
                            try
                            {
                                if (!myComPort.IsOpen)
                                {
                                    myComPort.Open();
                                }

                                if (myComPort.IsOpen)
                                {
                                    BuildMessage(ComPortSettings.MBID, 6, 51, 3, ref myTMB);
                                    myComPort.Write(myTMB, 0, 8);
                                }
                                ComPortSettings.AutoBaudMsgCount++;
                            }
                            catch (Exception)
                            {
                                ComPortSettings.AutoBaudMsgCount = 5;
                            }
                        }
                        else if (ComPortSettings.AutoBaudMsgCount == 5)
                        {
                            // The sixth tick moves on to the greeting at -2 and drops any input
                            // received during the probe.
                            ComPortSettings.ConnStatus = -2;
                            ComPortSettings.AutoBaudMsgCount = 0;

                            if (myComPort.IsOpen)
                            {
                                myComPort.DiscardInBuffer();
                            }

                        }
                    }

                    else if (ComPortSettings.ConnStatus == -2) //send greeting message
                    {
                        toolStripStatusLabel1.Text = MyLanguage.Phrases[167];
                        try
                        {
                            if (!myComPort.IsOpen)
                            {
                                myComPort.Open();
                            }

                            myComPort.Write("?");

                            // Mode follows the baud rate in effect: 57600 selects 232 mode and
                            // 19200 selects 485 mode, and any other rate leaves Mode unchanged. On
                            // the automatic path the probe has just set 19200. The step moves to
                            // -3 even if the write fails.
                            if (myComPort.BaudRate == 57600) ComPortSettings.Mode = 232;
                            else if (myComPort.BaudRate == 19200) ComPortSettings.Mode = 485;
                        }
                        catch (Exception)
                        { }
                        ComPortSettings.ConnStatus = -3;
                    }
                    else if (ComPortSettings.ConnStatus == -3) // send greeting message again
                    {
                        try
                        {
                            myComPort.Write("?");
                        }
                        catch (Exception)
                        { }
                        ComPortSettings.ConnStatus = -5;
                    }
                    else if (ComPortSettings.ConnStatus == -5) // send greeting message again 1sec later
                    {
                        try
                        {
                            myComPort.Write("?");
                        }
                        catch (Exception)
                        { }
                        // Delay counts the ticks spent in -5: the second tick (Delay 2 > 1) resets
                        // it and moves on to -6, so -5 sends the greeting twice.
                        ComPortSettings.Delay++;
                        if (ComPortSettings.Delay > 1)
                        {
                            ComPortSettings.Delay = 0;
                            ComPortSettings.ConnStatus = -6; // move to next connection step
                        }
                    }
                    else if (ComPortSettings.ConnStatus == -6) // last msg to check if it has greeting message back
                    {

                        // -6 sends one more greeting and moves to the waiting step -8. This method
                        // only acts on -9 and never assigns it.
                        try
                        {
                            if (myComPort.IsOpen)
                            {
                                myComPort.Write("?");
                            }
                        }
                        catch (Exception)
                        { }
                        ComPortSettings.ConnStatus = -8;

                    }
                    else if (ComPortSettings.ConnStatus == -9)
                    {
                        // Handshake complete: state 10 handles the initial parameters, both bulbs
                        // are lit steadily, the handshake counter is reset, and ExceptionFlag is
                        // cleared so the flag-gated sends in the connected state work again.
                        ComPortSettings.ConnStatus = 10; // Move to in-connection state
                        FlowPulse.SystemBulbLight = true;
                        FlowPulse.DeviceBulbLight = true;
                        FlowPulse.HandShakeWait = 0;
                        ComPortSettings.ExceptionFlag = false;
                        this.QCComLabel.Text = ComPortSettings.ComPort.ToString();
                        Connected();
                    }
                    else if (ComPortSettings.ConnStatus == -8)
                    {
                        // Waiting for the greeting reply: each tick re-sends '?' and counts
                        // HandShakeWait. On the second tick (2 > 1) still in -8 the port is closed
                        // and the state returns to -1, which the block below handles in the same
                        // tick.
                        FlowPulse.HandShakeWait++;
                        try
                        {
                            if (myComPort.IsOpen)
                            {
                                myComPort.Write("?");
                            }
                        }
                        catch (Exception)
                        { }

                        if (FlowPulse.HandShakeWait > 1)
                        {
                            FlowPulse.HandShakeWait = 0;
                            if (myComPort.IsOpen)
                            {
                                try
                                {
                                    myComPort.Close();
                                    myComPort.Dispose();
                                }
                                catch (Exception)
                                { }
                            }

                            ComPortSettings.ConnStatus = -1; // back to search com port stage
                        }
                    }

                    // Runs in the same tick as whatever step set -1.
                    if (ComPortSettings.ConnStatus == -1)
                    {
                        if (!ComPortSettings.ManualCom) // auto connection
                        {
                            // For automatic search, PortNameCount equal to the list length means
                            // the foreach found no untried port. The status bar then shows the
                            // failure text and the state returns to 0, where the candidate list is
                            // rebuilt. Otherwise the port is closed and the state stays at -1, so
                            // the next tick's search restarts at slot 0 and picks the next untried
                            // port.
                            if (ComPortSettings.PortNameCount >= ComPortSettings.PortNames.Length)
                            {
                                toolStripStatusLabel1.Text = MyLanguage.Phrases[169];
                                try
                                {
                                    myComPort.Close();
                                    myComPort.Dispose();
                                }
                                catch (Exception)
                                {
                                }
                                ComPortSettings.ConnStatus = 0;
                            }
                            else
                            {
                                try
                                {
                                    myComPort.Close();
                                    myComPort.Dispose();
                                }
                                catch (Exception)
                                {
                                }
                                ComPortSettings.ConnStatus = -1;
                                ComPortSettings.PortNameCount++;
                            }
                        }
                        else if (ComPortSettings.ManualCom)
                        {
                            // A manual port goes back to 0, and the next tick reopens the saved
                            // port.
                            try
                            {
                                myComPort.Close();
                                myComPort.Dispose();
                            }
                            catch (Exception)
                            {
                            }
                            ComPortSettings.ConnStatus = 0;
                        }
                    }
                }
            }  // end of disconnected state
            //         ' ==== Auto Connection Section End ==== '
        }
        #endregion
    }
}
