// Stand-in for the drive (a device, not rebuilt; see Program.cs). One 64-byte frame of its USB
// protocol: AA 3E 01 cmd, then fields at absolute frame offsets, little-endian, no checksum.
// The drive fills every reply from its own state; nothing here is canned.
using System;
using System.Text;

namespace DriveStandIn
{
    sealed class Frame
    {
        public const int Size = 64;
        public const byte Header = 0xAA;
        public const byte Length = Size - 2;
        public const byte Version = 1;

        public readonly byte[] Bytes = new byte[Size];

        public Frame(byte command)
        {
            Bytes[0] = Header;
            Bytes[1] = Length;
            Bytes[2] = Version;
            Bytes[3] = command;
        }

        public Frame(byte[] source, int offset)
        {
            Buffer.BlockCopy(source, offset, Bytes, 0, Size);
        }

        public byte Command { get { return Bytes[3]; } }

        public byte U8(int at) { return Bytes[at]; }
        public ushort U16(int at) { return BitConverter.ToUInt16(Bytes, at); }
        public uint U32(int at) { return BitConverter.ToUInt32(Bytes, at); }
        public int I32(int at) { return BitConverter.ToInt32(Bytes, at); }

        public Frame Put(int at, byte value) { Bytes[at] = value; return this; }
        public Frame Put(int at, ushort value) { return Put(at, BitConverter.GetBytes(value)); }
        public Frame Put(int at, uint value) { return Put(at, BitConverter.GetBytes(value)); }
        public Frame Put(int at, int value) { return Put(at, BitConverter.GetBytes(value)); }

        public Frame Put(int at, byte[] data)
        {
            Buffer.BlockCopy(data, 0, Bytes, at, Math.Min(data.Length, Size - at));
            return this;
        }

        /// <summary>ASCII text; the bytes after it stay 0, which ends the string.</summary>
        public Frame PutText(int at, string text)
        {
            return Put(at, Encoding.ASCII.GetBytes(text));
        }
    }
}
