/*
 * Controller for the operator group section of the Active Directory import. It offers a switch for
 * importing operator groups, a sortable AD group selector and UpdateCurrentAdGroup. That method
 * takes a single operator group oid, where the access rights counterpart takes a dictionary from
 * priority to id.
 */
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Sortable;
using Syvoto.UniLock.Common.Types.DataExchange.Common;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.ActiveDirectoryIntegration
{
    public interface IActiveDirectoryOperatorGroupController : Syvoto.UniLock.AdgangsEditor.Controls.MVC.IBasicController, Syvoto.UniLock.AdgangsEditor.Controls.IViewClear, Syvoto.UniLock.AdgangsEditor.Controls.IViewReset
    {
        ObjectSelectorControllerSortGeneral<uint, string, IActiveDirectoryGroupModel> AdGroups { get; }
        void SetImportOperatorGroup(bool importOperatorGroup);
        void UpdateCurrentAdGroup(DataExchangeSetupType setupType, long operatorGroupOid);
    }
}
