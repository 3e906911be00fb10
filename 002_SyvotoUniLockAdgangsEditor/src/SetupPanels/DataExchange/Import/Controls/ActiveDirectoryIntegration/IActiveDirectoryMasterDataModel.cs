/*
 * Model of the master data mapping. AdSourceFields maps each source field id to one name. The
 * getter returns the Dictionary object itself, so callers can change its entries even though the
 * property has no setter.
 */
using System.Collections.Generic;
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.MVC;
using Syvoto.UniLock.Common.Types.DataExchange.Import.ActiveDirectoryIntegration;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.ActiveDirectoryIntegration
{
    public interface IActiveDirectoryMasterDataModel : IDataExchangePopulateModel<Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup.IImportDriverSetupActiveDirectory>, Syvoto.UniLock.AdgangsEditor.Controls.MVC.IBasicModel, IViewClear, IViewReset
    {
        Dictionary<ActiveDirectorySourceFieldId, string> AdSourceFields { get; } 
    }
}
