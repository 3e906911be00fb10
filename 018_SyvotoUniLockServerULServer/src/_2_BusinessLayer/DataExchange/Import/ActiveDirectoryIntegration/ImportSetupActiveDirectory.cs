using System;
using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.ActiveDirectoryIntegration
{
    /// <summary>
    /// Setup of one Active Directory import run: a full run ignores LastImport; the importer moves
    /// LastRessourceChangedTime on to the newest change it has seen.
    /// </summary>
    public class ImportSetupActiveDirectory : ImportSetupInvokable
    {
        public ImportSetupActiveDirectory()
            : this(false, false, null, null)
        {
        }

        public ImportSetupActiveDirectory(bool invoked, bool fullSynchronization, DateTime? lastImport, DateTime? lastRessourceChangedTime)
            : base(invoked)
        {
            FullSynchronization = fullSynchronization;
            LastImport = lastImport;
            LastRessourceChangedTime = lastRessourceChangedTime;
        }

        public bool FullSynchronization { get; private set; }
        public DateTime? LastImport { get; set; }
        public DateTime? LastRessourceChangedTime { get; set; }
    }
}
