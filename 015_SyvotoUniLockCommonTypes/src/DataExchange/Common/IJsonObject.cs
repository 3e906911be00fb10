/*
 * Describes an object that reports its content type and whether it is serializable, and returns a
 * plain object form.
 */
namespace Syvoto.UniLock.Common.Types.DataExchange.Common
{
    public interface IJsonObject
    {
        string ContentType { get; }

        bool IsSerializable { get; }

        object AsObject();
    }
}
