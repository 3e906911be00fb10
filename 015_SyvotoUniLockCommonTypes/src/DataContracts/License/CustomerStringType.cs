namespace Syvoto.UniLock.Common.Types.DataContracts.License
{
    /// <summary>
    /// Selects one customer text field in the licence; numbers start at zero.
    /// </summary>
    public enum CustomerStringType
    {
        LicenseName = 0,
        CustomerName = 1,
        Address = 2,
        ZipAndCity = 3,
        Phone = 4,
        UniLock = LicenseName
    }
}
