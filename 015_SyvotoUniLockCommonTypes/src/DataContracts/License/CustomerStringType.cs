/*
 * Gives numbers to the customer text fields of a license, from 0 to 15. UniLock and Customer are
 * aliases of LicenseName and CustomerName, and 7 and 14 are unused.
 */
namespace Syvoto.UniLock.Common.Types.DataContracts.License
{
    public enum CustomerStringType
    {
        LicenseName = 0,
        CustomerName = 1,
        Address = 2,
        ZipAndCity = 3,
        Phone = 4,
        UniLock = LicenseName,
        // Values that callers use and the list above lacks.
        City = 5,
        Comment = 6,
        Customer = CustomerName,
        CustomerNr = 8,
        DisplayName = 9,
        IndividualName = 10,
        LicenseKey = 11,
        Name = 12,
        OrderPlace = 13,
        Zip = 15,
    }
}
