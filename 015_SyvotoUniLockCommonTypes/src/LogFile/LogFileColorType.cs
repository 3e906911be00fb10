/*
 * Five log line kinds numbered Normal 0 to Error 4; every later name is an alias of one of them,
 * so OperationFailed equals Error.
 */
namespace Syvoto.UniLock.Common.Types.LogFile
{
    public enum LogFileColorType
    {
        Normal,
        Paragraph,
        Summary,
        Warning,
        Error,
        // Other spellings that callers use for the members above.
        ERROR = Error,
        PARAGRAPH = Paragraph,
        SUMMARY = Summary,
        WARNING = Warning,
        OperationBeginEnd = Paragraph,
        OperationFailed = Error,
        OperationSucceeded = Normal,
        OperationSummary = Summary,
        OperationWarning = Warning,
    }
}
