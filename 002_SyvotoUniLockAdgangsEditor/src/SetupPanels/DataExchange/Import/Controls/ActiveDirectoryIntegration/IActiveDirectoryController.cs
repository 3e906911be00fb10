/*
 * Top-level controller of the Active Directory import setup. It adds no operations beyond its base
 * contracts and exposes one sub-controller per section, matching the six section models of
 * IActiveDirectoryModel one for one.
 */
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.AdgangsEditor.Controls.MVC;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.ActiveDirectoryIntegration
{
    public interface IActiveDirectoryController : IBasicController, IViewClear, IViewReset
    {
        IActiveDirectoryConnectionController Connection { get; }
        IActiveDirectorySynchronizationController Synchronization { get; }
        IActiveDirectoryDeletionController Deletion { get; }
        IActiveDirectoryMasterDataController MasterData { get; }
        IActiveDirectoryAccessRightsController AccessRights { get; }
        IActiveDirectoryOperatorGroupController OperatorGroups { get; }
    }
}
