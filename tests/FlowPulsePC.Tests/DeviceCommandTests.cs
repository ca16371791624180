/*
 * Sends device commands from Form1's menus and buttons to a Device. It checks three things: what
 * reached the device, read from the .flowmeter.log in the working directory; what the program read
 * back into the static FlowPulse fields; and the messages Dialogs collected. Each test gives
 * Dialogs its answers (Typed text, a Button, Files to open) before acting. It then checks Last for
 * the newest message or Seen for any message so far.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace FlowPulsePC.Tests
{
    public class DeviceCommandTests
    {
        static void ShowTab(Form1 form, string tab)
        {
            // Selects the tab in code, as a click on it would.
            Program.Get<TabControl>(form, "TabControl").SelectedTab = Program.Get<TabPage>(form, tab);
        }

        static string Log(Device device)
        {
            // Rereads the whole log on each call, so inside PumpUntil every poll sees the newest
            // lines.
            return File.ReadAllText(Path.Combine(device.Dir, ".flowmeter.log"));
        }

        [Fact]
        public void TypeTwoAtLevelTwoGetsClearsAndCalibrates()
        {
            // --type2 goes to the Device's start script, and Typed gives "2222" as the text for a
            // prompt.
            using (Device device = new Device("--type2"))
            using (Dialogs dialogs = new Dialogs { Typed = "2222" })
            {
                Form1 form = Program.Start(device.Dir);
                try
                {
                    Device.Connect(form);
                    ShowTab(form, "ParamTab");
                    Program.Get<ComboBox>(form, "AccessLevelCombo").SelectedIndex = 1;
                    Button get = Program.Get<Button>(form, "GetButton");
                    // Get, Clear and Calibrate appear some time after index 1 of the access level
                    // is chosen, so Get is awaited and the other two are then checked at once.
                    Assert.True(Program.PumpUntil(() => get.Visible, 10000));
                    Assert.True(Program.Get<Button>(form, "ClearButton").Visible);
                    Assert.True(Program.Get<Button>(form, "CalibrateButton").Visible);

                    Program.Get<Button>(form, "CalibrateButton").PerformClick();
                    Assert.True(Program.PumpUntil(() => dialogs.Last == "The device is calibrated.", 6000), dialogs.Last);

                    // The device streams a data line a second meanwhile; Get and Clear still
                    // cover all of 270-279.
                    Program.Get<Button>(form, "ClearButton").PerformClick();
                    // Checked right after the click without pumping, so Clear must have sent every
                    // set up to 279, the last of the range, before PerformClick returns, data
                    // lines or not.
                    Assert.Contains("set 279:0", Log(device));
                    get.PerformClick();
                    string terminal = Program.Get<TextBox>(form, "ParamBox").Text;
                    // ParamBox, read straight after Get, must already hold the device's answer for
                    // 278.
                    Assert.Contains("<MicroFlow> /p278:0", terminal);
                }
                finally
                {
                    form.Close();
                }
            }
        }

        [Fact]
        public void SaveAndLoadParametersRoundTripThroughTheDevice()
        {
            using (Device device = new Device())
            using (Dialogs dialogs = new Dialogs { Button = "Yes" })
            {
                Form1 form = Program.Start(device.Dir);
                try
                {
                    Device.Connect(form);
                    Program.Get<ToolStripMenuItem>(form, "saveParametersFromDeviceToolStripMenuItem").PerformClick();
                    string param = Path.Combine(device.Dir, "MicroFlowData", "Param");
                    // Saving must write exactly one .mpr file into MicroFlowData/Param under the
                    // working directory.
                    Assert.True(Program.PumpUntil(() => Directory.GetFiles(param, "*.mpr").Length == 1, 8000));
                    Assert.StartsWith("Parameters saved to", dialogs.Last);
                    string mpr = Directory.GetFiles(param, "*.mpr").Single();
                    string[] lines = File.ReadAllLines(mpr);
                    Assert.Contains("109:24", lines);
                    // Lines are number:value, so rewriting 109:24 as 109:8 gives a change that the
                    // load must carry to the device.
                    File.WriteAllLines(mpr, lines.Select(l => l == "109:24" ? "109:8" : l));

                    // Files is what the open-file prompt returns, so the load picks the edited
                    // file.
                    dialogs.Files = new[] { mpr };
                    Program.Get<ToolStripMenuItem>(form, "loadParametersToDeviceToolStripMenuItem").PerformClick();
                    Assert.True(Program.PumpUntil(() => Log(device).Contains("/L applied"), 10000), Log(device));
                    // Waits up to 30 s for a live link with Damping at 8, the value written for
                    // parameter 109 above.
                    Assert.True(Program.PumpUntil(() => ComPortSettings.ConnStatus == 1 && FlowPulse.Damping == 8, 30000), "state " + ComPortSettings.ConnStatus);
                }
                finally
                {
                    form.Close();
                }
            }
        }

        [Fact]
        public void LoadingAParameterCsvSendsItsValues()
        {
            using (Device device = new Device())
            using (Dialogs dialogs = new Dialogs { Button = "Yes" })
            {
                Form1 form = Program.Start(device.Dir);
                try
                {
                    Device.Connect(form);
                    string csv = Path.Combine(device.Dir, "CSVParamFlowPulse-A-1-1-2026-0-0.csv");
                    // Rows after the sep=, line give name, parameter number, value and a padded
                    // fourth column; the Date row with number 9999 rides along unchecked.
                    File.WriteAllLines(csv, new[] { "sep=,", "Sensitivity,102,70,    n/a ", "Damping,109,12,    n/a ", "Date,9999,20260101,    n/a" });
                    dialogs.Files = new[] { csv };
                    Program.Get<ToolStripMenuItem>(form, "loadParametersToDeviceToolStripMenuItem").PerformClick();
                    // The file holds 70 for Sensitivity, yet FlowPulse.Sensitivity must read 7
                    // once ConnStatus is 1. Damping 12 is then checked without a wait.
                    Assert.True(Program.PumpUntil(() => ComPortSettings.ConnStatus == 1 && FlowPulse.Sensitivity == 7, 30000), Log(device));
                    Assert.Equal(12, FlowPulse.Damping);
                }
                finally
                {
                    form.Close();
                }
            }
        }

        [Fact]
        public void ResetDisconnectsAndFactoryResetReconnectsWithDefaults()
        {
            using (Device device = new Device())
            using (Dialogs dialogs = new Dialogs { Button = "Yes", Typed = "1111" })
            {
                Form1 form = Program.Start(device.Dir);
                try
                {
                    Device.Connect(form);
                    ShowTab(form, "ParamTab");
                    // Reset must become enabled once index 1 is chosen with Dialogs giving "1111";
                    // the wait allows up to 8 s.
                    Program.Get<ComboBox>(form, "AccessLevelCombo").SelectedIndex = 1;
                    ToolStripMenuItem reset = Program.Get<ToolStripMenuItem>(form, "resetToolStripMenuItem");
                    Assert.True(Program.PumpUntil(() => reset.Enabled, 8000));
                    reset.PerformClick();
                    Assert.True(Program.PumpUntil(() => Log(device).Contains("rebooting"), 5000));
                    // Checked as soon as the log shows the reboot: reset must already have
                    // disconnected and left autoConn false, so no search starts.
                    Assert.Equal(0, ComPortSettings.ConnStatus);
                    Assert.False(ComPortSettings.autoConn);

                    Device.Connect(form);
                    // Zeroed by hand so the wait for 3 below can pass only after the program
                    // rereads the device.
                    FlowPulse.Sensitivity = 0;
                    Program.Get<ToolStripMenuItem>(form, "deviceFactoryResetToolStripMenuItem").PerformClick();
                    // Waits for a second rebooting line, since the log still holds the one from
                    // Reset.
                    Assert.True(Program.PumpUntil(() => Log(device).Split('\n').Count(l => l.StartsWith("rebooting")) == 2, 5000));
                    Assert.True(Program.PumpUntil(() => ComPortSettings.ConnStatus == 1 && FlowPulse.Sensitivity == 3, 30000));
                    // Seen rather than Last, because other messages can follow this one.
                    Assert.Contains("Factory reset sent. The device restarts and reconnects.", dialogs.Seen);
                }
                finally
                {
                    form.Close();
                }
            }
        }

        [Fact]
        public void ModbusCommandsWriteRegistersAndShowTheEcho()
        {
            // The write reads the first eight bytes that come, so no data line may be streamed.
            using (Device device = new Device("--no-stream"))
            using (Dialogs dialogs = new Dialogs())
            {
                Form1 form = Program.Start(device.Dir);
                try
                {
                    // There is no Device.Connect here: this command takes its port from its own
                    // Form2 dialog, where index 2 gives COM3 as in Device.Connect.
                    Device.OnShown(Program.Get<Form2>(form, "SPFormHandle2"), dialog => dialog.ComPort_Combo.SelectedIndex = 2);
                    Program.Get<ToolStripMenuItem>(form, "modbusToPC485ToolStripMenuItem").PerformClick();
                    Assert.True(Program.PumpUntil(() => Log(device).Contains("modbus 51:3"), 3000));
                    Assert.Equal("Modbus to PC/485 command sent.", dialogs.Last);

                    Device.OnShown(Program.Get<Form2>(form, "SPFormHandle3"), dialog =>
                    {
                        dialog.ComPort_Combo.SelectedIndex = 2;
                        // An ID above 255 and an empty value are told and put back.
                        dialog.Controls["MBID"].Text = "300";
                        dialog.Controls["ValueBox"].Text = "";
                        // Focus moves from box to box so that each edited box is left; the range
                        // messages asserted below are expected from these moves.
                        dialog.Controls["MBID"].Focus();
                        dialog.Controls["ValueBox"].Focus();
                        dialog.Controls["MBID"].Focus();
                        dialog.Controls["RegisterBox"].Text = "120";
                        dialog.Controls["ValueBox"].Text = "7";
                        dialog.Controls["RegisterBox"].Focus();
                        dialog.Controls["ValueBox"].Focus();
                        dialog.Controls["MBID"].Focus();
                    });
                    Program.Get<ToolStripMenuItem>(form, "writeModbusRegisterToolStripMenuItem").PerformClick();
                    Assert.Contains("modbus 120:7", Log(device));
                    // Register 120 and value 7 show as 00-78 and 00-07 after Modbus function code
                    // 06, write single register. The 24 characters are "Sent: " plus six bytes,
                    // leaving out the two CRC bytes that end the eight-byte frame.
                    Assert.Equal("Sent: 7E-06-00-78-00-07-" , dialogs.Last.Substring(0, 24));
                    // A Modbus write-single-register reply echoes the request, so the received
                    // frame starts the same way.
                    Assert.True(dialogs.Last.Contains("Received: 7E-06-00-78-00-07-"), dialogs.Last);
                    Assert.Contains("The Modbus ID must be from 0 to 255.", dialogs.Seen);
                    Assert.Contains("The value must be from 0 to 65535.", dialogs.Seen);

                    // A silent device is a serial port error, not a wait without end.
                    device.Silence();
                    Device.OnShown(Program.Get<Form2>(form, "SPFormHandle3"), dialog => dialog.ComPort_Combo.SelectedIndex = 2);
                    // If the write still waits after 15 s, the timer runs the Device's stop
                    // script, so the test cannot hang; disposing the timer when the click returns
                    // cancels it if it has not fired.
                    using (new System.Threading.Timer(_ => device.Dispose(), null, 15000, System.Threading.Timeout.Infinite))
                    {
                        Program.Get<ToolStripMenuItem>(form, "writeModbusRegisterToolStripMenuItem").PerformClick();
                    }
                    Assert.Equal("Serial port error.", dialogs.Last);
                }
                finally
                {
                    form.Close();
                }
            }
        }
    }
}
