/*
 * Adds a read-only Invoked flag, fixed by the derived setup's constructor, to the import setup
 * base.
 */
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import
{
    public abstract class ImportSetupInvokable : ImportSetup, IImportSetupInvokable
    {
        protected ImportSetupInvokable(bool invoked)
        {
            Invoked = invoked;
        }

        public bool Invoked { get; private set; }
    }
}
