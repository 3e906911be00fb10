/*
 * Controller for the Active Directory synchronization section. Each setter corresponds to the
 * property of the same name in the synchronization model. The settings fall into three prefixed
 * groups: FromDomainRoot (specific path flag and search path), ByDataField (target and source) and
 * ManuelFiltering (search path and person filter). MembersOfAdGroups is a string-keyed selector.
 */
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.AdgangsEditor.Controls.MVC;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Import.ActiveDirectoryIntegration;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.ActiveDirectoryIntegration
{
    public interface IActiveDirectorySynchronizationController : IBasicController, IViewClear, IViewReset
    {
        IObjectSelectorController<string> MembersOfAdGroups { get; }

        void SetMode(ActiveDirectorySynchronizationMode mode);
        void SetFromDomainRootSpecificPath(bool specificPath);
        void SetFromDomainRootSearchPath(string searchPath);
        void SetByDataFieldTarget(MasterDataFieldNumber syncValue);
        void SetByDataFieldSource(string syncValue);
        void SetManuelFilteringSearchPath(string searchPath);
        void SetManuelFilteringPersonFilter(string personFilter);
    }
}
