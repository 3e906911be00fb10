namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Manager
{
    /// <summary>
    /// The server program's version, as its licence rights are read for it (the server's other
    /// reads of its rights use 256).
    /// </summary>
    public enum ULServerSystemType : ushort
    {
        System64Bit = 256,
    }
}
