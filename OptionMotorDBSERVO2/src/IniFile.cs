/*
 * Reads typed values from a Windows INI file through the kernel32 private-profile functions. A
 * constructor fixes the file path once, and every getter goes through ReadValue with an empty
 * default. A missing or empty key therefore yields zero or an empty string, while a value that is
 * present but malformed makes the Convert call throw. WriteValue passes straight to the native
 * writer against the same path.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;


public class IniFile
{
    [DllImport("kernel32")]
    private static extern int GetPrivateProfileString(String section, String key, String def, StringBuilder retVal, int size, String filePath);

    [DllImport("kernel32")]
    private static extern int WritePrivateProfileString(String section, String key, String val, String filePath);

    /// <summary>
    /// Set only by the constructors; every read and write targets this path.
    /// </summary>
    string filePath = null;
    public string GetFilePath()
    {
        return filePath;
    }

    public IniFile(string path, string file)
    {
        // The path is joined with a backslash unchanged, so an empty path gives "\" plus the file
        // name, which Windows resolves at the root of the current drive.
        filePath = path + @"\" + file;
        if (false == File.Exists(filePath))
        {
            if (false == string.IsNullOrEmpty(path))
            {
                // The directory must exist before File.Create, which otherwise fails; with an
                // empty path nothing is created.
                CreateDirectory(path);
            }
            // Closed at once so no handle stays open on the new empty file.
            FileStream fs = File.Create(filePath);
            fs.Close();
        }
    }

    public IniFile()
    {
        // Resolves the fixed name against the current working directory at construction time and,
        // unlike the other constructor, does not create the file.
        filePath = new FileInfo("MotorDefines.ini").FullName.ToString();
    }

    public void WriteValue(String section, String key, String value)
    {
        WritePrivateProfileString(section, key, value, this.filePath);
    }

    public void ReadValue(String section, String key, String defaultValue, out string val)
    {
        // Values longer than the 254 characters that fit before the terminator are truncated; a
        // missing key yields defaultValue.
        StringBuilder resMaximum = new StringBuilder(255);
        GetPrivateProfileString(section, key, defaultValue, resMaximum, 255, this.filePath);
        val = resMaximum.ToString();
    }

    public void CreateDirectory(string path)
    {
        if (false == Directory.Exists(path))
        {
            DirectoryInfo create = Directory.CreateDirectory(path);
        }
    }

    public Int32 GetInt(string section, string key)
    {
        string value;

        ReadValue(section, key, "", out value);
        if (false == string.IsNullOrEmpty(value))
        {
            return Convert.ToInt32(value);
        }
        return 0;
    }

    /// <summary>
    /// Parsed as unsigned and then cast, so in an unchecked context values above Int32.MaxValue
    /// wrap, e.g. "4294967295" returns -1; a minus sign throws.
    /// </summary>
    public Int32 GetUInt(string section, string key)
    {
        string value;

        ReadValue(section, key, "", out value);
        if (false == string.IsNullOrEmpty(value))
        {
            return (Int32)Convert.ToUInt32(value);
        }
        return 0;
    }

    public Int16 GetInt16(string section, string key)
    {
        string value;

        ReadValue(section, key, "", out value);
        if (false == string.IsNullOrEmpty(value))
        {
            return Convert.ToInt16(value);
        }
        return 0;
    }

    public UInt16 GetUInt16(string section, string key)
    {
        string value;

        ReadValue(section, key, "", out value);
        if (false == string.IsNullOrEmpty(value))
        {
            return Convert.ToUInt16(value);
        }
        return 0;
    }

    public string GetString(string section, string key)
    {
        string value;

        ReadValue(section, key, "", out value);
        if (false == string.IsNullOrEmpty(value))
        {
            return value;
        }
        return "";
    }

    /// <summary>
    /// Parsed as double with the current culture, then narrowed to float.
    /// </summary>
    public float GetFloat(string section, string key)
    {
        string value;

        ReadValue(section, key, "", out value);
        if (false == string.IsNullOrEmpty(value))
        {
            return (float)Convert.ToDouble(value);
        }
        return 0.0f;
    }

    public Int64 GetLong(string section, string key)
    {
        string value;

        ReadValue(section, key, "", out value);
        if (false == string.IsNullOrEmpty(value))
        {
            return Convert.ToInt64(value);
        }
        return 0;
    }

    public UInt64 GetULong(string section, string key)
    {
        string value;

        ReadValue(section, key, "", out value);
        if (false == string.IsNullOrEmpty(value))
        {
            return Convert.ToUInt64(value);
        }
        return 0;
    }

    /// <summary>
    /// Parsed as base 16, so "1F" gives 31; a leading 0x is accepted.
    /// </summary>
    public uint GetUIntHex(string section, string key)
    {
        string value;

        ReadValue(section, key, "", out value);
        if (false == string.IsNullOrEmpty(value))
        {
            return Convert.ToUInt32(value, 16);
        }
        return 0;
    }
    public ushort GetUInt16Hex(string section, string key)
    {
        string value;

        ReadValue(section, key, "", out value);
        if (false == string.IsNullOrEmpty(value))
        {
            return Convert.ToUInt16(value, 16);
        }
        return 0;
    }

    public void SetValue(string section, string key, string value)
    {

    }

    /// <summary>
    /// Parses one hex byte, e.g. "FF" gives 255; values above FF throw.
    /// </summary>
    public static byte ToByte(string hexString)
    {
        byte val = Convert.ToByte(hexString, 16);
        return val;
    }
}
