/*
 * Supplies sleep and wait durations for the poller threads; each is an int except GetDasBreakTime,
 * which returns a decimal.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Threads
{
    public interface ISleepTimes
    {
        int GetEngineNotStartedTime();
        int WaitForNextRoundTime();
        int GetPollingNotActiveStep();
        int GetControlUnitValuePreparationTime();
        decimal GetDasBreakTime();
        int GetWrongEncryptionBreakTime();
        int GetAwaitControlUnitsChecksumsRecalculatedTime();
    }
}
