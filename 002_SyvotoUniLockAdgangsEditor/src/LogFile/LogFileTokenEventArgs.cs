/*
 * Event data that hands a single LogFileToken to event handlers.
 */
using System;
using Syvoto.UniLock.Common.Types.LogFile;

namespace Syvoto.UniLock.AdgangsEditor.LogFile
{
    public class LogFileTokenEventArgs : EventArgs
    {
        public LogFileTokenEventArgs(LogFileToken token)
        {
            Token = token;
        }

        public LogFileToken Token { get; private set; }
    }
}
