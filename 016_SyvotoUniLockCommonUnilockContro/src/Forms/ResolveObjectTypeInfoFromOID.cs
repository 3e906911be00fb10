/*
 * Callback giving the object type info for a long object OID.
 */
namespace Syvoto.UniLock.Common.UnilockControls.Forms
{
  public delegate TObjectTypeInfo ResolveObjectTypeInfoFromOID
      <out TObjectTypeInfo>(
      long objectOID);
}
