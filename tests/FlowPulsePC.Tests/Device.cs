using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace FlowPulsePC.Tests
{
    /// <summary>
    /// The flow-meter stand-in on a pseudo serial port linked as COM3 in a fresh working
    /// directory, and the program connected to it as a user connects.
    /// </summary>
    internal sealed class Device : IDisposable
    {
        static readonly string Script = Path.GetFullPath(Path.Combine(Program.BinDir, "..", "..", "..", "..", "..", "stubs", "device.sh"));

        public readonly string Dir = Program.FreshDir();

        public Device(params string[] options)
        {
            Run("start " + Dir + " " + string.Join(" ", options));
        }

        public void Dispose()
        {
            Run("stop " + Dir);
        }

        /// <summary>The stand-in stops answering; its port stays.</summary>
        public void Silence()
        {
            Process.Start("kill", File.ReadAllLines(Path.Combine(Dir, ".flowmeter.pids"))[1]).WaitForExit();
        }

        static void Run(string args)
        {
            using (Process p = Process.Start(new ProcessStartInfo("bash", Script + " " + args) { UseShellExecute = false }))
            {
                p.WaitForExit();
            }
        }

        /// <summary>Sets up a Form2 dialog as a user does once it shows, then presses OK.</summary>
        public static void OnShown(Form2 dialog, Action<Form2> fill)
        {
            EventHandler shown = null;
            shown = (s, e) =>
            {
                if (!dialog.Visible) return;
                dialog.VisibleChanged -= shown;
                fill(dialog);
                ((Button)dialog.Controls["OKButton"]).PerformClick();
            };
            dialog.VisibleChanged += shown;
        }

        /// <summary>Setup, Serial Port: COM 3, Use Setting, OK; then the Connect button.</summary>
        public static void Connect(Form1 form)
        {
            OnShown(Program.Get<Form2>(form, "SPFormHandle"), dialog =>
            {
                dialog.ComPort_Combo.SelectedIndex = 2;
                ((CheckBox)dialog.Controls["ManualCom"]).Checked = true;
            });
            Program.Get<ToolStripMenuItem>(form, "serialPortRS232ToolStripMenuItem").PerformClick();
            Program.Get<Button>(form, "ConnectDeviceButton").PerformClick();
            if (!Program.PumpUntil(() => ComPortSettings.ConnStatus == 1, 20000))
            {
                throw new Exception("not connected, state " + ComPortSettings.ConnStatus);
            }
        }
    }
}
