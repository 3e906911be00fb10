using System.Collections.Generic;
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.AdgangsEditor.Controls.MVC;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Sortable;
using Syvoto.UniLock.Common.Types.DataExchange.Common;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.WinkasIntegration
{
    /// <summary>
    /// Controller for the booking system import setup. Each setter passes one edited value through
    /// to the model.
    /// </summary>
    public interface IWinkasController : IBasicController, IViewClear, IViewReset
    {
        IObjectSelectorControllerSort<string> Resources { get; }

        void SetUsername(string username);

        void SetPassword(string password);

        void SetLicenseNumber(string licenseNumber);

        void UpdateCurrentResource(DataExchangeSetupType setupType, IDictionary<uint, long> personGroupPriorityAndIds);

        void UpdateCurrentResource(DataExchangeSetupType setupType, IEnumerable<long> sharedExceptionPeriodIds);
    }
}
