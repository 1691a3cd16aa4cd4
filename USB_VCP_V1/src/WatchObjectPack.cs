/*
 * Collects up to 15 objects to watch and encodes their identifiers into the 60-byte buffer that a
 * watch request copies in. It later writes the reply values back into those objects in the same
 * order. Clear empties the list and zeroes the buffer for reuse.
 */
using System;

namespace USB_VCP_V1
{
    public class WatchObjectPack
    {
        private int objcount;
        private ObjectInfo[] objList = new ObjectInfo[PACKET_V1_WATCH.MAX_WATCH_COUNT];

        private byte[] bufferID = new byte[sizeof(Int32) * PACKET_V1_WATCH.MAX_WATCH_COUNT];
        public byte[] BufferID { get { return bufferID; } }

        public WatchObjectPack() { }

        public void Clear()
        {
            for (int y = 0; y < PACKET_V1_WATCH.MAX_WATCH_COUNT; y++) this.objList[y] = null;
            this.objcount = 0;
            Array.Clear(bufferID, 0, bufferID.Length);
        }

        /// <summary>
        /// CMD_WATCHMOTION_OBJECT.WriteUcode
        /// </summary>
        /// <param name="obj"></param>
        public void SetID(ObjectInfo obj)
        {
            // A null object, or any object after the fifteenth, is ignored silently.
            if (objcount >= PACKET_V1_WATCH.MAX_WATCH_COUNT || obj == null) return;
            objList[objcount] = obj;
            // Each slot is little-endian, with objPack in the first two bytes and Index in the
            // next two, so objPack 0x1234 is stored as 0x34, 0x12.
            bufferID[objcount * 4] = (byte)((obj.objPack & 0xFF));
            bufferID[objcount * 4 + 1] = (byte)((obj.objPack >> 8) & 0xFF);
            bufferID[objcount * 4 + 2] = (byte)((obj.Index & 0xFF));
            bufferID[objcount * 4 + 3] = (byte)((obj.Index >> 8) & 0xFF);
            objcount++;
        }

        public void UpdateBufferValue(int[] values)
        {
            // Stops at the first empty slot, so values needs at least as many entries as objects
            // were added.
            for (int y = 0; y < PACKET_V1_WATCH.MAX_WATCH_COUNT && objList[y] != null; y++)
            {
                objList[y].value = values[y];
            }
        }
    }
}
