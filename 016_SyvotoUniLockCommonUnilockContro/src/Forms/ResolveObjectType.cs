/*
 * Callback mapping an object type info and a view kind to a form Type.
 */
namespace Syvoto.UniLock.Common.UnilockControls.Forms
{
  public delegate System.Type ResolveObjectType<in TObjectTypeInfo>(
      TObjectTypeInfo type,
      ObjectViewKind viewKind);                                                     
}
