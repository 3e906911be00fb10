/*
 * Requires implementers to expose a read-only DialNumber string.
 */
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

public interface ILocalityPhoneModem
{
    #region Properties

    string DialNumber { get; }

    #endregion Properties
}
