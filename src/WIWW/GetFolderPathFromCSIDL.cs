/*
 * Resolves a shell special-folder identifier to its path by calling SHGetFolderPath in shell32.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace WIWW
{
  public class GetFolderPathFromCSIDL
  {
    [DllImport("shell32.dll")]
    static extern int SHGetFolderPath(IntPtr hwndOwner, int nFolder, IntPtr hToken,
      uint dwFlags, [Out] StringBuilder pszPath);

    public string CSIDLPath(int i_CSIDL)
    {
      // Capacity 260 is MAX_PATH, the buffer length SHGetFolderPath writes into.
      StringBuilder s_Path = new StringBuilder(260);
      SHGetFolderPath(IntPtr.Zero,i_CSIDL, IntPtr.Zero, 0, s_Path);
      return s_Path.ToString();
    }
  }
}
