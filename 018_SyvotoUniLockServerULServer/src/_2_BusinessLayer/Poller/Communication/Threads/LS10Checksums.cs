/*
 * Plain container for four 16-bit checksums (keys, timetables, security level and drift) with no
 * logic.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Threads
{
    internal class LS10Checksums
    {        
        public ushort Keys { get; set; }        
        public ushort Timetables { get; set; }
        
        public ushort SecurityLevel { get; set; }
        
        public ushort Drift { get; set; }
    }
}
