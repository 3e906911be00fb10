/*
 * Event data that hands a single log item to event handlers.
 */
using System;
using Syvoto.UniLock.Common.Types.LogFile.Contents;

namespace Syvoto.UniLock.AdgangsEditor.LogFile
{
    public class LogFileItemEventArgs : EventArgs
    {
        public LogFileItemEventArgs(LogFileItem item)
        {
            Item = item;
        }

        public LogFileItem Item { get; private set; }
    }

}
