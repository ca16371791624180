/*
 * Handles the main form's device-settings controls. Combo boxes and a defaults dialog edit device
 * parameters held in FlowPulse; each accepted edit sets a matching *Changed flag and turns
 * UserSetButton yellow, and edits count only while ComPortSettings.ConnStatus is 1. Combo indexes
 * and stored values follow fixed mappings: Sensitivity is index + 1, Damping, DampPersist and
 * StepPersist are twice the index, and AppType index 5 stands for value 9, while isAutoFired lets
 * code move AppTypeCombo without running its presets. The Get and Clear buttons send one serial
 * command per address 270–279 and read each reply from ComPortSettings.WorkingString, the unit
 * combos save their pair to Init\Units.ini and rescale the flow axis, and the remaining handlers
 * switch admin views, a test scoring curve and auto-fitted display fonts.
 */
using System.IO.Ports;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ZedGraph;
using System.IO;

namespace FlowPulsePC
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Edits one device default, chosen by the list index, through the SPFormHandle4 dialog.
        /// Each index 0–5 pairs a ParamDef address with one FlowPulse field (0 with 102 and
        /// Sensitivity, 1 with 109 and Damping, 2 with 116 and DampPersist, 3 with 113 and
        /// StepResp, 4 with 115 and StepPersist, 5 with 125 and AppType). Without a connection only
        /// a message is shown.
        /// </summary>
        private void DefaultBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            int cur_num = DefaultBox.SelectedIndex;

            // The dialog runs only while connected, so no default can be changed offline.
            if (ComPortSettings.ConnStatus == 1)
            {
                // Fills the DefParam* fields with the address, the field's current value and the
                // rounded ParamDef value before the dialog is prepared and shown. Any other index
                // leaves these fields as they were.
                switch (cur_num)
                {
                    case 0:
                        FlowPulse.DefParamAdd = 102;
                        FlowPulse.DefParamCurVal = FlowPulse.Sensitivity;
                        FlowPulse.DefParamVal = (int)Math.Round(FlowPulse.ParamDef[102]);
                        break;

                    case 1:
                        FlowPulse.DefParamAdd = 109;
                        FlowPulse.DefParamCurVal = FlowPulse.Damping;
                        FlowPulse.DefParamVal = (int)Math.Round(FlowPulse.ParamDef[109]);
                        break;

                    case 2:
                        FlowPulse.DefParamAdd = 116;
                        FlowPulse.DefParamCurVal = FlowPulse.DampPersist;
                        FlowPulse.DefParamVal = (int)Math.Round(FlowPulse.ParamDef[116]);
                        break;

                    case 3:
                        FlowPulse.DefParamAdd = 113;
                        FlowPulse.DefParamCurVal = FlowPulse.StepResp;
                        FlowPulse.DefParamVal = (int)Math.Round(FlowPulse.ParamDef[113]);
                        break;

                    case 4:
                        FlowPulse.DefParamAdd = 115;
                        FlowPulse.DefParamCurVal = FlowPulse.StepPersist;
                        FlowPulse.DefParamVal = (int)Math.Round(FlowPulse.ParamDef[115]);
                        break;

                    case 5:
                        FlowPulse.DefParamAdd = 125;
                        FlowPulse.DefParamCurVal = FlowPulse.AppType;
                        FlowPulse.DefParamVal = (int)Math.Round(FlowPulse.ParamDef[125]);
                        break;

                    default:
                        break;
                }

                // The description is the visible text of the chosen list item.
                FlowPulse.DefParamDesc = DefaultBox.GetItemText(this.DefaultBox.SelectedItem);

                SPFormHandle4.UpdateDefParam();
                SPFormHandle4.ShowDialog(this);

                // After OK, ParamDef is read again at the same address and compared with the
                // current field. Only a different value is stored, flagged and copied into the
                // matching combo; an equal value leaves everything untouched.
                if (SPFormHandle4.DialogResult == DialogResult.OK)
                {
                    switch (cur_num)
                    {
                        case 0:
                            if (FlowPulse.Sensitivity != (int)Math.Round(FlowPulse.ParamDef[102]))
                            {
                                FlowPulse.Sensitivity = (int)Math.Round(FlowPulse.ParamDef[102]);
                                FlowPulse.SensitivityChanged = true;
                                // Keeps the combo index Sensitivity - 1 from running past the
                                // list. For example, with 8 items a value of 10 becomes 8 and
                                // selects index 7, and a negative value becomes 1.
                                if ((FlowPulse.Sensitivity - 1) > (GainCombo.Items.Count - 1))
                                {
                                    FlowPulse.Sensitivity = GainCombo.Items.Count - 1 + 1;
                                }
                                else if (FlowPulse.Sensitivity < 0)
                                {
                                    FlowPulse.Sensitivity = 1;
                                }
                                GainCombo.SelectedIndex = FlowPulse.Sensitivity - 1;
                                UserSetButton.Enabled = true;
                                UserSetButton.BackColor = Color.Yellow;
                            }
                            break;

                        case 1:
                            if (FlowPulse.Damping != (int)Math.Round(FlowPulse.ParamDef[109]))
                            {
                                FlowPulse.Damping = (int)Math.Round(FlowPulse.ParamDef[109]);
                                FlowPulse.DampingChanged = true;
                                // Damping is stored as twice the combo index, so its ceiling is
                                // (Count - 1) * 2. For example, with 5 items a value of 12 is cut
                                // to 8 and selects index 4.
                                if (FlowPulse.Damping > (DampingCombo.Items.Count - 1) * 2)
                                {
                                    FlowPulse.Damping = (DampingCombo.Items.Count - 1) * 2;
                                }
                                else if (FlowPulse.Damping < 0)
                                {
                                    FlowPulse.Damping = 0;
                                }
                                // Math.Round rounds halves to even, so a value of 7 selects index
                                // 4 and a value of 5 selects index 2. Changing the index can raise
                                // DampingCombo_SelectedIndexChanged, which then stores index * 2
                                // if it differs, turning 5 into 4.
                                DampingCombo.SelectedIndex = (int)Math.Round(Convert.ToDouble(FlowPulse.Damping) / 2);
                                UserSetButton.Enabled = true;
                                UserSetButton.BackColor = Color.Yellow;
                            }
                            break;

                        case 2:
                            if (FlowPulse.DampPersist != (int)Math.Round(FlowPulse.ParamDef[116]))
                            {
                                FlowPulse.DampPersist = (int)Math.Round(FlowPulse.ParamDef[116]);
                                FlowPulse.DampPersistChanged = true;
                                // Same doubled mapping as Damping, bounded by the DampPersistCombo
                                // list.
                                if (FlowPulse.DampPersist > (DampPersistCombo.Items.Count - 1) * 2)
                                {
                                    FlowPulse.DampPersist = (DampPersistCombo.Items.Count - 1) * 2;
                                }
                                else if (FlowPulse.DampPersist < 0)
                                {
                                    FlowPulse.DampPersist = 0;
                                }
                                DampPersistCombo.SelectedIndex = (int)Math.Round(Convert.ToDouble(FlowPulse.DampPersist) / 2);
                                UserSetButton.Enabled = true;
                                UserSetButton.BackColor = Color.Yellow;
                            }
                            break;

                        case 3:
                            if (FlowPulse.StepResp != (int)Math.Round(FlowPulse.ParamDef[113]))
                            {
                                FlowPulse.StepResp = (int)Math.Round(FlowPulse.ParamDef[113]);
                                FlowPulse.StepRespChanged = true;
                                // StepResp maps one to one onto the combo index, so it is bounded
                                // by Count - 1 and not doubled.
                                if (FlowPulse.StepResp > StepRespCombo.Items.Count - 1)
                                {
                                    FlowPulse.StepResp = StepRespCombo.Items.Count - 1;
                                }
                                else if (FlowPulse.StepResp < 0)
                                {
                                    FlowPulse.StepResp = 0;
                                }
                                StepRespCombo.SelectedIndex = FlowPulse.StepResp;
                                UserSetButton.Enabled = true;
                                UserSetButton.BackColor = Color.Yellow;
                            }
                            break;

                        case 4:
                            if (FlowPulse.StepPersist != (int)Math.Round(FlowPulse.ParamDef[115]))
                            {
                                FlowPulse.StepPersist = (int)Math.Round(FlowPulse.ParamDef[115]);
                                FlowPulse.StepPersistChanged = true;
                                // Same doubled mapping as Damping, bounded by the StepPersistCombo
                                // list.
                                if (FlowPulse.StepPersist > (StepPersistCombo.Items.Count - 1) * 2)
                                {
                                    FlowPulse.StepPersist = (StepPersistCombo.Items.Count - 1) * 2;
                                }
                                else if ((FlowPulse.StepPersist / 2) < 0)
                                {
                                    FlowPulse.StepPersist = 0;
                                }
                                StepPersistCombo.SelectedIndex = (int)Math.Round(Convert.ToDouble(FlowPulse.StepPersist) / 2);
                                UserSetButton.Enabled = true;
                                UserSetButton.BackColor = Color.Yellow;
                            }
                            break;

                        case 5:
                            if (FlowPulse.AppType != (int)Math.Round(FlowPulse.ParamDef[125]))
                            {
                                FlowPulse.AppType = (int)Math.Round(FlowPulse.ParamDef[125]);
                                FlowPulse.AppTypeChanged = true;
                                // Value 9 has no index of its own and is shown at index 5, but
                                // only when that list holds Phrases[310]. Otherwise it is clamped
                                // like any other index.
                                if (FlowPulse.AppType == 9 && ((AppTypeCombo.Items.Contains(MyLanguage.Phrases[310]) == true)))
                                {
                                    // isAutoFired is raised before SelectedIndex changes, so
                                    // AppTypeCombo_SelectedIndexChanged skips its presets (which
                                    // would overwrite Damping and the two persistence values) and
                                    // clears the flag again.
                                    FlowPulse.isAutoFired = true;
                                    AppTypeCombo.SelectedIndex = 5;
                                }
                                else
                                {
                                    if (FlowPulse.AppType > AppTypeCombo.Items.Count - 1)
                                    {
                                        FlowPulse.AppType = AppTypeCombo.Items.Count - 1;
                                    }
                                    else if (FlowPulse.AppType < 0)
                                    {
                                        FlowPulse.AppType = 0;
                                    }
                                    FlowPulse.isAutoFired = true;
                                    AppTypeCombo.SelectedIndex = FlowPulse.AppType;
                                }
                                UserSetButton.Enabled = true;
                                UserSetButton.BackColor = Color.Yellow;
                            }
                            break;

                        default:
                            break;
                    }
                }
            }
            else
            {
                // Shown when not connected; the trace button's border is also reset to white.
                MessageBox.Show(MyLanguage.Phrases[106], MyLanguage.Phrases[235]);
                TraceButton.FlatAppearance.BorderColor = Color.White;
            }
        }

        /// <summary>
        /// Sensitivity is one-based, so combo index 0 means 1. Nothing is stored while disconnected
        /// or when the value already matches, which also stops code that sets SelectedIndex from
        /// raising the flag again.
        /// </summary>
        private void GainCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((FlowPulse.Sensitivity != GainCombo.SelectedIndex + 1) && (ComPortSettings.ConnStatus == 1))
            {
                FlowPulse.Sensitivity = GainCombo.SelectedIndex + 1;
                FlowPulse.SensitivityChanged = true;
                UserSetButton.Enabled = true;
                UserSetButton.BackColor = Color.Yellow;
            }
        }

        /// <summary>
        /// Damping is stored as twice the index, so index 3 gives 6.
        /// </summary>
        private void DampingCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((FlowPulse.Damping != DampingCombo.SelectedIndex * 2) && (ComPortSettings.ConnStatus == 1))
            {
                FlowPulse.Damping = DampingCombo.SelectedIndex * 2;
                FlowPulse.DampingChanged = true;
                UserSetButton.Enabled = true;
                UserSetButton.BackColor = Color.Yellow;
            }
        }

        /// <summary>
        /// Saves the chosen distance unit together with the current time unit, refreshes the unit
        /// captions and derives RecordDispScalingFactor before the flow axis is redrawn. Its body
        /// matches FlowTimeUnitCombo_SelectedIndexChanged except for which field is taken from its
        /// combo.
        /// </summary>
        private void FlowDistUnitCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            string Path;
            Path = FlowPulse.MyFolder + "\\Init\\Units.ini";
            FlowPulse.VelDistUnit = FlowDistUnitCombo.SelectedIndex;
            // The file is overwritten, not appended to. It holds exactly two lines, distance unit
            // index first and time unit index second, so both handlers must keep this order.
            using (StreamWriter sw = new StreamWriter(Path, false))
            {
                sw.WriteLine(FlowPulse.VelDistUnit);
                sw.WriteLine(FlowPulse.VelTimeUnit);
                sw.Close();
                sw.Dispose();
            }
            // VolumetricText shows the full time-unit text. The other three captions take only its
            // first character.
            VolumetricText.Text = FlowDistUnitCombo.GetItemText(FlowDistUnitCombo.SelectedItem) + "/" + FlowTimeUnitCombo.GetItemText(FlowTimeUnitCombo.SelectedItem);
            RecordVolumetricText.Text = FlowDistUnitCombo.GetItemText(FlowDistUnitCombo.SelectedItem) + "/" + FlowTimeUnitCombo.GetItemText(FlowTimeUnitCombo.SelectedItem).Substring(0, 1);
            RecordVolumetricText2.Text = FlowDistUnitCombo.GetItemText(FlowDistUnitCombo.SelectedItem) + "/" + FlowTimeUnitCombo.GetItemText(FlowTimeUnitCombo.SelectedItem).Substring(0, 1);
            TraceVolumetricText.Text = FlowDistUnitCombo.GetItemText(FlowDistUnitCombo.SelectedItem) + "/" + FlowTimeUnitCombo.GetItemText(FlowTimeUnitCombo.SelectedItem).Substring(0, 1);
            // The factor is rebuilt from scratch as a distance factor times a time factor. For
            // example, distance 1 with time 2 gives 1000 × 3600 = 3,600,000, and distance 2 with
            // time 1 gives 3.28 × 60 = 196.8.
            switch (FlowPulse.VelDistUnit)
            {
                case 0:
                    FlowPulse.RecordDispScalingFactor = 1.0f;
                    break;
                case 1:
                    FlowPulse.RecordDispScalingFactor = 1000.0f;
                    break;
                case 2:
                    FlowPulse.RecordDispScalingFactor = 3.28f;
                    break;
            }
            // Time unit 0 keeps the distance factor unchanged.
            switch (FlowPulse.VelTimeUnit)
            {
                case 0:
                    break;
                case 1:
                    FlowPulse.RecordDispScalingFactor = 60.0f * FlowPulse.RecordDispScalingFactor;
                    break;
                case 2:
                    FlowPulse.RecordDispScalingFactor = 3600.0f * FlowPulse.RecordDispScalingFactor;
                    break;
            }
            UpdateFlowAxis();
        }

        /// <summary>
        /// Mirror of FlowDistUnitCombo_SelectedIndexChanged, taking the time unit from its combo.
        /// It writes the same two-line file and derives the factor the same way.
        /// </summary>
        private void FlowTimeUnitCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            string Path;
            Path = FlowPulse.MyFolder + "\\Init\\Units.ini";
            FlowPulse.VelTimeUnit = FlowTimeUnitCombo.SelectedIndex;
            using (StreamWriter sw = new StreamWriter(Path, false))
            {
                sw.WriteLine(FlowPulse.VelDistUnit);
                sw.WriteLine(FlowPulse.VelTimeUnit);
                sw.Close();
                sw.Dispose();
            }
            VolumetricText.Text = FlowDistUnitCombo.GetItemText(FlowDistUnitCombo.SelectedItem) + "/" + FlowTimeUnitCombo.GetItemText(FlowTimeUnitCombo.SelectedItem);
            RecordVolumetricText.Text = FlowDistUnitCombo.GetItemText(FlowDistUnitCombo.SelectedItem) + "/" + FlowTimeUnitCombo.GetItemText(FlowTimeUnitCombo.SelectedItem).Substring(0, 1);
            RecordVolumetricText2.Text = FlowDistUnitCombo.GetItemText(FlowDistUnitCombo.SelectedItem) + "/" + FlowTimeUnitCombo.GetItemText(FlowTimeUnitCombo.SelectedItem).Substring(0, 1);
            TraceVolumetricText.Text = FlowDistUnitCombo.GetItemText(FlowDistUnitCombo.SelectedItem) + "/" + FlowTimeUnitCombo.GetItemText(FlowTimeUnitCombo.SelectedItem).Substring(0, 1);
            switch (FlowPulse.VelDistUnit)
            {
                case 0:
                    FlowPulse.RecordDispScalingFactor = 1.0f;
                    break;
                case 1:
                    FlowPulse.RecordDispScalingFactor = 1000.0f;
                    break;
                case 2:
                    FlowPulse.RecordDispScalingFactor = 3.28f;
                    break;
            }
            switch (FlowPulse.VelTimeUnit)
            {
                case 0:
                    break;
                case 1:
                    FlowPulse.RecordDispScalingFactor = 60.0f * FlowPulse.RecordDispScalingFactor;
                    break;
                case 2:
                    FlowPulse.RecordDispScalingFactor = 3600.0f * FlowPulse.RecordDispScalingFactor;
                    break;
            }
            UpdateFlowAxis();
        }

        /// <summary>
        /// Stores a user's application-type choice and applies that type's preset values for
        /// Damping, DampPersist and StepPersist. The preset is applied both to the fields and to
        /// their combos.
        /// </summary>
        private void AppTypeCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A change made by code sets isAutoFired, so this block is skipped and only the flag
            // reset below runs.
            if ((FlowPulse.AppType != AppTypeCombo.SelectedIndex) && (ComPortSettings.ConnStatus == 1) && (FlowPulse.isAutoFired == false))
            {
                // Combo index 5 stands for application type 9. DefaultBox_SelectedIndexChanged
                // maps 9 back to index 5.
                if (AppTypeCombo.SelectedIndex == 5)
                {
                    FlowPulse.AppType = 9;
                }
                else
                {
                    FlowPulse.AppType = AppTypeCombo.SelectedIndex;
                }
                FlowPulse.AppTypeChanged = true;
                UserSetButton.Enabled = true;
                UserSetButton.BackColor = Color.Yellow;
                // Presets are given in stored (doubled) units and shown at half, for example
                // Damping 24 selects index 12. For type 9, DampPersist 1 gives Math.Round(0.5) = 0
                // (halves round to even), so index 0 is selected.
                if (FlowPulse.AppType == 0)
                {
                    FlowPulse.Damping = 24;
                    DampingCombo.SelectedIndex = (int)Math.Round(Convert.ToDouble(FlowPulse.Damping) / 2);
                    FlowPulse.DampPersist = 12;
                    DampPersistCombo.SelectedIndex = (int)Math.Round(Convert.ToDouble(FlowPulse.DampPersist) / 2);
                    FlowPulse.StepPersist = 12;
                    StepPersistCombo.SelectedIndex = (int)Math.Round(Convert.ToDouble(FlowPulse.StepPersist) / 2);
                }
                else if (FlowPulse.AppType == 1)
                {
                    FlowPulse.Damping = 0;
                    DampingCombo.SelectedIndex = (int)Math.Round(Convert.ToDouble(FlowPulse.Damping) / 2);
                    FlowPulse.DampPersist = 0;
                    DampPersistCombo.SelectedIndex = (int)Math.Round(Convert.ToDouble(FlowPulse.DampPersist) / 2);
                    FlowPulse.StepPersist = 4;
                    StepPersistCombo.SelectedIndex = (int)Math.Round(Convert.ToDouble(FlowPulse.StepPersist) / 2);
                }
                else if (FlowPulse.AppType == 2)
                {
                    FlowPulse.Damping = 30;
                    DampingCombo.SelectedIndex = (int)Math.Round(Convert.ToDouble(FlowPulse.Damping) / 2);
                    FlowPulse.DampPersist = 12;
                    DampPersistCombo.SelectedIndex = (int)Math.Round(Convert.ToDouble(FlowPulse.DampPersist) / 2);
                    FlowPulse.StepPersist = 12;
                    StepPersistCombo.SelectedIndex = (int)Math.Round(Convert.ToDouble(FlowPulse.StepPersist) / 2);
                }
                else if (FlowPulse.AppType == 3)
                {
                    FlowPulse.Damping = 0;
                    DampingCombo.SelectedIndex = (int)Math.Round(Convert.ToDouble(FlowPulse.Damping) / 2);
                    FlowPulse.DampPersist = 0;
                    DampPersistCombo.SelectedIndex = (int)Math.Round(Convert.ToDouble(FlowPulse.DampPersist) / 2);
                    FlowPulse.StepPersist = 4;
                    StepPersistCombo.SelectedIndex = (int)Math.Round(Convert.ToDouble(FlowPulse.StepPersist) / 2);
                }
                else if (FlowPulse.AppType == 4)
                {
                    FlowPulse.Damping = 0;
                    DampingCombo.SelectedIndex = (int)Math.Round(Convert.ToDouble(FlowPulse.Damping) / 2);
                    FlowPulse.DampPersist = 0;
                    DampPersistCombo.SelectedIndex = (int)Math.Round(Convert.ToDouble(FlowPulse.DampPersist) / 2);
                    FlowPulse.StepPersist = 4;
                    StepPersistCombo.SelectedIndex = (int)Math.Round(Convert.ToDouble(FlowPulse.StepPersist) / 2);
                }
                else if (FlowPulse.AppType == 9)
                {
                    FlowPulse.Damping = 0;
                    DampingCombo.SelectedIndex = (int)Math.Round(Convert.ToDouble(FlowPulse.Damping) / 2);
                    FlowPulse.DampPersist = 1;
                    DampPersistCombo.SelectedIndex = (int)Math.Round(Convert.ToDouble(FlowPulse.DampPersist) / 2);
                    FlowPulse.StepPersist = 4;
                    StepPersistCombo.SelectedIndex = (int)Math.Round(Convert.ToDouble(FlowPulse.StepPersist) / 2);
                }
            }
            // Cleared on every call, whether or not the block ran, so one raised flag suppresses a
            // single event.
            FlowPulse.isAutoFired = false;
        }

        /// <summary>
        /// Queries addresses 270–279 in turn and logs each command and reply. The replies are not
        /// parsed here.
        /// </summary>
        private void GetButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (ComPortSettings.ConnStatus == 1)
                {
                    int i;

                    for (i = 270; i <= 279; i++)        //pull in current parameters
                    {
                        GetButton.Focus();
                        // Each query is "/p" plus the address plus a carriage return, for example
                        // "/p270\r".
                        myComPort.Write("/p" + Convert.ToString(i) + "\r");
                        MsgParamBox("<" + MyLanguage.Phrases[42] + "> /p" + Convert.ToString(i) + "\n");
                        ParamAddressBox.Text = Convert.ToString(i);
                        FlowPulse.CurParamAddress = i;
                        // The one-second sleep blocks the UI thread, so a full pass takes about
                        // ten seconds.
                        System.Threading.Thread.Sleep(1000);
                        // Meanwhile the data handler reads the port and keeps the reply in
                        // WorkingString.

                        if (i != 279)
                        {
                            if (ComPortSettings.WorkingString.Contains("/p" + Convert.ToString(i)) == true)
                            {
                                // The reply is labelled with Phrases[297] when MicroFlowType is 2,
                                // and with Phrases[0] otherwise.
                                if (FlowPulse.MicroFlowType == 2)
                                {
                                    MsgParamBox("<" + MyLanguage.Phrases[297] + "> " + ComPortSettings.WorkingString + "\n");
                                }
                                else
                                {
                                    MsgParamBox("<" + MyLanguage.Phrases[0] + "> " + ComPortSettings.WorkingString + "\n");
                                }
                                MsgParamBox(" " + "\n"); //gap after each string
                            }
                            else
                            {
                                break;
                            }
                        }
                    }



                }
                else
                {
                    MessageBox.Show(MyLanguage.Phrases[106], MyLanguage.Phrases[235]);
                }
            }
            catch
            {
                MessageBox.Show(MyLanguage.Phrases[156], MyLanguage.Phrases[235]);
            }
        }

        /// <summary>
        /// Nothing is written to the port here. The query for address 238 is stored in
        /// MyParamQueryString and ParamQueryClicked is raised for it to be sent.
        /// </summary>
        private void CalibrateButton_Click(object sender, EventArgs e)
        {
            
            if (ComPortSettings.ConnStatus == 1)
            {
                FlowPulse.CurParamAddress = 238;
                FlowPulse.MyParamQueryString = "/p" + FlowPulse.CurParamAddress.ToString() + "\r";
                CalibrateButton.Focus();
                FlowPulse.ParamQueryClicked = true;
            }
            else
            {
                MessageBox.Show(MyLanguage.Phrases[106], MyLanguage.Phrases[235]);
            }
        }

        /// <summary>
        /// Opens Form5 with the current admin mode and then applies whatever adminmode holds after
        /// the dialog closes. Values outside 0–4 are reset to 0.
        /// </summary>
        private void administratorModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form5 AdminModeForm = new Form5(FlowPulse.adminmode);
            AdminModeForm.ShowDialog();
            AdminModeForm.Dispose();
            if (FlowPulse.adminmode > 4 || FlowPulse.adminmode < 0) { FlowPulse.adminmode = 0; }
            if (FlowPulse.adminmode != 0)
            {
                // Any non-zero mode toggles the view, using label30's visibility to tell which one
                // is active. Confirming a non-zero mode a second time therefore returns to the
                // customer view.
                if (label30.Visible == false) { AdminMode(); }
                else { CustomerMode(); }
            }
            else
            {
                CustomerMode();
            }
            // Only mode 4 shows the test menus. Leaving it also unchecks test scoring, then clears
            // the trace graph's curves and objects and rebuilds it with SetupGraph.
            if (FlowPulse.adminmode == 4)
            {
                this.advancedTestOptionsToolStripMenuItem.Visible = true;
                this.testScoringSystemToolStripMenuItem.Visible = true;
            }
            else
            {
                this.advancedTestOptionsToolStripMenuItem.Visible = false;
                this.testScoringSystemToolStripMenuItem.Visible = false;
                this.testScoringSystemToolStripMenuItem.Checked = false;
                this.TraceGraph.GraphPane.CurveList.Clear();
                this.TraceGraph.GraphPane.GraphObjList.Clear();
                SetupGraph(TraceGraph);
            }
        }
        /// <summary>
        /// Shows the ten extra readouts. label30 is among them and acts as the mode marker for the
        /// menu handler.
        /// </summary>
        void AdminMode()
        {
            this.label30.Visible = true;
            this.Flow_r.Visible = true;
            this.label19.Visible = true;
            this.label20.Visible = true;
            this.label28.Visible = true;
            this.stddev.Visible = true;
            this.RecordFlowRateDisplay_r.Visible = true;
            this.DelIndexDisplay.Visible = true;
            this.AreaThreshDisplay.Visible = true;
            this.SpikeStatusLabel.Visible = true;
        }
        /// <summary>
        /// Hides exactly the controls that AdminMode shows.
        /// </summary>
        void CustomerMode()
        {
            this.label30.Visible = false;
            this.Flow_r.Visible = false;
            this.label19.Visible = false;
            this.label20.Visible = false;
            this.label28.Visible = false;
            this.stddev.Visible = false;
            this.RecordFlowRateDisplay_r.Visible = false;
            this.DelIndexDisplay.Visible = false;
            this.AreaThreshDisplay.Visible = false;
            this.SpikeStatusLabel.Visible = false;
        }

        /// <summary>
        /// Sends "/pNNN:0\r" to each address 270–279 and logs it. Timing, reply matching, the early
        /// stop and the unchecked address 279 all work as in GetButton_Click.
        /// </summary>
        private void ClearButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (ComPortSettings.ConnStatus == 1)
                {
                    int i;

                    for (i = 270; i <= 279; i++)
                    {
                        GetButton.Focus();
                        myComPort.Write("/p" + Convert.ToString(i) + ":0\r");
                        MsgParamBox("<" + MyLanguage.Phrases[42] + "> /p" + Convert.ToString(i) + ":0\n");
                        ParamAddressBox.Text = Convert.ToString(i);
                        FlowPulse.CurParamAddress = i;
                        System.Threading.Thread.Sleep(1000);
                        if (i != 279)
                        {
                            if (ComPortSettings.WorkingString.Contains("/p" + Convert.ToString(i)) == true)
                            {
                                MsgParamBox("<" + MyLanguage.Phrases[0] + "> " + ComPortSettings.WorkingString + "\n");
                                MsgParamBox(" " + "\n"); //gap after each string
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                }
                else
                {
                    MessageBox.Show(MyLanguage.Phrases[106], MyLanguage.Phrases[235]);
                }
            }
            catch
            {
                MessageBox.Show(MyLanguage.Phrases[156], MyLanguage.Phrases[235]);
            }
        }

        /// <summary>
        /// Checking zeroes xprob[0..299], adds 512 points at height 10.0 to MyPoints13 and draws
        /// them as a red curve named "xprob" on MyGraph. Unchecking clears the trace graph and
        /// rebuilds it with SetupGraph.
        /// </summary>
        private void testScoringSystemToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            if (this.testScoringSystemToolStripMenuItem.Checked == true)
            {
                int i;
                for (i = 0; i < 300; i++)
                {
                    FlowPulse.xprob[i] = 0;
                }
                for (i = 0; i < 512; i++)
                {
                    FlowPulse.MyPoints13.Add(i, 10.0);
                }

                FlowPulse.MyLine13 = FlowPulse.MyGraph.AddCurve("xprob", FlowPulse.MyPoints13, Color.Red, SymbolType.None);
                FlowPulse.MyLine13.Line.Width = 2.0F;
            }
            else
            {
                this.TraceGraph.GraphPane.CurveList.Clear();
                this.TraceGraph.GraphPane.GraphObjList.Clear();
                SetupGraph(TraceGraph);
            }
        }

        /// <summary>
        /// Opens the scoring options dialog with the current max_score and score_reduction, then
        /// disposes it.
        /// </summary>
        private void scoringSystemOptionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form6 ScoringOptionsForm = new Form6(FlowPulse.max_score, FlowPulse.score_reduction);
            ScoringOptionsForm.ShowDialog();
            ScoringOptionsForm.Dispose();
        }

        private void FlowRateDisplay_TextChanged(object sender, EventArgs e)
        {
            // Empty text is skipped, since a measured size of zero would make the ratios infinite.
            if (FlowRateDisplay.Text.Length == 0)
            {
                return;
            }
            // Each text change rescales from the current font. The box's size sets the target, and
            // the font can grow as well as shrink.
            float maxHeight = FlowRateDisplay.Height * .95f;
            float maxWidth = FlowRateDisplay.Width * .99f;
            FlowRateDisplay.SuspendLayout();
            Font font = FlowRateDisplay.Font;
            Size size = TextRenderer.MeasureText(FlowRateDisplay.Text, font);
            float heightRatio = maxHeight/size.Height;
            float widthRatio = maxWidth/size.Width;
            // The font is scaled by the smaller ratio so the text fits in 99% of the box's width
            // and 95% of its height (Mono draws no text taller than the label). For example, a
            // 200 x 50 box with text measuring 400 x 20 gives ratios of 0.495 and 2.375, so the
            // font shrinks to 0.495 of its size.
            // The replaced font is disposed, as nothing else holds it.
            FlowRateDisplay.Font = new Font(font.FontFamily, font.Size*Math.Min(widthRatio,heightRatio), font.Style);
            font.Dispose();
            FlowRateDisplay.ResumeLayout();
        }

        /// <summary>
        /// Same fit to 95% of the height and 99% of the width as FlowRateDisplay_TextChanged,
        /// applied to RecordFlowRateDisplay.
        /// </summary>
        private void RecordFlowRateDisplay_TextChanged(object sender, EventArgs e)
        {
            if (RecordFlowRateDisplay.Text.Length == 0)
            {
                return;
            }
            float maxHeight = RecordFlowRateDisplay.Height * .95f;
            float maxWidth = RecordFlowRateDisplay.Width * .99f;
            RecordFlowRateDisplay.SuspendLayout();
            Font font = RecordFlowRateDisplay.Font;
            Size size = TextRenderer.MeasureText(RecordFlowRateDisplay.Text, font);
            float heightRatio = maxHeight / size.Height;
            float widthRatio = maxWidth / size.Width;
            RecordFlowRateDisplay.Font = new Font(font.FontFamily, font.Size * Math.Min(widthRatio, heightRatio), font.Style);
            font.Dispose();
            RecordFlowRateDisplay.ResumeLayout();
        }

        /// <summary>
        /// Same font fit, applied to RecordFlowRateDisplay2.
        /// </summary>
        private void RecordFlowRateDisplay2_TextChanged(object sender, EventArgs e)
        {
            if (RecordFlowRateDisplay2.Text.Length == 0)
            {
                return;
            }
            float maxHeight = RecordFlowRateDisplay2.Height * .95f;
            float maxWidth = RecordFlowRateDisplay2.Width * .99f;
            RecordFlowRateDisplay2.SuspendLayout();
            Font font = RecordFlowRateDisplay2.Font;
            Size size = TextRenderer.MeasureText(RecordFlowRateDisplay2.Text, font);
            float heightRatio = maxHeight / size.Height;
            float widthRatio = maxWidth / size.Width;
            RecordFlowRateDisplay2.Font = new Font(font.FontFamily, font.Size * Math.Min(widthRatio, heightRatio), font.Style);
            font.Dispose();
            RecordFlowRateDisplay2.ResumeLayout();
        }

        /// <summary>
        /// Same font fit, applied to TraceFlowRateDisplay.
        /// </summary>
        private void TraceFlowRateDisplay_TextChanged(object sender, EventArgs e)
        {
            if (TraceFlowRateDisplay.Text.Length == 0)
            {
                return;
            }
            float maxHeight = TraceFlowRateDisplay.Height * .95f;
            float maxWidth = TraceFlowRateDisplay.Width * .99f;
            TraceFlowRateDisplay.SuspendLayout();
            Font font = TraceFlowRateDisplay.Font;
            Size size = TextRenderer.MeasureText(TraceFlowRateDisplay.Text, font);
            float heightRatio = maxHeight / size.Height;
            float widthRatio = maxWidth / size.Width;
            TraceFlowRateDisplay.Font = new Font(font.FontFamily, font.Size * Math.Min(widthRatio, heightRatio), font.Style);
            font.Dispose();
            TraceFlowRateDisplay.ResumeLayout();
        }

        /// <summary>
        /// Disposes the form's component container when disposing is true, then lets the base Form
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
