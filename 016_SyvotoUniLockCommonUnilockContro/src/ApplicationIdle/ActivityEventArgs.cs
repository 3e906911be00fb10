/*
 * Carries an ActivityMessages value with an event; the constructor sets it once and Message
 * exposes it read-only.
 */
using System;
using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.UniLock.Common.UnilockControls.ApplicationIdle
{
    public class ActivityEventArgs : EventArgs
    {
        private ActivityMessages _Message;

        public ActivityEventArgs(ActivityMessages message)
        {
            _Message = message;
        }

        public ActivityMessages Message { get { return _Message; } }
    }
}
