namespace Syvoto.UniLock.Common.Types.LogFile
{
    /// <summary>
    /// Members are implicitly numbered from 0, so reordering them changes every stored or compared
    /// value.
    /// </summary>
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
        // Values that callers use and the list above lacks.
        OperationBeginEnd = 5,
        OperationFailed = 6,
        OperationSucceeded = 7,
        OperationSummary = 8,
        OperationWarning = 9,
    }
}
