/*
 * Declares one method that builds an area text from a count.
 */
namespace Syvoto.UniLock.Common.CommonClassLib.DAS
{
    public interface IDASAreaTextGenerator
    {
        string GetAreaText(int count);
    }
}
