/*
 * Drives Form1 through its buttons and menus, with a Device on COM3 or with no device at all. It
 * checks the connection state in the static ComPortSettings and FlowPulse fields and on the form's
 * controls. Program.PumpUntil is given a condition and a limit in milliseconds and must return
 * true, so asynchronous steps are awaited, while steps that finish inside the click are asserted
 * straight after it.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic.PowerPacks;
using Xunit;

namespace FlowPulsePC.Tests
{
    public class ConnectionTests
    {
        [Fact]
        public void ManualConnectLoadsTheParameterListAndKeepsThePort()
        {
            using (Device device = new Device())
            {
                Form1 form = Program.Start(device.Dir);
                try
                {
                    // Device.Connect fills in the serial port dialog, clicks Connect and throws
                    // unless ConnStatus reaches 1 within 20 s, so everything below runs on a live
                    // link.
                    Device.Connect(form);
                    Assert.Equal("Connected", Program.Get<ToolStripStatusLabel>(form, "toolStripStatusLabel1").Text);
                    Assert.Equal("1030", FlowPulse.FlowPulseFirmwareVersion);
                    Assert.Equal(Color.Beige, Program.Get<OvalShape>(form, "DeviceBulb").BackColor);
                    Assert.Equal("Disconnect", Program.Get<ToolTip>(form, "toolTip2").GetToolTip(Program.Get<Button>(form, "ConnectDeviceButton")));
                    // The parameter-loading progress window must be hidden again once loading has
                    // finished.
                    Assert.False(Program.Get<Form3>(form, "InitParamFormHandle").Visible);
                    string[] ini = File.ReadAllLines(Path.Combine(device.Dir, "MicroFlowData", "Init", "ComPortSetting.ini"));
                    // Exact match: the file must hold just these three lines, the third reading
                    // True after Device.Connect ticked ManualCom.
                    Assert.Equal(new[] { "COM3", "19200", "True" }, ini);

                    // A click while connected disconnects, and the asserts that follow do not
                    // pump, so the disconnect must be complete when PerformClick returns.
                    Program.Get<Button>(form, "ConnectDeviceButton").PerformClick();
                    Assert.Equal(0, ComPortSettings.ConnStatus);
                    Assert.Equal("Disconnected", Program.Get<ToolStripStatusLabel>(form, "toolStripStatusLabel1").Text);
                    Assert.Equal(Color.DimGray, Program.Get<OvalShape>(form, "DeviceBulb").BackColor);
                }
                finally
                {
                    form.Close();
                }
            }
        }

        [Fact]
        public void AutomaticConnectTriesTheSavedPortFirst()
        {
            using (Device device = new Device())
            {
                Directory.CreateDirectory(Path.Combine(device.Dir, "MicroFlowData", "Init"));
                // Written before Program.Start so the form finds a saved port; False in the third
                // line, unlike the True a manual connect writes, leaves the click to start an
                // automatic search.
                File.WriteAllLines(Path.Combine(device.Dir, "MicroFlowData", "Init", "ComPortSetting.ini"), new[] { "COM3", "19200", "False" });
                Form1 form = Program.Start(device.Dir);
                try
                {
                    Program.Get<Button>(form, "ConnectDeviceButton").PerformClick();
                    Assert.True(Program.PumpUntil(() => ComPortSettings.ConnStatus == 1, 30000), "state " + ComPortSettings.ConnStatus);
                    Assert.Equal("COM3", ComPortSettings.PortNames[0]);
                    Assert.Equal(485, ComPortSettings.Mode);
                }
                finally
                {
                    form.Close();
                }
            }
        }

        [Fact]
        public void SearchWithoutDeviceEndsWithItsMessage()
        {
            // A fresh directory with no Device behind it, so no port answers and the search has to
            // give up.
            Form1 form = Program.Start(Program.FreshDir());
            try
            {
                Program.Get<Button>(form, "ConnectDeviceButton").PerformClick();
                ToolStripStatusLabel status = Program.Get<ToolStripStatusLabel>(form, "toolStripStatusLabel1");
                Assert.True(Program.PumpUntil(() => status.Text == "No device found", 40000), status.Text);
                Program.Get<Button>(form, "ConnectDeviceButton").PerformClick();
                Assert.False(ComPortSettings.autoConn);
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void WatchdogDropsASilentLink()
        {
            using (Device device = new Device("--no-stream"))
            {
                Form1 form = Program.Start(device.Dir);
                try
                {
                    Device.Connect(form);
                    // Silence kills the process whose id is the second line of .flowmeter.pids
                    // while the port stays, so only the program's own check for missing traffic
                    // can drop the link.
                    device.Silence();
                    // There is no click here: ConnStatus must leave 1 by itself within 15 s.
                    Assert.True(Program.PumpUntil(() => ComPortSettings.ConnStatus != 1, 15000));

                    // The search goes on; a port that goes away while the greetings wait for an
                    // answer ends that try, and the search goes back to its start.
                    Assert.True(Program.PumpUntil(() => ComPortSettings.ConnStatus == -8 && FlowPulse.HandShakeWait == 0, 15000), "state " + ComPortSettings.ConnStatus);
                    // Removing the port while a try waits must return the search to ConnStatus 0;
                    // the using block then runs the stop script a second time on exit.
                    device.Dispose();
                    Assert.True(Program.PumpUntil(() => ComPortSettings.ConnStatus == 0, 8000), "state " + ComPortSettings.ConnStatus);
                }
                finally
                {
                    form.Close();
                }
            }
        }
    }
}
