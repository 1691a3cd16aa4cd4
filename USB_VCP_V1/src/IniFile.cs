/*
 * Reads and writes one Windows INI file through the kernel32 private-profile functions, using the
 * path fixed at construction. Reads use a 255-character buffer, so longer values come back cut
 * short. Missing entries read as "" or 0.
 */
using System.IO;
using System.Reflection;
using System.Text;
using System.Runtime.InteropServices;


   public class IniFile
   {

    [DllImport("kernel32", EntryPoint="WritePrivateProfileString")]
		private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
    [DllImport("kernel32", EntryPoint="GetPrivateProfileString")]
    private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);
    [DllImport("kernel32", EntryPoint = "GetPrivateProfileSection")]
    private static extern int GetPrivateProfileSection(string section, StringBuilder retVal, int size, string filePath);

    string _filepath = "";

    #region INI File Handler
    public IniFile() { }
    public IniFile(string filepathname) {
      _filepath = filepathname;
    }
    public IniFile(string path, string filename)
    {
      // An empty path falls back to the executable's directory; a null path throws on Length.
      if (path.Length <= 0)
          path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

      _filepath = Path.Combine(path, filename);
    }

    public bool FindSection(string section)
    {
      StringBuilder temp = new StringBuilder(255);
      // The call returns the number of characters copied, so a section that exists but has no
      // entries also gives false.
      int i = GetPrivateProfileSection(section, temp, 255, _filepath);

      return (i > 0);
    }
    public bool FindValue(string section, string key)
    {
      StringBuilder temp = new StringBuilder(255);
      // A key that is present with an empty value also returns false, because zero characters are
      // copied.
      int i = GetPrivateProfileString(section, key, "", temp, 255, _filepath);

      return (i > 0);
    }
    public int GetValue(string section, string key) {
      StringBuilder strval = new StringBuilder(255);
      int size = GetPrivateProfileString(section, key, "", strval, 255, _filepath);
      int val = 0;

      if (size > 0)
      {
        // A value that is not an integer reads as 0, just like a missing key.
        int.TryParse(strval.ToString(), out val);
      }
      
      return val;
    }
    public string GetString(string section, string key) {
      StringBuilder strval = new StringBuilder(255);
      int size = GetPrivateProfileString(section, key, "", strval, 255, _filepath);

      return strval.ToString();
    }
    public void SetValue(string section, string key, int value) {
        WritePrivateProfileString(section, key, value.ToString(), _filepath);
    }
    public void SetString(string section, string key, string value) {
        WritePrivateProfileString(section, key, value, _filepath);
    }

    public void ClearAll()
    {
      // Truncates the whole file; a parameterless instance has no path, so nothing is written.
      if(_filepath.Length > 0)
        File.WriteAllText(_filepath, string.Empty);
    }
    #endregion
  }
