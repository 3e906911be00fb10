namespace Syvoto.UniLock.Common.UnilockControls
{
  /// <summary>
  /// Selects which setup cache is used. Local is the default value 0.
  /// </summary>
  public enum DbSetupCacheIndex
  {
    Local = 0,
    Network = 1,
    // The cache of the PC the editor runs on.
    ForCurrentPC = Local,
  }
}
