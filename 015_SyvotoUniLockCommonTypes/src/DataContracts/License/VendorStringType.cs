namespace Syvoto.UniLock.Common.Types.DataContracts.License
{
    /// <summary>
    /// Selects one vendor text field in the licence.
    /// </summary>
    public enum VendorStringType
    {
        Name = 0,
        Address = 1,
        ZipAndCity = 2,
        Phone = 3,
        // Values that callers use and the list above lacks.
        City = 4,
        ServiceCompany = 5,
        Vendor1 = 6,
        Vendor2 = 7,
        Vendor3 = 8,
        Vendor4 = 9,
        Zip = 10,
    }
}
