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
        // Values that callers use and the list above lacks.
        Starting = 3,
        Stopping = 4,
    }
}
