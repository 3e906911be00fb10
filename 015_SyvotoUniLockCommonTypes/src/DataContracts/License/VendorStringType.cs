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
        City = ZipAndCity,
        ServiceCompany = Name,
        Vendor1 = Name,
        Vendor2 = Address,
        Vendor3 = ZipAndCity,
        Vendor4 = Phone,
        Zip = ZipAndCity,
    }
}
