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
    SyvotoUri,
    // Values that callers use and the list above lacks.
    LicFileNew = CfgSourceMediaFilename,
    LicFileServer = CfgFilename,
    LicenseDownloadFile = CfgSourceWebFilename,
    LicenseFile = CfgFilename,
  }
}
