/*
 * Test helpers that start Form1 the way the program itself starts and reach into its private
 * members. FreshDir must run before Start, because Start makes that directory the process's
 * working directory and then builds, shows and pumps the form. Start first resets the static
 * fields on ComPortSettings, FlowPulse, Recorder, Replayer and MyLanguage, since every test runs
 * in one process and those fields would otherwise carry over. Pump and PumpUntil run the Windows
 * message queue on the test thread. Get and Call use reflection to reach private instance fields
 * and methods. The assembly attribute turns off parallel tests because the static state and the
 * working directory are shared.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FlowPulsePC.Tests
{
    /// <summary>
    /// Starts the program as Program.Main does, in a fresh working directory, and reaches into
    /// Form1's controls and handlers by name.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// CodeBase is a URI, so Uri.LocalPath turns it into a file-system path before the
        /// directory part is taken.
        /// </summary>
        public static readonly string BinDir = Path.GetDirectoryName(new Uri(typeof(Form1).Assembly.CodeBase).LocalPath);

        public static string FreshDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "fptest_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // Only the language XML is copied in, so every other file the program makes in this
            // directory starts out absent.
            File.Copy(Path.Combine(BinDir, "MFPCMultiLanguageEsp.xml"), Path.Combine(dir, "MFPCMultiLanguageEsp.xml"));
            return dir;
        }

        public static Form1 Start(string dir)
        {
            // Each start of the real program is a new process: the shared state starts over.
            ComPortSettings.ConnStatus = 0;
            ComPortSettings.autoConn = false;
            ComPortSettings.ManualCom = false;
            ComPortSettings.ComPortFileExist = false;
            ComPortSettings.HoldingString = string.Empty;
            FlowPulse.TraceStatus = 0;
            Recorder.RecordOn = 0;
            Replayer.ReplayerStatus = 0;
            MyLanguage.LanguageType = "English";
            // The working directory is process-wide, so each relative path the form uses resolves
            // inside this test's directory.
            Directory.SetCurrentDirectory(dir);
            Form1 form = new Form1();
            form.Show();
            // Gives the form 300 ms of message processing so its load and shown events and early
            // timer ticks run before the test continues.
            Pump(300);
            return form;
        }

        public static void Pump(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                // DoEvents runs queued messages and timer ticks on this thread, and the 10 ms
                // sleep keeps the loop from spinning; the deadline is wall-clock time.
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static bool PumpUntil(Func<bool> done, int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            // Checks once more so the result reflects the final state even when the deadline has
            // passed.
            return done();
        }

        public static T Get<T>(object form, string name)
        {
            // Only non-public instance fields are found; a public or static name makes GetField
            // return null and this line throw NullReferenceException.
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        public static object Call(object form, string name, params object[] args)
        {
            try
            {
                return form.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
            }
            catch (TargetInvocationException e)
            {
                // Rethrows the handler's own exception so tests see its real type rather than
                // TargetInvocationException, though its stack trace restarts here.
                throw e.InnerException;
            }
        }
    }
}
