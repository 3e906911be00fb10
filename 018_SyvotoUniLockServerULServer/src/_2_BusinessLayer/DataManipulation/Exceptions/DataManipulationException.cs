/*
 * Exception that carries a UniLockDBResult built from a result code, caption, message and fail
 * severity, while the exception's own message is the debug text. The other constructors all funnel
 * into the first one, and the static helpers throw it either directly or only when a condition
 * holds.
 */
using System;
using System.Diagnostics;
using System.Text;

using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions
{
    public class DataManipulationException : System.Exception
    {
        public DataManipulationException(UniLockDBResultEnums result, string persistenceCaption, string persistenceMessage, string debugMessage, FunctionFailSeverity failSeverity = FunctionFailSeverity.None)
            :base(debugMessage)
        {
            this.Result = new UniLockDBResult(result, persistenceCaption, persistenceMessage, failSeverity);
        }

        /// <summary>
        /// Only the code of dbResult is used; its own caption and message are replaced by the
        /// arguments.
        /// </summary>
        public DataManipulationException(UniLockDBResult dbResult, string persistenceCaption, string persistenceMessage, string debugMessage, FunctionFailSeverity failSeverity = FunctionFailSeverity.None)
            : this(dbResult.Result, persistenceCaption, persistenceMessage, debugMessage, failSeverity)
        { }

        public DataManipulationException(IPersistenceInfo persistenceInfo, FunctionFailSeverity failSeverity = FunctionFailSeverity.None)
            : this(persistenceInfo.Result, persistenceInfo.Caption, persistenceInfo.Message, persistenceInfo.DebugMessage, failSeverity)
        { }

        [DebuggerHidden]
        public static void Throw(IPersistenceInfo persistenceInfo, FunctionFailSeverity failSeverity = FunctionFailSeverity.None)
        {
            throw new DataManipulationException(persistenceInfo, failSeverity);
        }

        /// <summary>
        /// Keeps guard checks to one line: nothing happens when condition is false, and
        /// DebuggerHidden keeps the debugger from stepping into these helpers.
        /// </summary>
        [DebuggerHidden]
        public static void ThrowConditional(bool condition, IPersistenceInfo persistenceInfo, FunctionFailSeverity failSeverity = FunctionFailSeverity.None)
        {
            if (condition)
            { Throw(persistenceInfo, failSeverity); }
        }

        public UniLockDBResult Result { get; private set; }

        /// <summary>
        /// Appends the persistence message after the standard exception text, so logged output
        /// shows both the debug message and the user-facing message.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder(base.ToString());
            sb.AppendLine(this.Result.PersistenceMessage);
            return sb.ToString();
        }


    }
}
