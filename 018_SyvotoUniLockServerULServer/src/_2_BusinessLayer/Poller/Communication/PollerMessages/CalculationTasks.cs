/*
 * Defines four kinds of calculation work and the task contract: an executable unit tagged with its
 * queue type and a settable object OID.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.PollerMessages
{
    public enum CalculationTaskType
    {
        CalculateChecksumTimeTable,
        CheckUsedTimetable,
        SendSecurityLevelTimeTable,
        SendAllKeys
    }

    public interface ICalculationTask
    {
        void Execute();
        CalculationTaskType QueueType { get; }
        long ObjectOID { get; set; }
    }

}
