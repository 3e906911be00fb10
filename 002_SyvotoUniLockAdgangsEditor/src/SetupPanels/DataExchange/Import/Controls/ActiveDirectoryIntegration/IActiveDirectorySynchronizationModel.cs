/*
 * Model of the synchronization section, filled from the import driver setup. It holds the mode
 * plus the settings of three prefixed groups, FromDomainRoot, ByDataField and ManuelFiltering, and
 * a selector for AD group members. The ByDataField target is a MasterDataFieldNumber, while its
 * source is a free string.
 */
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Standard;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.MVC;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Import.ActiveDirectoryIntegration;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.ActiveDirectoryIntegration
{
    public interface IActiveDirectorySynchronizationModel : IDataExchangePopulateModel<Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup.IImportDriverSetupActiveDirectory>, Syvoto.UniLock.AdgangsEditor.Controls.MVC.IBasicModel, IViewClear, IViewReset
    {
        ActiveDirectorySynchronizationMode Mode { get; set; }
        bool FromDomainRootSpecificPath { get; set; }
        string FromDomainRootSearchPath { get; set; }
        MasterDataFieldNumber ByDataFieldTarget { get; set; }
        string ByDataFieldSource { get; set; }
        /// <summary>
        /// Exposed on the controller side as IObjectSelectorController&lt;string&gt;. The model
        /// uses two string type arguments.
        /// </summary>
        IObjectSelectorModel<string, string> MembersOfAdGroups { get; }
        string ManuelFilteringSearchPath { get; set; }
        string ManuelFilteringPersonFilter { get; set; }
    }
}
