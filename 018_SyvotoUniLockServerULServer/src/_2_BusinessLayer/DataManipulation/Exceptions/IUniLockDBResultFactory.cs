/*
 * Creates UniLockDBResult values from a result code and a PersistenceAction, described by strings,
 * one message info, one object info or a list of object infos. A second set of overloads takes the
 * Exception that caused the outcome as its first argument. Where there are no params arguments,
 * the fail severity defaults to General.
 */
using System;
using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using System.Collections.Generic;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions
{
    public interface IUniLockDBResultFactory
    {
        UniLockDBResult Get(
            UniLockDBResultEnums result, string caption, string message,
            FunctionFailSeverity failSeverity = FunctionFailSeverity.General);

        UniLockDBResult Get(
            UniLockDBResultEnums result, PersistenceAction action, IPersistenceMessageInfo messageInfo,
            FunctionFailSeverity failSeverity = FunctionFailSeverity.General);

        /// <summary>
        /// Here the severity has no default, so a caller who passes message arguments must state
        /// it.
        /// </summary>
        UniLockDBResult Get(
            UniLockDBResultEnums result, PersistenceAction action, IPersistenceObjectInfo objectInfo,
            FunctionFailSeverity failSeverity, params object[] messageInfoArgs);

        /// <summary>
        /// A call that gives a severity but no message arguments binds here rather than to the
        /// params overload above, since C# prefers the non-expanded form.
        /// </summary>
        UniLockDBResult Get(
            UniLockDBResultEnums result, PersistenceAction action, IPersistenceObjectInfo objectInfo,
            FunctionFailSeverity failSeverity = FunctionFailSeverity.General);

        /// <summary>
        /// Lets one result cover several objects; the trailing arguments are named messageInfoArg
        /// here.
        /// </summary>
        UniLockDBResult Get(UniLockDBResultEnums result, PersistenceAction action,
            List<IPersistenceObjectInfo> objectInfos, FunctionFailSeverity failSeverity, params object[] messageInfoArg);

        /// <summary>
        /// From here on, the overloads mirror the ones above with the causing exception added
        /// first.
        /// </summary>
        UniLockDBResult Get(Exception exception, UniLockDBResultEnums result, string caption, string message,
            FunctionFailSeverity failSeverity = FunctionFailSeverity.General);

        UniLockDBResult Get(Exception exception, UniLockDBResultEnums result, PersistenceAction action,
            IPersistenceMessageInfo messageInfo, FunctionFailSeverity failSeverity = FunctionFailSeverity.General);

        UniLockDBResult Get(Exception exception, UniLockDBResultEnums result, PersistenceAction action,
            IPersistenceObjectInfo objectInfo, FunctionFailSeverity failSeverity, params object[] messageInfoArgs);

        UniLockDBResult Get(Exception exception, UniLockDBResultEnums result, PersistenceAction action,
            IPersistenceObjectInfo objectInfo, FunctionFailSeverity failSeverity = FunctionFailSeverity.General);
    }
}
