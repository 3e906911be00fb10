/*
 * Holds the settings for one Conventus import run: whether it was invoked, whether it is a full
 * synchronization and which import index it uses. The parameterless constructor gives not invoked,
 * no full synchronization and index 0. Both properties can only be set through a constructor.
 */
using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import;


namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.ConventusIntegration
{
    public class ImportSetupConventus : ImportSetupInvokable
    {
        public ImportSetupConventus()
            : this(false, false, 0)
        {
        }
        //------------------------------------------------------------------------
        public ImportSetupConventus(bool invoked, bool fullSynchronization, int importIndex)
            : base(invoked)
        {
            FullSynchronization = fullSynchronization;
            ImportIndex = importIndex;
        }

        //------------------------------------------------------------------------
        public bool FullSynchronization { get; private set; }

        //------------------------------------------------------------------------
        public int ImportIndex { get; private set; }
    }
}
