/*
 * Builds message info objects that either format right away or wait until Message is first read. A
 * flag set at construction fixes the choice for each factory instance.
 */
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo
{
    public class PersistenceMessageInfoFactory : IPersistenceMessageInfoFactory
    {
        public static IPersistenceMessageInfoFactory Fast
        {
            get { return new PersistenceMessageInfoFactory(); }
        }

        public static IPersistenceMessageInfoFactory Lazy
        {
            get { return new PersistenceMessageInfoFactory(true); }
        }

        private readonly bool m_Lazy;

        public PersistenceMessageInfoFactory() : this(false) { }

        public PersistenceMessageInfoFactory(bool lazy)
        {
            this.m_Lazy = lazy;
        }

        public IPersistenceMessageInfo Get(string message, params object[] args)
        {
            // The same message and args reach either type. Only the moment the formatting runs
            // differs.
            if (this.m_Lazy)
            {
                return new PersistenceMessageInfoLazy(message, args);
            }
            else
            {
                return new PersistenceMessageInfo(message, args);
            }
        }
    }
}
