/*
 * Runs the program against a simulated meter from Device and checks the live readouts: flow, the
 * signal and confidence bars, the speedometer and record chart, the type-2 tilt readout, the trace
 * on and off, timed recording to disk, and the device about box. Each test starts the form on the
 * device's folder, connects, and polls with Program.PumpUntil, since readings arrive over time.
 * The form is closed in finally so a failed assert does not leave it open.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic.PowerPacks;
using Xunit;

namespace FlowPulsePC.Tests
{
    public class LiveTests
    {
        static float Reading(Form1 form, string name)
        {
            // Label texts are parsed with the invariant culture, so a reading such as 1.5 parses
            // the same in any locale; a non-numeric text throws.
            return float.Parse(Program.Get<Label>(form, name).Text, CultureInfo.InvariantCulture);
        }

        [Fact]
        public void LiveFlowFollowsTheDevice()
        {
            using (Device device = new Device())
            {
                Form1 form = Program.Start(device.Dir);
                try
                {
                    Device.Connect(form);
                    // Waits for a first positive flow, then for a different one, so a single
                    // frozen value does not pass.
                    Assert.True(Program.PumpUntil(() => Reading(form, "FlowRateDisplay") > 0, 8000));
                    float first = Reading(form, "FlowRateDisplay");
                    Assert.True(Program.PumpUntil(() => Reading(form, "FlowRateDisplay") != first, 10000));
                    // Both bars must sit between 60 and 100 inclusive for the simulated signal.
                    Assert.InRange(Program.Get<ProgressBar>(form, "SigStrengthBar").Value, 60, 100);
                    Assert.InRange(Program.Get<ProgressBar>(form, "ConfidenceBar").Value, 60, 100);
                    Assert.Equal(Color.Beige, Program.Get<OvalShape>(form, "FlowBulb").BackColor);
                    // The speedometer needle has to move past its start angle, which happens only
                    // after readings arrive.
                    Assert.True(Program.PumpUntil(() => FlowSpeedo.CurrentAngle > FlowSpeedo.StartAngle, 5000));
                    // The flow history and the record chart each have to receive at least one
                    // positive value.
                    Assert.Contains(Recorder.FlowHistory, v => v > 0);
                    Assert.Contains(FlowPulse.MyPoints3, p => p.Y > 0);
                }
                finally
                {
                    form.Close();
                }
            }
        }

        [Fact]
        public void TypeTwoVariantShowsItsExtraReadouts()
        {
            using (Device device = new Device("--type2"))
            {
                Form1 form = Program.Start(device.Dir);
                try
                {
                    Device.Connect(form);
                    Label tilt = Program.Get<Label>(form, "TiltAngle");
                    // The tilt text is given as the failure message, so a timeout shows what the
                    // label held.
                    Assert.True(Program.PumpUntil(() => tilt.Visible && tilt.Text != "0.0°", 8000), tilt.Text);
                    // A device started with --type2 makes the program report meter type 2 and
                    // title itself MicroFlow PC.
                    Assert.Equal(2, FlowPulse.MicroFlowType);
                    Assert.Equal("MicroFlow PC", form.Text);
                    Assert.True(Program.Get<Label>(form, "TiltAngleLabel").Visible);
                }
                finally
                {
                    form.Close();
                }
            }
        }

        [Fact]
        public void TraceButtonTurnsTheDeviceTraceOnAndOff()
        {
            using (Device device = new Device())
            {
                Form1 form = Program.Start(device.Dir);
                try
                {
                    Device.Connect(form);
                    Button trace = Program.Get<Button>(form, "TraceButton");
                    trace.PerformClick();
                    // Trace status 1 alone is not enough; the first 256 trace points must also
                    // show a peak above 50, meaning trace data has arrived.
                    Assert.True(Program.PumpUntil(() => FlowPulse.TraceStatus == 1 && FlowPulse.MyPoints1.Take(256).Max(p => p.Y) > 50, 8000));
                    // The border turns yellow while tracing and white once stopped, right after
                    // each click.
                    Assert.Equal(Color.Yellow, trace.FlatAppearance.BorderColor);
                    // The peak marker sits on the curve at the device's Doppler peak.
                    Assert.Equal(FlowPulse.DelIndex, (int)FlowPulse.MyPoints2[0].X);
                    Assert.Equal(FlowPulse.MyPoints1[FlowPulse.DelIndex].Y, FlowPulse.MyPoints2[0].Y, 1);

                    trace.PerformClick();
                    Assert.Equal(Color.White, trace.FlatAppearance.BorderColor);
                    // The status returns to 0 only later, so it is polled.
                    Assert.True(Program.PumpUntil(() => FlowPulse.TraceStatus == 0, 3000));
                }
                finally
                {
                    form.Close();
                }
            }
        }

        [Fact]
        public void RecordWritesTheParameterTwinAndALineEveryInterval()
        {
            using (Device device = new Device())
            using (Dialogs dialogs = new Dialogs { Typed = "SITE1" })
            {
                Form1 form = Program.Start(device.Dir);
                try
                {
                    Device.Connect(form);
                    Program.Get<ToolStripMenuItem>(form, "sec1ToolStripMenuItem").PerformClick();
                    // The one-second menu item sets the record timer to 1000 ms.
                    Assert.Equal(1000, Program.Get<Timer>(form, "RecordTimer").Interval);
                    Program.Get<Button>(form, "RecordButton").PerformClick();
                    Assert.Equal("SITE1", FlowPulse.SiteID);
                    string folder = Path.Combine(device.Dir, "MicroFlowData", "SITE1");
                    // Returns null while the site folder or the file does not yet exist, so the
                    // polled condition does not throw.
                    Func<string, string> file = pattern => Directory.Exists(folder) ? Directory.GetFiles(folder, pattern).FirstOrDefault() : null;
                    // Waits for both the parameter copy and a log of at least three lines, which
                    // takes several record ticks.
                    Assert.True(Program.PumpUntil(() => file("CSVParamFlowPulse-SITE1-*.csv") != null && file("FlowPulse-SITE1-*.mlg") != null && File.ReadAllLines(file("FlowPulse-SITE1-*.mlg")).Length >= 3, 15000));
                    // Address 102 is recorded with value 30, the same value the parameter tests
                    // read from the simulated device.
                    Assert.Contains(File.ReadAllLines(file("CSVParamFlowPulse-SITE1-*.csv")), l => l == "Sensitivity,102,30,    n/a ");

                    Program.Get<Button>(form, "RecordButton").PerformClick();
                    Assert.Equal(0, Recorder.RecordOn);
                    int lines = File.ReadAllLines(file("FlowPulse-SITE1-*.mlg")).Length;
                    // 2.5 s spans two record intervals, so an unchanged line count shows that
                    // recording stopped.
                    Program.Pump(2500);
                    Assert.Equal(lines, File.ReadAllLines(file("FlowPulse-SITE1-*.mlg")).Length);
                }
                finally
                {
                    form.Close();
                }
            }
        }

        [Fact]
        public void AboutDeviceShowsFirmwareHardwareAndSerial()
        {
            using (Device device = new Device())
            using (Dialogs dialogs = new Dialogs())
            {
                Form1 form = Program.Start(device.Dir);
                try
                {
                    Device.Connect(form);
                    Program.Get<ToolStripMenuItem>(form, "flowPulseDeviceToolStripMenuItem").PerformClick();
                    // All three numbers must appear in the text of the last dialog shown.
                    Assert.Contains("1030", dialogs.Last);
                    Assert.Contains("1008", dialogs.Last);
                    Assert.Contains("12345", dialogs.Last);
                }
                finally
                {
                    form.Close();
                }
            }
        }
    }
}
