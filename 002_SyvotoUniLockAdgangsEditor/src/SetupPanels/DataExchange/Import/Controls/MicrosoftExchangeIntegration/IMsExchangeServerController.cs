/*
 * Defines the setters a Microsoft Exchange import controller offers for the server config, URI,
 * username and password, and exposes a string-keyed resource selector controller.
 * UpdateCurrentResource has two overloads: one takes shared exception period ids, the other a
 * single generic item value chosen by DataExchangeItemIdEnum.
 */
using System.Collections.Generic;
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.AdgangsEditor.Controls.MVC;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Import.MicrosoftExchangeIntegration;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.MicrosoftExchangeIntegration
{
    public interface IMsExchangeServerController : IBasicController, IViewClear, IViewReset
    {
        IObjectSelectorController<string> Resources { get; }

        void SetServerConfig(MsExchangeServerConfig serverConfig);

        void SetServerUri(string serverUri);

        void SetUsername(string username);

        void SetPassword(string password);

        void UpdateCurrentResource(DataExchangeSetupType setupType, IEnumerable<long> sharedExceptionPeriodIds);

        void UpdateCurrentResource<TSubValue>(DataExchangeSetupType setupType, DataExchangeItemIdEnum itemId, TSubValue itemValue);
    }
}
