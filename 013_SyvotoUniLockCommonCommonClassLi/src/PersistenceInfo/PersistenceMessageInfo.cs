/*
 * Keeps a composite format string and its arguments and formats them anew on each Message read.
 */
using System.ServiceModel;

using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo
{
    public class PersistenceMessageInfo : IPersistenceMessageInfo
    {
        private readonly string m_Message;

        private readonly object[] m_Args;

        internal PersistenceMessageInfo(string message, params object[] args)
        {
            this.m_Message = message;
            this.m_Args = args;
        }

        /// <summary>
        /// string.Format throws FormatException when a placeholder index exceeds the argument
        /// count.
        /// </summary>
        public string Message => string.Format(this.m_Message, this.m_Args);
    }
}
