// Stand-in for the flow-meter device: a plain console program that serves one end of a
// pseudo-terminal pair and answers the PC program as the device does, from its own state (a flow
// that changes over time, a parameter table, a trace switch, an access level). It is not the
// device's firmware; it speaks only what the PC program reads and writes.
//
// usage: mono FlowMeterDevice.exe <device end of the pty> <PC end of the pty> [--type2] [--no-stream]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace FlowMeterDevice
{
    /// <summary>
    /// Runs a read loop on the device end of the pty, which is opened twice (once to read, once to
    /// write), while a background thread sends a data line each second unless started with
    /// --no-stream. Each read collects bytes, waits 30 ms for the rest of a frame, and then Parse
    /// splits them into three kinds of message: CRC-checked Modbus function-6 frames, '?' polls,
    /// and '/' commands ended by a carriage return. A Modbus frame takes effect only when its first
    /// byte equals parameter 52. Param and traceOn are shared with the streaming thread, so they
    /// are changed under Gate. Replies go out through Write, which drops them unless a process
    /// other than socat, found through /proc, holds the PC end open. After a reboot command, polls,
    /// commands and streamed lines get no reply for one second.
    /// </summary>
    public static class Device
    {
        static readonly int[] DefaultAddresses = { 51, 52, 102, 108, 109, 113, 115, 116, 120, 125, 141, 176, 177, 178, 179, 192, 193, 230, 238, 240, 241, 260, 261, 262, 280, 288, 289 };
        static readonly int[] DefaultValues = { 0, 126, 30, 100, 24, 0, 12, 12, 0, 0, 12000, 0, 0, 6, 0, 1, 1, 0, 1, 0, 12345, 0, 1030, 1008, 0, 0, 0 };
        // Access codes of this stand-in and the level each one gives.
        static readonly Dictionary<int, int> AccessCodes = new Dictionary<int, int> { { 1111, 1 }, { 2222, 2 } };

        static readonly object Gate = new object();
        static readonly SortedDictionary<int, int> Param = new SortedDictionary<int, int>();
        static readonly Random Noise = new Random();
        static bool type2, stream = true, traceOn;
        static DateTime silentUntil = DateTime.MinValue;
        static readonly DateTime Started = DateTime.Now;
        static FileStream output;
        static string pcEnd;

        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: FlowMeterDevice.exe <device pty> <PC pty> [--type2] [--no-stream]");
                return 2;
            }
            type2 = args.Contains("--type2");
            stream = !args.Contains("--no-stream");
            pcEnd = args[1];
            FactoryDefaults();
            FileStream input = new FileStream(args[0], FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
            output = new FileStream(args[0], FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1);
            new Thread(Streamer) { IsBackground = true }.Start();
            Console.WriteLine("flow-meter stand-in ready (" + (type2 ? "type 2" : "standard") + ")");

            List<byte> pending = new List<byte>();
            byte[] buffer = new byte[4096];
            while (true)
            {
                int n = input.Read(buffer, 0, buffer.Length);
                if (n <= 0) { Thread.Sleep(50); continue; }
                pending.AddRange(buffer.Take(n));
                Thread.Sleep(30);   // let the rest of a Modbus frame arrive
                Parse(pending);
            }
        }

        static void FactoryDefaults()
        {
            lock (Gate)
            {
                Param.Clear();
                for (int i = 0; i < DefaultAddresses.Length; i++) Param[DefaultAddresses[i]] = DefaultValues[i];
                if (type2) { Param[260] = 5; }
                traceOn = false;
            }
        }

        /// <summary>Takes whole messages off the front of what has arrived.</summary>
        static void Parse(List<byte> pending)
        {
            while (pending.Count > 0)
            {
                if (pending.Count >= 8 && pending[1] == 6 && Crc(pending, 6) == (pending[6] | pending[7] << 8))
                {
                    Modbus(pending.Take(8).ToArray());
                    pending.RemoveRange(0, 8);
                }
                else if (pending[0] == '?')
                {
                    pending.RemoveAt(0);
                    if (DateTime.Now >= silentUntil) Send(DataLine());
                }
                else if (pending[0] == '/')
                {
                    int end = pending.IndexOf((byte)'\r');
                    if (end < 0) return;    // the rest comes later
                    string command = Encoding.ASCII.GetString(pending.Take(end).ToArray());
                    pending.RemoveRange(0, end + 1);
                    if (DateTime.Now >= silentUntil) Command(command);
                }
                else if (pending.Count < 8 && pending[0] == Value(52))
                {
                    return;                 // maybe the start of a Modbus frame
                }
                else
                {
                    pending.RemoveAt(0);
                }
            }
        }

        static int Value(int address)
        {
            lock (Gate) { int v; return Param.TryGetValue(address, out v) ? v : 0; }
        }

        static void Command(string command)
        {
            if (command == "/S")
            {
                StringBuilder dump = new StringBuilder();
                lock (Gate) foreach (KeyValuePair<int, int> p in Param) dump.Append(p.Key).Append(':').Append(p.Value).Append('\n');
                Send(dump + Sum(dump.ToString()).ToString() + "^");
            }
            else if (command == "/O")
            {
                lock (Gate) traceOn = !traceOn;
            }
            else if (command.StartsWith("/L"))
            {
                string body = command.Substring(2);
                int last = body.LastIndexOf('\n');
                int sum;
                if (last < 0 || !body.EndsWith("^") || !int.TryParse(body.Substring(last + 1, body.Length - last - 2), out sum) || sum != Sum(body.Substring(0, last + 1)))
                {
                    Console.WriteLine("/L rejected: checksum");
                    return;
                }
                foreach (string line in body.Substring(0, last).Split('\n'))
                {
                    string[] av = line.Split(':');
                    int a, v;
                    if (av.Length == 2 && int.TryParse(av[0], out a) && int.TryParse(av[1], out v)) lock (Gate) Param[a] = v;
                }
                Console.WriteLine("/L applied");
            }
            else if (command.StartsWith("/p"))
            {
                string[] av = command.Substring(2).Split(':');
                int a, v;
                if (!int.TryParse(av[0], out a)) return;
                if (av.Length == 1)
                {
                    Send("/p" + a + ":" + Value(a));
                }
                else if (int.TryParse(av[1], out v))
                {
                    if (a == 299 && v == 9) { Reboot(); return; }
                    if (a == 297 && v == 7) { FactoryDefaults(); Reboot(); return; }
                    if (a == 280) { int level; v = AccessCodes.TryGetValue(v, out level) ? level : 0; }
                    // A negative damping comes with each change of simulation mode (288/289): it is
                    // a command, and the damping held stays.
                    if (a != 109 || v >= 0) lock (Gate) Param[a] = v;
                    Console.WriteLine("set " + a + ":" + v);
                    Send("/p" + a + ":" + v);
                }
            }
            // "/E" and anything else: no reply.
        }

        static void Reboot()
        {
            lock (Gate) { traceOn = false; Param[280] = 0; }
            silentUntil = DateTime.Now.AddSeconds(1);
            Console.WriteLine("rebooting");
        }

        static void Modbus(byte[] frame)
        {
            if (frame[0] != Value(52)) return;
            int register = frame[2] << 8 | frame[3];
            int value = frame[4] << 8 | frame[5];
            bool alreadyPcMode = register == 51 && value == 3 && Value(51) == 3;
            lock (Gate) Param[register] = value;
            Console.WriteLine("modbus " + register + ":" + value);
            if (!alreadyPcMode) Write(frame);
        }

        /// <summary>The decimal sum of the characters, as the parameter list and /L carry it.</summary>
        static int Sum(string text)
        {
            int sum = 0;
            foreach (char c in text) sum += c;
            return sum;
        }

        static int Crc(IList<byte> data, int length)
        {
            int crc = 0xFFFF;
            for (int i = 0; i < length; i++)
            {
                crc ^= data[i];
                for (int b = 0; b < 8; b++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1;
            }
            return crc;
        }

        /// <summary>
        /// One live reading: the flow drifts over time; signal, confidence, mA output, the
        /// Doppler peak and the trace follow it.
        /// </summary>
        static string DataLine()
        {
            CultureInfo ic = CultureInfo.InvariantCulture;
            double t = (DateTime.Now - Started).TotalSeconds;
            double flow = 2.5 + 1.5 * Math.Sin(t / 15.0) + 0.05 * Noise.NextDouble();
            double signal = 0.80 + 0.15 * Math.Cos(t / 20.0);
            double confidence = 0.85 + 0.1 * Math.Sin(t / 9.0);
            int delIndex = (int)Math.Round(20 + flow * 30);
            int mA = (int)Math.Round((4 + 16 * flow / 6) * 1000);
            StringBuilder line = new StringBuilder();
            bool trace;
            lock (Gate) trace = traceOn;
            if (trace)
            {
                int points = type2 ? 764 : 256;
                for (int i = 0; i < points; i++)
                {
                    int bin = type2 ? i % 255 : i;
                    double v = 10 + 2 * Noise.NextDouble() + 50 * Math.Exp(-Math.Pow(bin - delIndex, 2) / 18.0);
                    line.Append(v.ToString("F1", ic)).Append(',');
                }
            }
            line.Append(delIndex).Append('^');
            if (type2)
            {
                int delIndex2 = 253 - delIndex;
                line.Append(delIndex2).Append('!');
                line.Append((flow * 0.7).ToString("F2", ic)).Append('&');
                line.Append(flow.ToString("F2", ic)).Append('$');
                line.Append((flow * 0.9).ToString("F2", ic)).Append('?');
                line.Append(flow.ToString("F2", ic)).Append('~');
            }
            else
            {
                line.Append(flow.ToString("F3", ic)).Append('~');
            }
            line.Append(signal.ToString("F2", ic)).Append('@');
            line.Append(confidence.ToString("F2", ic)).Append('#');
            if (type2)
            {
                line.Append((30 + 5 * Math.Sin(t / 30.0)).ToString("F1", ic)).Append('`');
                line.Append('0').Append('(');
            }
            else
            {
                line.Append(mA).Append('{');
                line.Append((delIndex * 23.4375 / 10).ToString("F1", ic)).Append('*');
                line.Append("100-");
            }
            return line.ToString();
        }

        /// <summary>A data line a second while the PC has its end of the port open.</summary>
        static void Streamer()
        {
            while (true)
            {
                Thread.Sleep(1000);
                if (stream && DateTime.Now >= silentUntil) Send(DataLine());
            }
        }

        static void Send(string message)
        {
            Write(Encoding.ASCII.GetBytes(message + "\r"));
        }

        /// <summary>What the device sends while the PC's port is closed is lost, as on a serial line.</summary>
        static void Write(byte[] bytes)
        {
            if (!PcEndOpen()) return;
            lock (output)
            {
                output.Write(bytes, 0, bytes.Length);
                output.Flush();
                Thread.Sleep(20);   // a small gap between messages
            }
        }

        [DllImport("libc", SetLastError = true)]
        static extern int readlink(string path, byte[] buffer, int size);

        static string Link(string path)
        {
            byte[] buffer = new byte[512];
            int n = readlink(path, buffer, buffer.Length);
            return n > 0 ? Encoding.ASCII.GetString(buffer, 0, n) : null;
        }

        /// <summary>True while a process other than socat holds the PC's end of the port open.</summary>
        static bool PcEndOpen()
        {
            string pts = Link(pcEnd);
            if (pts == null) return false;
            foreach (string proc in Directory.GetDirectories("/proc"))
            {
                int pid;
                if (!int.TryParse(Path.GetFileName(proc), out pid)) continue;
                try
                {
                    if (File.ReadAllText(proc + "/comm").Trim() == "socat") continue;
                    foreach (string fd in Directory.GetFiles(proc + "/fd"))
                    {
                        if (Link(fd) == pts) return true;
                    }
                }
                catch (Exception) { }
            }
            return false;
        }
    }
}
