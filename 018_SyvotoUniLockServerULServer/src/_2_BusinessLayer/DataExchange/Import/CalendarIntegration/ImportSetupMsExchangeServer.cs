using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.CalendarIntegration
{
    /// <summary>
    /// Per-run setup of the calendar import: only whether the run was invoked by hand; the window
    /// of appointments read is the calendar connection's own.
    /// </summary>
    public class ImportSetupMsExchangeServer : ImportSetupInvokable
    {
        public ImportSetupMsExchangeServer()
            : this(false)
        {
        }

        public ImportSetupMsExchangeServer(bool invoked)
            : base(invoked)
        {
        }
    }
}
