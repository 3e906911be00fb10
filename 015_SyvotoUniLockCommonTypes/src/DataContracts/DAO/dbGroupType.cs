namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    /// <summary>
    /// The kind of a person group as stored in its GruppeType column; the editor saves its groups
    /// as 1.
    /// </summary>
    public enum dbGroupType : byte
    {
        Personal = 1,
    }
}
