/*
 * Wraps a fixed pause as an ICommunicationStepCommand, so a delay can sit among other
 * communication steps and run when Execute is called.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Locality.Protocol
{
    using System.Threading;

    using Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection.Protocol;

    /// <summary>
    /// Implements <see cref="ICommunicationStepCommand"/> to sleep for specified time.
    /// </summary>
    public class SleepCommand : ICommunicationStepCommand
    {
        #region Data Members

        /// <summary>
        /// Pause length in milliseconds for Thread.Sleep, fixed at construction and reused by every
        /// Execute.
        /// </summary>
        private readonly int m_SleepTime;

        #endregion Data Members

        #region Constructor

        public SleepCommand(int sleepTime)
        {
            m_SleepTime = sleepTime;
        }

        #endregion Constructor

        #region Public Methods

        public void Execute()
        {
            // Blocks the calling thread; 0 only gives up the time slice and -1 waits indefinitely.
            Thread.Sleep(m_SleepTime);
        }

        #endregion Public Methods
    }
}
