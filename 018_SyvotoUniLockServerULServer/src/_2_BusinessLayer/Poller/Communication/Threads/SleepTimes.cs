/*
 * Fixed wait times for the polling threads, mostly in milliseconds as the inline notes say. Every
 * value is a constant, so changing one means editing this class.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Threads
{
    public class SleepTimes : ISleepTimes
    {
        public int GetEngineNotStartedTime()
        {
            return 1000; //msec
        }

        public int WaitForNextRoundTime()
        {
            return 2000; //msec
        }

        public int GetPollingNotActiveStep()
        {
            return 100; //msec
        }

        public int GetControlUnitValuePreparationTime()
        {
            return 100; //msec
        }

        /// <summary>
        /// Returns 1000 as a decimal, with no unit noted here.
        /// </summary>
        public decimal GetDasBreakTime()
        {
            return new decimal(1000);
        }

        public int GetWrongEncryptionBreakTime()
        {
            return 3000; //msec
        }

        public int GetAwaitControlUnitsChecksumsRecalculatedTime()
        {
            return 3000; //Msec
        }
    }
}
