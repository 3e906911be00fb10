/*
 * Formats a person count as area text, and shows a question mark for any negative count such as
 * -1.
 */
namespace Syvoto.UniLock.Common.CommonClassLib.DAS
{
    public class DASAreaTextGenerator : IDASAreaTextGenerator
    {
        public string GetAreaText(int count)
        {
            if (count < 0)
            {
                return "? personer";
            }

            return $"{count} personer";
        }
    }
}
