
namespace Syvoto.UniLock.Common.Types.DataExchange.Export
{
    /// <summary>
    /// Test is fixed at 100 to stay clear of the real channel values, which number on from 0.
    /// </summary>
    public enum ExportChannelType
    {
        None,

        UniLockLog,

        UniLockObject,

        Nortec,

        TransactionRegistration,

        AccessRegistration,

        Salto,

        Nox,

        Sia,

        Test = 100,

        Any,

        Dialog,
    }
}
