/*
 * Exposes the kind of an element as an int value.
 */
namespace Syvoto.UniLock.Common.Types.DataContracts.Logs
{
    public interface IElementType
    {
        int TypeValue { get; }
    }
}
