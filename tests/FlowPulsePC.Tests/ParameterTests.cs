/*
 * Drives the Parameters tab against the simulated device. It covers single queries and sends
 * through the terminal, range checks on address and value, saving changed settings with User Set,
 * the simulated-flow switch, and restoring a shipped default. Query and ConnectAtLevelTwo are the
 * shared steps. Values are confirmed by querying the device again, and device replies are looked
 * for in the ParamBox terminal text.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace FlowPulsePC.Tests
{
    public class ParameterTests
    {
        static string Query(Form1 form, int address)
        {
            TextBox value = Program.Get<TextBox>(form, "ParamValueBox");
            // The value box is cleared first so the wait below ends only on the new reply; on
            // timeout, the empty text is returned.
            value.Text = "";
            Program.Get<TextBox>(form, "ParamAddressBox").Text = address.ToString();
            // The Leave handler is called directly because setting Text does not raise it, and the
            // address is checked and taken there.
            Program.Call(form, "ParamAddressBox_Leave", null, EventArgs.Empty);
            Program.Get<Button>(form, "QueryParamButton").PerformClick();
            Program.PumpUntil(() => value.Text.Length > 0, 6000);
            return value.Text;
        }

        /// <summary>Connects, shows the Parameters tab and enters level 2 (the dialogs answer 2222).</summary>
        static void ConnectAtLevelTwo(Form1 form, Dialogs dialogs)
        {
            Device.Connect(form);
            Program.Get<TabControl>(form, "TabControl").SelectedTab = Program.Get<TabPage>(form, "ParamTab");
            Program.Get<ComboBox>(form, "AccessLevelCombo").SelectedIndex = 1;
            // The failure message carries the terminal text and every dialog text seen, showing
            // where the login stopped.
            Assert.True(Program.PumpUntil(() => FlowPulse.AccessLevel == 2, 8000), Program.Get<TextBox>(form, "ParamBox").Text + "|" + string.Join("|", dialogs.Seen));
        }

        [Fact]
        public void ParameterTabQueriesAndSendsWithTerminalAndDebugLog()
        {
            using (Device device = new Device())
            using (Dialogs dialogs = new Dialogs())
            {
                Form1 form = Program.Start(device.Dir);
                try
                {
                    Device.Connect(form);
                    Program.Get<TabControl>(form, "TabControl").SelectedTab = Program.Get<TabPage>(form, "ParamTab");
                    Assert.Equal("30", Query(form, 102));

                    // Enter in the value box sends.
                    Program.Get<TextBox>(form, "ParamValueBox").Text = "40";
                    // A carriage-return key press is passed to the handler to act as Enter.
                    Program.Call(form, "ParamValueBox_KeyPress", null, new KeyPressEventArgs('\r'));
                    // The send is given three seconds to reach the device before reading back.
                    Program.Pump(3000);
                    Assert.Equal("40", Query(form, 102));

                    string terminal = Program.Get<TextBox>(form, "ParamBox").Text;
                    // The terminal echoes both the user's command and the device's reply.
                    Assert.Contains("<User> /p102:40", terminal);
                    Assert.Contains("<FlowPulse> /p102:40", terminal);
                    // Exactly one debug parameter log is expected in the data folder.
                    string log = Directory.GetFiles(Path.Combine(device.Dir, "MicroFlowData", "Debug"), "DebugParam-*.txt").Single();
                    Assert.Contains("/p102:40", File.ReadAllText(log));

                    Program.Get<TextBox>(form, "ParamAddressBox").Text = "300";
                    Program.Call(form, "ParamAddressBox_Leave", null, EventArgs.Empty);
                    Program.Pump(300);
                    // 300 is one past the highest address, 299; the message is read from the last
                    // dialog.
                    Assert.Equal("The address must be from 0 to 299.", dialogs.Last);
                    // The rejected address is not the one queried next.
                    Program.Get<Button>(form, "QueryParamButton").PerformClick();
                    // The query string still holds address 102.
                    Assert.Equal("/p102\r", FlowPulse.MyParamQueryString);
                    Program.Get<TextBox>(form, "ParamValueBox").Text = "70000";
                    Program.Call(form, "ParamValueBox_KeyPress", null, new KeyPressEventArgs('\r'));
                    Program.Pump(300);
                    // 70000 exceeds 65535, the largest 16-bit value.
                    Assert.Equal("The value must be from 0 to 65535.", dialogs.Last);
                }
                finally
                {
                    form.Close();
                }
            }
        }

        [Fact]
        public void UserSetWritesTheChangedSettingsOneATickInChainOrder()
        {
            using (Device device = new Device())
            using (Dialogs dialogs = new Dialogs { Typed = "2222" })
            {
                Form1 form = Program.Start(device.Dir);
                try
                {
                    // Level 2 enables the flow limits.
                    ConnectAtLevelTwo(form, dialogs);
                    Button userSet = Program.Get<Button>(form, "UserSetButton");
                    // Waits until User Set is usable and no save is pending from the connect.
                    Program.PumpUntil(() => userSet.Enabled && !FlowPulse.UserConfirmSaveSetting, 4000);
                    Assert.True(Program.Get<TextBox>(form, "FlowLowBox").Enabled);
                    Assert.True(Program.Get<CheckBox>(form, "NoiseLogCheckBox").Visible);
                    Assert.True(Program.Get<ComboBox>(form, "SimFlowCombo").Visible);

                    Program.Get<ComboBox>(form, "DampingCombo").SelectedIndex = 5;
                    Program.Get<ComboBox>(form, "GainCombo").SelectedIndex = 4;
                    Program.Get<TextBox>(form, "FlowLowBox").Text = "1.25";
                    Program.Call(form, "FlowLowBox_Leave", null, EventArgs.Empty);
                    Program.Get<TextBox>(form, "FlowHighBox").Text = "30.5";
                    Program.Call(form, "FlowHighBox_Leave", null, EventArgs.Empty);
                    // A yellow User Set button marks unsaved changes.
                    Assert.Equal(Color.Yellow, userSet.BackColor);

                    userSet.PerformClick();
                    // Form4 shows while the settings are written and hides once the save is
                    // confirmed, which may take up to 20 s.
                    Assert.True(Program.Get<Form4>(form, "SaveParamFormHandle").Visible);
                    Assert.True(Program.PumpUntil(() => !FlowPulse.UserConfirmSaveSetting, 20000));
                    Assert.False(Program.Get<Form4>(form, "SaveParamFormHandle").Visible);

                    string terminal = Program.Get<TextBox>(form, "ParamBox").Text;
                    string[] sent = { "/p102:50", "/p109:10", "/p176:1", "/p177:250", "/p178:30", "/p179:500" };
                    // Finds each device reply in the terminal; all must be present and their
                    // positions ascending, which shows they were written in this order.
                    int[] at = sent.Select(s => terminal.IndexOf("<FlowPulse> " + s)).ToArray();
                    Assert.DoesNotContain(-1, at);
                    Assert.Equal(at.OrderBy(i => i), at);
                    // Reading back 102 and 177 confirms the device kept the values.
                    Assert.Equal("50", Query(form, 102));
                    Assert.Equal("250", Query(form, 177));
                }
                finally
                {
                    form.Close();
                }
            }
        }

        [Fact]
        public void RealFlowAfterSimulatedFlowReachesTheDeviceAndTheSaveEnds()
        {
            using (Device device = new Device())
            using (Dialogs dialogs = new Dialogs { Typed = "2222" })
            {
                Form1 form = Program.Start(device.Dir);
                try
                {
                    ConnectAtLevelTwo(form, dialogs);
                    Button userSet = Program.Get<Button>(form, "UserSetButton");
                    Form4 saving = Program.Get<Form4>(form, "SaveParamFormHandle");
                    // The simulated device writes the set commands it receives to this log.
                    string log = Path.Combine(device.Dir, ".flowmeter.log");
                    // Runs mode 1, then mode 0: each change must reach the device as a set of
                    // address 288 and settle, and is then saved through User Set before the next.
                    foreach (int mode in new[] { 1, 0 })
                    {
                        Program.Get<ComboBox>(form, "SimFlowCombo").SelectedIndex = mode;
                        Assert.True(Program.PumpUntil(() => File.ReadAllText(log).Contains("set 288:" + mode), 8000), "mode " + mode);
                        Assert.True(Program.PumpUntil(() => !FlowPulse.UserConfirmSaveSetting, 8000));
                        userSet.PerformClick();
                        Assert.True(Program.PumpUntil(() => userSet.Enabled && !saving.Visible, 8000), "mode " + mode);
                    }
                    // After returning to real flow and saving, no simulated-flow change remains
                    // pending.
                    Assert.False(FlowPulse.SimFlowChanged);
                }
                finally
                {
                    form.Close();
                }
            }
        }

        [Fact]
        public void DefaultBoxRestoresTheShippedDefault()
        {
            using (Device device = new Device())
            {
                Form1 form = Program.Start(device.Dir);
                try
                {
                    Device.Connect(form);
                    // The simulated device reports default file version 1030.
                    Assert.Equal("1030", FlowPulse.FlowPulseDefFileVersion);
                    Program.Get<ComboBox>(form, "DampingCombo").SelectedIndex = 5;
                    // Damping index 5 gives a damping of 10.
                    Assert.Equal(10, FlowPulse.Damping);
                    // Registers a check that the default dialog shows 24 when it opens; Dialogs
                    // leaves Form2 windows alone.
                    Device.OnShown(Program.Get<Form2>(form, "SPFormHandle4"), dialog => Assert.Equal("24", dialog.Controls["DefValueBox"].Text));
                    Program.Get<ComboBox>(form, "DefaultBox").SelectedIndex = 1;
                    // Choosing the default restores damping 24, which is index 12 in the combo,
                    // and marks damping as changed.
                    Assert.Equal(24, FlowPulse.Damping);
                    Assert.Equal(12, Program.Get<ComboBox>(form, "DampingCombo").SelectedIndex);
                    Assert.True(FlowPulse.DampingChanged);
                }
                finally
                {
                    form.Close();
                }
            }
        }
    }
}
