using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    /// <summary>
    /// The server's lookups of object names, OIDs and GUIDs that DomObjectManipulator answers from the
    /// repositories.
    /// </summary>
    public interface IDomObjectManipulator : IGeneralObjectManipulator
    {
    }
}
