using System;

namespace USB_VCP_V1
{
  /// <summary>
  /// Describes one memory region; the buffer is sized to Length when constructed.
  /// </summary>
  public class MemoryMapInfo
  {
    //The following members are initialized by constructor. 
    public readonly string Name;
    public readonly byte Location;
    public readonly uint Address;
    public readonly uint Length;
    public readonly uint Maptype;

    //The following members are able to change during runtime.
    public bool Loaded = false;
    public byte[] Buffer;

    #region constructor
    public MemoryMapInfo(string name, byte loc, uint addr, uint length, uint maptype)
    {
      this.Name = name;
      this.Location = loc;
      this.Address = addr;
      this.Length = length;
      this.Maptype = maptype;

      this.Loaded = false;
      // Length bytes are allocated right away, even before the region is loaded.
      this.Buffer = new byte[length];
    }
    #endregion
  }//...End of cls. memory map info.
}
