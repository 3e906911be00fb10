namespace Syvoto.UniLock.Common.CommonClassLib.Operators
{
    /// <summary>
    /// Why an operator session ended; Operator is 0, the default.
    /// </summary>
    public enum LogoutReason
    {
        Operator,
        Timeout,
        System,
        EditorClosing
    }
}
