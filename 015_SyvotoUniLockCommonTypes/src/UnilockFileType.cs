namespace Syvoto.UniLock.Common.Types
{
  /// <summary>
  /// File kinds numbered implicitly from zero.
  /// </summary>
  public enum UnilockFileType
  {
    CfgSourceWebFilename = 0,
    CfgSourceMediaFilename,
    CfgWebFilename,
    CfgFilename,
    SyvotoUri
  }
}
