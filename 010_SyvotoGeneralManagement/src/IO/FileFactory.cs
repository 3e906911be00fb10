using System.IO;

namespace Syvoto.General.IO
{
  /// <summary>
  /// File system helpers.
  /// </summary>
  public static class FileFactory
  {
    /// <summary>
    /// Creates the folder and any missing parent folders; an existing folder is left as it is.
    /// </summary>
    public static void CreateDirectory(string Path)
    {
      if (!Directory.Exists(Path))
        Directory.CreateDirectory(Path);
    }
  }
}
