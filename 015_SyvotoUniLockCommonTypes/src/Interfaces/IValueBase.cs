namespace Syvoto.UniLock.Common.Types.Interfaces
{
    /// <summary>
    /// Marks the entries a log file holds.
    /// </summary>
    public interface IValueBase
    {
    }
}
