using System.IO;
using System.Linq;
using Xunit;

namespace FlowPulsePC.Tests
{
    /// <summary>The file-name and unit rules that replay, export and the flow checks rest on.</summary>
    public class RuleTests
    {
        static object[] Parse(Form1 form, string name)
        {
            object[] args = { name, "", 2000, 1, 1, 0, 0, 0 };
            form.GetType().GetMethod("FileNameParser", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(form, args);
            return args;
        }

        [Fact]
        public void FileNameParserReadsSiteAndTimeFromNamesAndTheDateRowsOfParameterCsv()
        {
            string dir = Program.FreshDir();
            Form1 form = Program.Start(dir);
            try
            {
                Assert.Equal(new object[] { "SITE2", 2026, 12, 13, 10, 30, 15 }, Parse(form, "MicroFlow-SITE2-13-12-2026-10-30-15.txt").ParserOutputs());
                // Without a site, and with nonsense fields falling back: month 13 to 1, year 1999 to 2012.
                object[] fallback = Parse(form, "MicroFlow-5-13-1999-10-30.txt");
                Assert.Equal(new object[] { "", 2012, 1, 5 }, fallback.ParserOutputs().Take(4).ToArray());

                string csv = Path.Combine(dir, "CSVParamFlowPulse-A-1-1-2026-0-0.csv");
                File.WriteAllLines(csv, new[] { "sep=,", "System Parameter,51,0,    n/a ", "Date,9999,20261130,    n/a", "Time,9999,235958,    n/a" });
                Assert.Equal(new object[] { "", 2026, 11, 30, 23, 59, 58 }, Parse(form, csv).ParserOutputs());
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void FlowRateAndSpeedConvertBothWays()
        {
            Form1 form = Program.Start(Program.FreshDir());
            try
            {
                // 1 L/s through a 100 mm pipe is about 0.127 m/s; 1 m/s back is about 7.85 L/s.
                Assert.Equal(0.1273f, (float)Program.Call(form, "FlowRateToSpeed", 1f, 100f, 1, 1), 4);
                Assert.Equal(7.854f, (float)Program.Call(form, "FlowSpeedToRate", 1f, 100f, 1, 1), 3);
                // 60 L/min is 1 L/s.
                Assert.InRange((float)Program.Call(form, "FlowRateToSpeed", 60f, 100f, 1, 2), 0.127f, 0.128f);
                // UK gallons per hour.
                float speed = (float)Program.Call(form, "FlowRateToSpeed", 100f, 50f, 4, 3);
                Assert.Equal(100f, (float)Program.Call(form, "FlowSpeedToRate", speed, 50f, 4, 3), 1);
            }
            finally
            {
                form.Close();
            }
        }
    }

    internal static class ArgsExtensions
    {
        /// <summary>The parser's outputs: every argument after the file name.</summary>
        public static object[] ParserOutputs(this object[] args)
        {
            return System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Skip(args, 1));
        }
    }
}
