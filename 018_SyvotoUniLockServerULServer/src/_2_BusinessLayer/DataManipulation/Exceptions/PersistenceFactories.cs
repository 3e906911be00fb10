/*
 * Builds result and persistence-info objects that describe the outcome of a data operation as a
 * result code with a caption, a user message and a debug message. PersistenceFactories bundles one
 * factory of each kind and passes a single lazy flag to the info factories. With the flag set,
 * PersistenceInfoFactory hands out PersistenceInfoLazy wrappers that postpone building the caption
 * and message text until a property is first read; otherwise PersistenceInfo works them out at
 * once. Caption and message text come from PersistenceMessageFactory, given the action, the result
 * code and any object info.
 */
using System.Collections.Generic;
using System.Linq;

using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions
{
    public class PersistenceFactories : IPersistenceFactories
    {
        /// <summary>
        /// lazy reaches the info, object info and message info factories; the result factory takes
        /// no flag, so its UniLockDBResult values are built at once.
        /// </summary>
        public PersistenceFactories(bool lazy = false)
        {
            this.UniLockDbResult = new UniLockDBResultFactory();
            this.PersistInfo = new PersistenceInfoFactory(lazy);
            this.ObjectInfo = new PersistenceObjectInfoFactory(lazy);
            this.MessageInfo = new PersistenceMessageInfoFactory(lazy);
        }

        public IUniLockDBResultFactory UniLockDbResult { get; }

        public IPersistenceInfoFactory PersistInfo { get; }
        public IPersistenceObjectInfoFactory ObjectInfo { get; }
        public IPersistenceMessageInfoFactory MessageInfo { get; }
    }

    public class PersistenceInfoFactory : IPersistenceInfoFactory
    {
        /// <summary>
        /// Fixed at construction; each Get overload that takes a result code branches on it.
        /// </summary>
        private readonly bool m_Lazy;

        public PersistenceInfoFactory()
            : this(false)
        { }

        public PersistenceInfoFactory(bool lazy)
        {
            this.m_Lazy = lazy;
        }

        /// <summary>
        /// Both branches get the same arguments, so callers read the same property values either
        /// way; only the moment the text is built differs.
        /// </summary>
        public IPersistenceInfo Get(UniLockDBResultEnums result, string caption, string message, string debugMessage)
        {
            if (this.m_Lazy) { return new PersistenceInfoLazy(result, caption, message, debugMessage); }
            else { return new PersistenceInfo(result, caption, message, debugMessage); }
        }

        public IPersistenceInfo Get(UniLockDBResultEnums result, PersistenceAction action, IPersistenceMessageInfo messageInfo, IPersistenceMessageInfo debugInfo)
        {
            if (this.m_Lazy) { return new PersistenceInfoLazy(result, action, messageInfo, debugInfo); }
            else { return new PersistenceInfo(result, action, messageInfo, debugInfo); }
        }

        /// <summary>
        /// With lazy on, objectInfo and the messageInfoArgs array are captured by the closure and
        /// read only on first property access, so changes made to them before then show up in the
        /// message.
        /// </summary>
        public IPersistenceInfo Get(UniLockDBResultEnums result, PersistenceAction action, IPersistenceObjectInfo objectInfo, IPersistenceMessageInfo debugInfo, params object[] messageInfoArgs)
        {
            if (this.m_Lazy) { return new PersistenceInfoLazy(result, action, objectInfo, debugInfo, messageInfoArgs); }
            else { return new PersistenceInfo(result, action, objectInfo, debugInfo, messageInfoArgs); }
        }

        public IPersistenceInfo Get(UniLockDBResultEnums result, PersistenceAction action, List<IPersistenceObjectInfo> objectInfos, IPersistenceMessageInfo debugInfo, params object[] messageInfoArgs)
        {
            if (this.m_Lazy) { return new PersistenceInfoLazy(result, action, objectInfos, debugInfo, messageInfoArgs); }
            else { return new PersistenceInfo(result, action, objectInfos, debugInfo, messageInfoArgs); }
        }

        /// <summary>
        /// Only the code of dbResult is used; its caption, message and other fields are not carried
        /// into the new info.
        /// </summary>
        public IPersistenceInfo Get(UniLock.Common.Types.UniLockDBResult dbResult, PersistenceAction action, IPersistenceMessageInfo messageInfo, IPersistenceMessageInfo debugInfo)
        {
            return Get(dbResult.Result, action, messageInfo, debugInfo);
        }

        public IPersistenceInfo Get(UniLock.Common.Types.UniLockDBResult dbResult, PersistenceAction action, IPersistenceObjectInfo objectInfo, IPersistenceMessageInfo debugInfo, params object[] messageInfoArgs)
        {
            return Get(dbResult.Result, action, objectInfo, debugInfo, messageInfoArgs);
        }

        public IPersistenceInfo Get(UniLock.Common.Types.UniLockDBResult dbResult, PersistenceAction action, List<IPersistenceObjectInfo> objectInfos, IPersistenceMessageInfo debugInfo, params object[] messageInfoArgs)
        {
            return Get(dbResult.Result, action, objectInfos, debugInfo, messageInfoArgs);
        }
    }

    /// <summary>
    /// Holds a PersistenceInfo behind System.Lazy, so its construction, and with it the
    /// PersistenceMessageFactory calls made in its constructors, happens on the first property
    /// read.
    /// </summary>
    public class PersistenceInfoLazy : IPersistenceInfo
    {
        private readonly System.Lazy<IPersistenceInfo> m_Lazy;

        internal PersistenceInfoLazy(UniLockDBResultEnums result, string caption, string message, string debugMessage)
            : this(() => new PersistenceInfo(result, caption, message, debugMessage))
        { }
        internal PersistenceInfoLazy(UniLockDBResultEnums result, PersistenceAction action, IPersistenceMessageInfo messageInfo, IPersistenceMessageInfo debugInfo)
            : this(() => new PersistenceInfo(result, action, messageInfo, debugInfo))
        { }
        internal PersistenceInfoLazy(UniLockDBResultEnums result, PersistenceAction action, IPersistenceObjectInfo objectInfo, IPersistenceMessageInfo debugInfo, params object[] messageInfoArgs)
            : this(() => new PersistenceInfo(result, action, objectInfo, debugInfo, messageInfoArgs))
        { }
        internal PersistenceInfoLazy(UniLockDBResultEnums result, PersistenceAction action, List<IPersistenceObjectInfo> objectInfos, IPersistenceMessageInfo debugInfo, params object[] messageInfoArgs)
            : this(() => new PersistenceInfo(result, action, objectInfos, debugInfo, messageInfoArgs))
        { }

        private PersistenceInfoLazy(System.Func<IPersistenceInfo> factory)
        {
            // true selects thread-safe initialisation, so the factory runs at most once even when
            // several threads read properties at the same time; if it throws, Lazy caches the
            // exception and every later read rethrows it.
            this.m_Lazy = new System.Lazy<IPersistenceInfo>(factory, true);
        }

        /// <summary>
        /// Each property forces the value, so reading only Result still builds the caption and the
        /// message text.
        /// </summary>
        public UniLockDBResultEnums Result => this.m_Lazy.Value.Result;

        public string Caption => this.m_Lazy.Value.Caption;

        public string Message => this.m_Lazy.Value.Message;

        public string DebugMessage => this.m_Lazy.Value.DebugMessage;
    }

    /// <summary>
    /// Creates UniLockDBResult values; overloads without ready text get caption and message from
    /// PersistenceMessageFactory, and the overloads taking an exception attach it after
    /// construction.
    /// </summary>
    public class UniLockDBResultFactory : IUniLockDBResultFactory
    {
        public UniLockDBResultFactory()
        { }

        public UniLock.Common.Types.UniLockDBResult Get(UniLockDBResultEnums result, string caption, string message, FunctionFailSeverity failSeverity = FunctionFailSeverity.None)
        {
            return new UniLock.Common.Types.UniLockDBResult(result, caption, message, failSeverity);
        }

        public UniLock.Common.Types.UniLockDBResult Get(UniLockDBResultEnums result, PersistenceAction action, IPersistenceMessageInfo messageInfo, FunctionFailSeverity failSeverity = FunctionFailSeverity.None)
        {
            // No object info is passed, so the caption depends only on action and result; the
            // message is taken unchanged from messageInfo.
            return Get(result, PersistenceMessageFactory.GetPersistenceCaption(action, result, null), messageInfo.Message, failSeverity);
        }

        public UniLock.Common.Types.UniLockDBResult Get(UniLockDBResultEnums result, PersistenceAction action, IPersistenceObjectInfo objectInfo, FunctionFailSeverity failSeverity, params object[] messageInfoArgs)
        {
            return Get(result, PersistenceMessageFactory.GetPersistenceCaption(action, result, objectInfo), PersistenceMessageFactory.GetPersistenceMessage(action, result, objectInfo, messageInfoArgs), failSeverity);
        }

        /// <summary>
        /// Every overload that takes an exception ends here: the result is built by the plain
        /// overload and the exception is set on it afterwards.
        /// </summary>
        public UniLock.Common.Types.UniLockDBResult Get(System.Exception exception, UniLockDBResultEnums result, string caption, string message, FunctionFailSeverity failSeverity = FunctionFailSeverity.None)
        {
            var dbResult = this.Get(result, caption, message, failSeverity);
            dbResult.Exception = exception;
            return dbResult;
        }

        /// <summary>
        /// Same as the overload with messageInfoArgs, but the message is built without format
        /// arguments.
        /// </summary>
        public UniLock.Common.Types.UniLockDBResult Get(UniLockDBResultEnums result, PersistenceAction action, IPersistenceObjectInfo objectInfo, FunctionFailSeverity failSeverity = FunctionFailSeverity.None)
        {
            return Get(result, PersistenceMessageFactory.GetPersistenceCaption(action, result, objectInfo), PersistenceMessageFactory.GetPersistenceMessage(action, result, objectInfo), failSeverity);
        }
        /// <summary>
        /// The caption is taken from the first object info, or null for an empty list, while the
        /// whole list goes to the message builder.
        /// </summary>
        public UniLock.Common.Types.UniLockDBResult Get(UniLockDBResultEnums result, PersistenceAction action, List<IPersistenceObjectInfo> objectInfos, FunctionFailSeverity failSeverity, params object[] messageInfoArg)
        {
            return Get(result, PersistenceMessageFactory.GetPersistenceCaption(action, result, objectInfos.FirstOrDefault()), PersistenceMessageFactory.GetPersistenceMessage(action, result, objectInfos, messageInfoArg), failSeverity);
        }

        public UniLock.Common.Types.UniLockDBResult Get(System.Exception exception, UniLockDBResultEnums result, PersistenceAction action, IPersistenceMessageInfo messageInfo, FunctionFailSeverity failSeverity = FunctionFailSeverity.None)
        {
            return Get(exception, result, PersistenceMessageFactory.GetPersistenceCaption(action, result, objectInfo: null), messageInfo.Message, failSeverity);
        }

        public UniLock.Common.Types.UniLockDBResult Get(System.Exception exception, UniLockDBResultEnums result, PersistenceAction action, IPersistenceObjectInfo objectInfo, FunctionFailSeverity failSeverity, params object[] messageInfoArgs)
        {
            return Get(exception, result, PersistenceMessageFactory.GetPersistenceCaption(action, result, objectInfo), PersistenceMessageFactory.GetPersistenceMessage(action, result, objectInfo, messageInfoArgs), failSeverity);
        }

        public UniLock.Common.Types.UniLockDBResult Get(System.Exception exception, UniLockDBResultEnums result, PersistenceAction action, IPersistenceObjectInfo objectInfo, FunctionFailSeverity failSeverity = FunctionFailSeverity.None)
        {
            return Get(exception, result, PersistenceMessageFactory.GetPersistenceCaption(action, result, objectInfo), PersistenceMessageFactory.GetPersistenceMessage(action, result, objectInfo), failSeverity);
        }
    }

    /// <summary>
    /// Holds values set only by its internal constructors, which work out caption and message text
    /// immediately instead of on read.
    /// </summary>
    public class PersistenceInfo : IPersistenceInfo
    {
        internal PersistenceInfo(UniLockDBResultEnums result, string caption, string message, string debugMessage)
        {
            this.Result = result;
            this.Caption = caption;
            this.Message = message;
            this.DebugMessage = debugMessage;
        }

        /// <summary>
        /// The user and debug messages are read from their info objects here; the caption is built
        /// with no object info.
        /// </summary>
        internal PersistenceInfo(UniLockDBResultEnums result, PersistenceAction action, IPersistenceMessageInfo messageInfo, IPersistenceMessageInfo debugInfo)
            : this(result, PersistenceMessageFactory.GetPersistenceCaption(action, result, objectInfo: null), messageInfo.Message, debugInfo.Message)
        { }

        internal PersistenceInfo(UniLockDBResultEnums result, PersistenceAction action, IPersistenceObjectInfo objectInfo, IPersistenceMessageInfo debugInfo, params object[] messageInfoArgs)
            : this(result, PersistenceMessageFactory.GetPersistenceCaption(action, result, objectInfo), PersistenceMessageFactory.GetPersistenceMessage(action, result, objectInfo, messageInfoArgs), debugInfo.Message)
        { }

        /// <summary>
        /// With a list, the caption comes from the first entry only (null for an empty list), while
        /// the message is built from the whole list.
        /// </summary>
        internal PersistenceInfo(UniLockDBResultEnums result, PersistenceAction action, List<IPersistenceObjectInfo> objectInfos, IPersistenceMessageInfo debugInfo, params object[] messageInfoArgs)
            : this(result, PersistenceMessageFactory.GetPersistenceCaption(action, result, objectInfos.FirstOrDefault()), PersistenceMessageFactory.GetPersistenceMessage(action, result, objectInfos, messageInfoArgs), debugInfo.Message)
        { }

        public UniLockDBResultEnums Result { get; private set; }

        public string Caption { get; private set; }

        public string Message { get; private set; }

        public string DebugMessage { get; private set; }
    }
}
