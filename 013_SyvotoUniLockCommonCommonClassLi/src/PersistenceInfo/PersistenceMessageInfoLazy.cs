/*
 * Wraps a message info in a Lazy, so the inner object is built on the first read of Message and
 * reused after that.
 */
using System;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo
{
    public class PersistenceMessageInfoLazy : IPersistenceMessageInfo
    {
        private readonly Lazy<IPersistenceMessageInfo> m_Lazy;
        
        /// <summary>
        /// The lambda captures the args array itself, so changes made to it before the first read
        /// show up in the result.
        /// </summary>
        internal PersistenceMessageInfoLazy(string message, params object[] args) : this(() => new PersistenceMessageInfo(message, args)) { }

        private PersistenceMessageInfoLazy(Func<IPersistenceMessageInfo> factory)
        {
            this.m_Lazy = new Lazy<IPersistenceMessageInfo>(factory);
        }

        public string Message 
        {
            get { return this.m_Lazy.Value.Message; } 
        }
    }
}
