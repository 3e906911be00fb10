/*
 * Signature for a callback that turns a uint into a TObjectTypeInfo, covariant in its result.
 */
namespace Syvoto.UniLock.Common.UnilockControls.Forms
{
	public delegate TObjectTypeInfo ResolveObjectTypeInfoFromVinduesNummer<out TObjectTypeInfo>(uint vinduesNummer);
}
