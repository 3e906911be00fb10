/*
 * Holds fixed texts for test and size-limit outcomes, and maps a write return code to success or
 * failure, counting both timeout codes as success.
 */
using System.Runtime.InteropServices;
using Syvoto.UniLock.Common.Types.DataExchange.Export;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module
{
    public static class WriteReturnCodes
    {
        public static string TestOkText { get { return "TEST OK"; } }
        public static string TestAccessDeniedText { get { return "TEST ACCESS DENIED"; } }
        public static string TestFailedText { get { return "TEST FAILED"; } }
        public static string ReceiverReachedMaxSize { get { return "RECEIVER REACHED MAX SIZE"; } }
        

        public static bool WriteSuccess(WriteReturnCodesEnum writeReturnCode)
        {
            // Each known code is listed explicitly; any value not listed throws ExternalException
            // with the code in its message instead of returning false.
            bool RetVal = false;
            switch(writeReturnCode)
            {
                case WriteReturnCodesEnum.OK:
                // Timeouts count as success, so callers using this check do not treat a timed-out
                // write as failed.
                case WriteReturnCodesEnum.QueueTimeout:
                case WriteReturnCodesEnum.Timeout:
                    RetVal = true;
                    break;
                case WriteReturnCodesEnum.AccessDenied:
                case WriteReturnCodesEnum.ReceiverReachedMaxSize:
                case WriteReturnCodesEnum.ConnectionFailedToStart:
                case WriteReturnCodesEnum.Failure:
                    break;
                default:
                    {
                        throw new ExternalException(string.Format("Unknown Return code ({0}) ", writeReturnCode));
                    }
            }

            return RetVal;
        }
    }
}
