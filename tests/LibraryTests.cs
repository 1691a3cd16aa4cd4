/*
 * Tests the USB_VCP_V1 library with no drive and no window: the objects description that the jobs
 * look names up in, the log translator's naming of error codes, and the byte layout of frames
 * built and read by the packet classes.
 */
using System.Linq;
using USB_VCP_V1;
using Xunit;

namespace Tests
{
    public class LibraryTests
    {
        [Fact]
        public void ObjectsDescriptionHoldsTheObjectsTheJobsLookUp()
        {
            // The VCPComm_V1 is new and never connected, because Init only has to load the
            // description.
            var objects = new StorageObjectsList(new VCPComm_V1());
            Assert.True(objects.Init());

            string[] statusBits = { "Alarm", "H/W +Limit Sensor", "H/W -Limit Sensor", "S/W +Limit", "S/W -Limit", "Origin Sensor",
                "Z Pulse", "Torque Enabled", "In-Position", "Motion Dir", "Motioning", "Motion Accel", "Motion Decel", "Motion Const",
                "Safety Activated", "Ext. Ready" };
            foreach (string bit in statusBits)
                Assert.NotNull(objects.OBJ_STATUS.BitsComment.Find(c => c.Name.IndexOf(bit) >= 0));
            // Offset is a bit index and OBJ_STATUS_INP is a mask, so an offset of 3 would have to
            // match a mask of 1 << 3 = 8.
            Assert.Equal(StorageObjectsList.OBJ_STATUS_INP, 1 << objects.OBJ_STATUS.BitsComment.Find(c => c.Name.EndsWith("In-Position")).Offset);
            Assert.Equal(COMMENT_TYPE.ctSTR, objects.FindObject("OBJ_DRV_VER2").CommentType);
        }

        [Fact]
        public void LogTranslatorNamesErrorCodesFromTheObjectsDescription()
        {
            var translator = new VCP_LogTranslator(StorageObjectsList.ReadObjectListFile());
            var frame = new PACKET_V1_COMM();
            frame.Command = PACKET_V1_LOG.CMD_LOG;
            // The log text is copied to byte 10 of the frame buffer, which is where PACKET_V1_LOG
            // reads it from in this test.
            System.Text.Encoding.ASCII.GetBytes("[BASE] ERROR_CODE:1").CopyTo(frame.FrameBuffer, 10);
            var log = new PACKET_V1_LOG(frame);
            translator.TranslateMessage(log);
            Assert.EndsWith("[BASE] ERROR_CODE:1 - \"Over Current\"", log.TranslatedMessage);
        }

        [Fact]
        public void FramesAreLittleEndianAtAbsoluteOffsets()
        {
            var request = new PACKET_V1_OBJECT { Command = PACKET_V1_OBJECT.CMD_WRITE2, ID = 0x1234, Value = -2 };
            // Multi-byte fields are little-endian: ID 0x1234 appears as 34 12 and Value -2 as FE
            // FF FF FF.
            Assert.Equal(new byte[] { 0xAA, 62, 1, 0x14, 0x34, 0x12, 0xFE, 0xFF, 0xFF, 0xFF }, request.FrameBuffer.Take(10).ToArray());

            var reply = new PACKET_V1_BASE();
            reply.FrameBuffer[60] = 0x78; reply.FrameBuffer[61] = 0x56; reply.FrameBuffer[62] = 0x34; reply.FrameBuffer[63] = 0x12;
            // The NUL after ECAT ends the text, so the trailing x is not part of Text.
            System.Text.Encoding.ASCII.GetBytes("ECAT\0x").CopyTo(reply.FrameBuffer, 4);
            Assert.Equal(0x12345678, new PACKET_V1_WATCH(reply).GetValue(14));
            Assert.Equal("ECAT", new PACKET_V1_COMM(reply).Text);
        }
    }
}
