namespace Syvoto.UniLock.Common.Types.DataContracts.License
{
    /// <summary>
    /// The type of a licence file element, held in the top four bits of its element code.
    /// </summary>
    public enum FieldType
    {
        Boolean = 0,
        Byte = 1,
        Word = 2,
        Dword = 3,
        Date = 4,
        String = 5,
    }
}
