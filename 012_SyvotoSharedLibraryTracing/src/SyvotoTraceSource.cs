/*
 * Holds two trace sources. One writes to a time-stamped log file in a given folder and, after each
 * level-named trace call, lets SyvotoTrace.WatchFile enforce the size cap. The other writes to the
 * console and needs no setup from the caller.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace Syvoto.SharedLibrary.Tracing
{
    public sealed class SyvotoTraceSource : SyvotoTraceSourceBase
    {
        private string m_TracePath;

        private string m_TraceFileName;

        /// <summary>
        /// Folder and file name joined with a backslash; both parts are set by Init.
        /// </summary>
        public override string TraceFilePath { get { return m_TracePath + @"\" + m_TraceFileName; } }

        public override bool Init(TraceSwitch traceSwitchInfo, string appName, string tracePathTag, SourceLevels sourceLevel = SourceLevels.All)
        {
            bool retVal = false;

            try
            {
                // InitBase creates a fresh TraceSource and clears the listeners of a previous one,
                // so a repeated Init does not keep writing to the old file.
                if (!InitBase(traceSwitchInfo, sourceLevel))
                {
                    return retVal;
                }

                m_TracePath = tracePathTag;

                if (!Directory.Exists(m_TracePath))
                {
                    Directory.CreateDirectory(m_TracePath);
                }

                // Each Init builds a new name, so each run starts a separate file; two Inits
                // within the same second produce the same name.
                m_TraceFileName = string.Format("{0}__{1}.log", appName, FormatTimeForFileName_YMD__HMS(DateTime.Now));

                // The listener is named after the switch so SetTraceOptions can find it by name in
                // the listener collection.
                TextWriterTraceListener tl = new TextWriterTraceListener(TraceFilePath, m_Switch.TraceName);
                m_TraceSource.Listeners.Add(tl);

                SetTraceOptions(StackTraceOn);

                retVal = true;
            }
            catch (Exception err)
            {
                // Failures are reported through InitializedStatus and a false return rather than
                // an exception.
                InitializedStatus = err.Message;
            }
            return retVal;
        }

        public override void PostTraceExecuteAction()
        {
            // Passes only the file name; WatchFile rebuilds the path from SyvotoTrace's folder.
            SyvotoTrace.WatchFile(m_TraceFileName, m_TraceSource);
        }   
    }

    public sealed class SyvotoTraceDummy : SyvotoTraceSourceBase
    {
        public SyvotoTraceDummy()
        {
            // Uses its own enabled switch, not SyvotoTrace.TracerSwitch, so turning that switch
            // off does not silence the dummy; app name and folder are unused here.
            Init(new TraceSwitch("TracerDummy", true), null, null);
        }

        public override bool Init(TraceSwitch traceSwitchInfo, string appName, string tracePathTag, SourceLevels sourceLevel = SourceLevels.All)
        {
            bool retVal = false;

            try
            {
                if (!InitBase(traceSwitchInfo, sourceLevel))
                {
                    return retVal;
                }
                // Named after its switch so SetTraceOptions finds it.
                ConsoleTraceListener tl = new ConsoleTraceListener();
                tl.Name = m_Switch.TraceName;
                m_TraceSource.Listeners.Add(tl);

                SetTraceOptions(StackTraceOn);

                retVal = true;
            }
            catch (Exception err)
            {
                InitializedStatus = err.Message;
            }
            return retVal;
        }

        public override void PostTraceExecuteAction()
        {
            // do nothing
        }
    }
}
