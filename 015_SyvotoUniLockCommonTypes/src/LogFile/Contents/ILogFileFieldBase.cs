/*
 * Declares read-only views of a log entry: ILogFileItem gives an index, time, name and the object
 * type, function and result field objects, and the result interfaces build up from a value and
 * error message to error, object and warning counts. ILogFileFieldKind does not extend
 * ILogFileFieldBase and so has no Message.
 */
namespace Syvoto.UniLock.Common.Types.LogFile.Contents
{
    public interface ILogFileFieldBase
    {
        string Message { get; }
    }

    public interface ILogFileFieldFunction : ILogFileFieldBase
    {
        LogFileItemFunction Value { get; }
    }

    public interface ILogFileFieldKind
    {
        LogFileKind Value { get; }
        System.DateTime Time { get; }
    }

    public interface ILogFileFieldResult : ILogFileFieldBase
    {
        LogFileItemResult Value { get; }
        string ErrorMessage { get; }
    }

    public interface ILogFileFieldResultReport : ILogFileFieldResult
    {
        int ErrorCount { get; }
    }

    public interface ILogFileFieldResultSummary : ILogFileFieldResultReport
    {
        int ObjectCount { get; }
        int WarningCount { get; }
    }

    public interface ILogFileItem
    {
        int Index { get; }
        System.DateTime Time { get; }
        LogFileFieldObjectBase ObjectType { get; }
        string Name { get; }
        LogFileFieldFunction Function { get; }
        LogFileFieldResult Result { get; }
    }
}
