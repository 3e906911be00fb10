/*
 * Bundles four get-only factory properties into one dependency: database results, persistence
 * info, persistence object info and persistence message info.
 */
using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
using Syvoto.UniLock.Common.Types;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions
{
    public interface IPersistenceFactories
    {
        IUniLockDBResultFactory UniLockDbResult { get; }

        IPersistenceInfoFactory PersistInfo { get; }

        IPersistenceObjectInfoFactory ObjectInfo { get; }

        IPersistenceMessageInfoFactory MessageInfo { get; }

    }
}
