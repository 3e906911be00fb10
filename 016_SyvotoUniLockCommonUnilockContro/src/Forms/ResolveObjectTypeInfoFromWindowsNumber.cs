/*
 * Callback giving the object type info for an int window number.
 */
namespace Syvoto.UniLock.Common.UnilockControls.Forms
{
  public delegate TObjectTypeInfo ResolveObjectTypeInfoFromWindowsNumber
      <out TObjectTypeInfo>(
      int windowsNumber);
}
