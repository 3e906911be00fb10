namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
    /// <summary>
    /// The general lookups for the domain objects (operators, operator groups and the general
    /// elements), which the server keeps apart from the UniLock objects.
    /// </summary>
    public interface IDomObjectManipulator : IGeneralObjectManipulator
    {
    }
}
