// Stand-in for the drive (a device, not rebuilt; see Program.cs). The drive's core: its command
// table and the base commands 0x01-0x06, and the log frames (0x40) it sends on events. Replies are
// computed from its state. Each command is a method marked [Command(code)]; the table is built
// from those marks, so a later part of the drive (EtherCAT 0x91-0x99, drive command 0x50) is a
// new file of this partial class with its own marked methods, e.g. [Command(0x94, Network = "ECAT")].
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Text;

namespace DriveStandIn
{
    /// <summary>Marks a method of Drive as the handler of one command code.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    sealed class CommandAttribute : Attribute
    {
        public readonly byte Code;

        /// <summary>When set, the command exists only on a drive with this network ("ECAT").</summary>
        public string Network { get; set; }

        public CommandAttribute(byte code)
        {
            Code = code;
        }
    }

    partial class Drive
    {
        const int LogSystem = 0, LogCritical = 1, LogWarning = 2, LogDebug = 3;
        const int LogTextOffset = 10;
        const int LogTextPerFrame = Frame.Size - LogTextOffset;

        /// <summary>Guards the drive's state: the link thread and the motion timer both change it.</summary>
        readonly object sync = new object();
        readonly Stopwatch clock = Stopwatch.StartNew();
        readonly Dictionary<byte, Func<Frame, Frame>> handlers = new Dictionary<byte, Func<Frame, Frame>>();
        readonly HashSet<byte> unknownSeen = new HashSet<byte>();

        /// <summary>"ECAT", or "" for a drive with no network.</summary>
        public readonly string Network;

        /// <summary>Writes one frame to the PC; set by the link.</summary>
        public Action<Frame> Send = frame => { };

        int logLevel = LogWarning;
        int logNumber;

        public Drive(string network, string objectsXml)
        {
            Network = network;
            LoadObjects(objectsXml);
            SeedHistory();
            FormatMemory();
            StartNetwork();
            foreach (MethodInfo method in typeof(Drive).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic))
            {
                foreach (CommandAttribute command in method.GetCustomAttributes(typeof(CommandAttribute), false))
                {
                    if (command.Network == null || command.Network == network)
                    {
                        handlers[command.Code] = (Func<Frame, Frame>)Delegate.CreateDelegate(typeof(Func<Frame, Frame>), this, method);
                    }
                }
            }
            StartMotion();
        }

        /// <summary>Set-up of the network part (Drive.EtherCAT.cs when started as ECAT).</summary>
        partial void StartNetwork();

        /// <summary>Answers one request; null means the command sends no reply.</summary>
        public Frame Handle(Frame request)
        {
            Func<Frame, Frame> handler;
            if (!handlers.TryGetValue(request.Command, out handler))
            {
                if (unknownSeen.Add(request.Command))
                {
                    Console.Error.WriteLine("drive stand-in: no command 0x{0:X2}, not answered", request.Command);
                }
                return null;
            }
            lock (sync)
            {
                return handler(request);
            }
        }

        uint Milliseconds { get { return (uint)clock.ElapsedMilliseconds; } }
        int Seconds { get { return (int)(clock.ElapsedMilliseconds / 1000); } }

        [Command(0x01)]
        Frame NokNok(Frame request)
        {
            return new Frame(0x01).Put(4, request.U32(4) + 1);
        }

        [Command(0x02)]
        Frame Hello(Frame request)
        {
            Log(LogSystem, string.Format("[BASE] Hello: {0} drive, {1} objects, {2} memory regions, {3} alarms in history, up {4} s",
                Network.Length > 0 ? Network : "no network", objects.Count, regions.Count, errors.Count, Seconds));
            return null;
        }

        [Command(0x03)]
        Frame CurrentTime(Frame request)
        {
            return new Frame(0x03).Put(4, Milliseconds).Put(8, (uint)Seconds);
        }

        [Command(0x04)]
        Frame SetLogLevel(Frame request)
        {
            logLevel = (int)request.U32(4);
            return null;
        }

        [Command(0x05)]
        Frame NetworkType(Frame request)
        {
            return new Frame(0x05).PutText(4, Network);
        }

        /// <summary>Feature n is available when this drive answers command n (20 = write2).</summary>
        [Command(0x06)]
        Frame Feature(Frame request)
        {
            uint feature = request.U32(4);
            bool available = feature <= byte.MaxValue && handlers.ContainsKey((byte)feature);
            return new Frame(0x06).Put(4, feature).Put(8, available ? 1u : 0u);
        }

        /// <summary>
        /// Sends a log frame (0x40) when the level passes the PC's setting. A text longer than one
        /// frame goes in parts with the same number; every part but the last has the partial flag.
        /// </summary>
        void Log(int level, string text)
        {
            if (level > logLevel)
            {
                return;
            }
            byte number = (byte)(logNumber++ & 0x0F);
            byte[] ascii = Encoding.ASCII.GetBytes(text);
            for (int at = 0; at == 0 || at < ascii.Length; at += LogTextPerFrame)
            {
                int count = Math.Min(LogTextPerFrame, ascii.Length - at);
                bool more = at + count < ascii.Length;
                var frame = new Frame(0x40).Put(4, (byte)(0x80 | (more ? 0x40 : 0) | number)).Put(5, (byte)level).Put(6, Milliseconds);
                Buffer.BlockCopy(ascii, at, frame.Bytes, LogTextOffset, count);
                Send(frame);
            }
        }
    }
}
