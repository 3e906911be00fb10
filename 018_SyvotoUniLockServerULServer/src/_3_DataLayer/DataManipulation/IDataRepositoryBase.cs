namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation
{
    /// <summary>
    /// The data repositories built on DataRepositoryMssqlBase; the business-layer wrappers hold them
    /// through it.
    /// </summary>
    public interface IDataRepositoryBase
    {
    }
}
