/*
 * Builds IPersistenceInfo objects either from a raw UniLockDBResultEnums code or from an existing
 * UniLockDBResult. Apart from the first overload, which takes plain strings, each takes a
 * PersistenceAction and a debug message info, plus either one message info or one or more object
 * infos.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions
{
    public interface IPersistenceInfoFactory
    {
        IPersistenceInfo Get(UniLockDBResultEnums result, string caption, string message, string debugMessage);

        IPersistenceInfo Get(UniLockDBResultEnums result, PersistenceAction action, IPersistenceMessageInfo messageInfo, IPersistenceMessageInfo debugInfo);

        /// <summary>
        /// Message arguments come last as params, so call sites may leave them out.
        /// </summary>
        IPersistenceInfo Get(UniLockDBResultEnums result, PersistenceAction action, IPersistenceObjectInfo objectInfo, IPersistenceMessageInfo debugInfo, params object[] messageInfoArgs);

        /// <summary>
        /// The list form lets a single outcome describe several objects.
        /// </summary>
        IPersistenceInfo Get(UniLockDBResultEnums result, PersistenceAction action, List<IPersistenceObjectInfo> objectInfos, IPersistenceMessageInfo debugInfo, params object[] messageInfoArgs);

        /// <summary>
        /// These overloads repeat the three above but start from an already built UniLockDBResult
        /// instead of a bare code.
        /// </summary>
        IPersistenceInfo Get(UniLockDBResult dbResult, PersistenceAction action, IPersistenceMessageInfo messageInfo, IPersistenceMessageInfo debugInfo);

        IPersistenceInfo Get(UniLockDBResult dbResult, PersistenceAction action, IPersistenceObjectInfo objectInfo, IPersistenceMessageInfo debugInfo, params object[] messageInfoArgs);

        IPersistenceInfo Get(UniLockDBResult dbResult, PersistenceAction action, List<IPersistenceObjectInfo> objectInfos, IPersistenceMessageInfo debugInfo, params object[] messageInfoArgs);
    }
}
