namespace Syvoto.UniLock.Common.Types.DataContracts.Structs
{
    /// <summary>
    /// The members have no explicit values, so gpStart is 0 and gpUndefined is 2; inserting a
    /// member shifts every stored or compared number.
    /// </summary>
    public enum GyldighedsPeriodeChangeState
    {
        gpStart,
        gpStop,
        gpUndefined,
        // Other spellings that callers use for the members above: the poller engine reads
        // the changes that the validity period surveillance makes.
        Starting = gpStart,
        Stopping = gpStop,
    }
}
