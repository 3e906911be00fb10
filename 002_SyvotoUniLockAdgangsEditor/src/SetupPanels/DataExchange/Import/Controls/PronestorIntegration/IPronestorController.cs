namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.PronestorIntegration
{
    using System.Collections.Generic;
    using Syvoto.UniLock.AdgangsEditor.Controls;
    using Syvoto.UniLock.AdgangsEditor.Controls.MVC;
    using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector;
    using Syvoto.UniLock.Common.Types.DataExchange.Common;

    /// <summary>
    /// Controller for the room booking import setup, with one child controller for each child
    /// model. Each setter passes one edited value through to the model.
    /// </summary>
    public interface IPronestorController : IBasicController, IViewClear, IViewReset
    {
        IPronestorNetworkCredentialController NetworkCredential { get; }

        IPronestorConnectionController Connection { get; }

        IObjectSelectorController<string> Rooms { get; }

        void SetLocationIds(string locationIds);

        void UpdateCurrentRoom(DataExchangeSetupType setupType, IEnumerable<long> sharedExceptionPeriodIds);

        void UpdateCurrentRoom<TSubValue>(DataExchangeSetupType setupType, DataExchangeItemIdEnum itemId, TSubValue itemValue);
    }
}
