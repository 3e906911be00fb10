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
        Error
    }
}
