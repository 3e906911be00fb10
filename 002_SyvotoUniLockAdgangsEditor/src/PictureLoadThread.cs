/*
 * Wraps a Thread built from the given delegate so callers can start, wait for, test or abort it,
 * with FileName carried alongside for the caller's use.
 */
using System.Linq;
using System.Threading;

namespace Syvoto.UniLock.AdgangsEditor
{
    class PictureLoadThread
    {
        readonly Thread m_Thread;

        public PictureLoadThread(ThreadStart start)
        {
            m_Thread = new Thread(start);
        }
        
        public string FileName { get; set; }
        public bool IsAlive { get { return m_Thread.IsAlive; } }

        public bool Join(int milliSeconds)
        {
            return m_Thread.Join(milliSeconds);
        }

        public void Abort()
        {
            m_Thread.Abort();
        }

        public void Start()
        {
            m_Thread.Start();
        }
    }
}
