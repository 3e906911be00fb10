namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation
{
    /// <summary>
    /// The data manipulators built on DataManipulatorMssqlBase; the business-layer wrappers hold them
    /// through it.
    /// </summary>
    public interface IDataManipulatorBase
    {
    }
}
