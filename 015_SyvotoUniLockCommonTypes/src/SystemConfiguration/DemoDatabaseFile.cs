/*
 * Wraps a path in a FileInfo so callers can ask whether that demo database file exists.
 */
using System.IO;

namespace Syvoto.UniLock.Common.Types.SystemConfiguration
{
    public class DemoDatabaseFile
    {
        FileInfo m_demoFile;
        public DemoDatabaseFile(string DemoFile)
        {
            m_demoFile = new FileInfo(DemoFile);
        }
        
        public bool Exists
        {
            get{return m_demoFile.Exists;}
        }
    }
}
