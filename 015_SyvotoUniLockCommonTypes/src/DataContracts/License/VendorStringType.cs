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
        Phone = 3
    }
}
