/*
 * Reads one key's text from an INI-style file through the Windows GetPrivateProfileString call,
 * returning the given default when the key is absent.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace WelveTia.Converters.FEMDesignResults;

public class INIClass
{
    /// <summary>
    /// Buffer size in characters; longer values come back truncated to fit.
    /// </summary>
    public static int capacity = 512;
    
    [DllImport("kernel32", EntryPoint = "GetPrivateProfileString", CharSet = CharSet.Unicode)]
    private static extern int GetPrivateProfileString(string section, string key, string defaultValue, StringBuilder value, int size, string filePath);

    public static string ReadValue(string section, string key, string filePath, string defaultValue = "")
    {
        var sb = new StringBuilder(capacity);
        // The returned character count goes unused.
        GetPrivateProfileString(section, key, defaultValue, sb, sb.Capacity, filePath);
        return sb.ToString();
    }
}
