// Stand-in for the drive (a device, not rebuilt). No drive is attached to
// these machines: this console program plays the motor drive at the far end of the USB virtual
// COM port. It serves the protocol of USB_VCP_V1 (64-byte frames AA 3E 01 cmd, little-endian,
// no checksum) on the pty given on its command line, as an EtherCAT drive or as a drive with no
// network. Every answer is computed from its own state: object values (table from the program's
// own objects XML), status bits and positions moved by the commands it receives, its alarm
// history, its memory regions and the log frames it sends on events. start.sh makes the pty pair,
// links the program's end as COM<n> and registers it as Windows would.
//
// Usage: mono DriveStandIn.exe <pty> [ECAT|NONE]
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Resources;

namespace DriveStandIn
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 1 || (args.Length > 1 && args[1] != "ECAT" && args[1] != "NONE"))
            {
                Console.Error.WriteLine("usage: DriveStandIn.exe <pty> [ECAT|NONE]");
                return 2;
            }
            string network = args.Length > 1 && args[1] == "ECAT" ? "ECAT" : "";

            // The object table is the one the program itself embeds, read from the built library.
            Assembly library = Assembly.Load("USB_VCP_V1");
            string objectsXml = new ResourceManager("USB_VCP_V1.Properties.Resources", library).GetString("FILE_ObjectsDescription");
            var drive = new Drive(network, objectsXml);

            using (var input = new FileStream(args[0], FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1))
            using (var output = new FileStream(args[0], FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1))
            {
                object writeLock = new object();
                drive.Send = frame =>
                {
                    lock (writeLock)
                    {
                        output.Write(frame.Bytes, 0, Frame.Size);
                        output.Flush();
                    }
                };
                Console.WriteLine("drive stand-in ready ({0}) on {1}", network.Length > 0 ? network : "no network", args[0]);
                Serve(input, drive);
            }
            return 0;
        }

        /// <summary>
        /// Reads the byte stream, finds frames (header, length 62, version 1) and answers each.
        /// Bytes that do not start a frame are dropped until the next header.
        /// </summary>
        static void Serve(Stream input, Drive drive)
        {
            var pending = new List<byte>();
            byte[] chunk = new byte[256];
            int count;
            while ((count = input.Read(chunk, 0, chunk.Length)) > 0)
            {
                for (int i = 0; i < count; i++)
                {
                    pending.Add(chunk[i]);
                }
                while (pending.Count > 0)
                {
                    if (pending[0] != Frame.Header
                        || (pending.Count > 1 && pending[1] != Frame.Length)
                        || (pending.Count > 2 && pending[2] != Frame.Version))
                    {
                        pending.RemoveAt(0);
                        continue;
                    }
                    if (pending.Count < Frame.Size)
                    {
                        break;
                    }
                    var request = new Frame(pending.GetRange(0, Frame.Size).ToArray(), 0);
                    pending.RemoveRange(0, Frame.Size);
                    Frame reply = drive.Handle(request);
                    if (reply != null)
                    {
                        drive.Send(reply);
                    }
                }
            }
        }
    }
}
