namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.PronestorIntegration
{
    using Syvoto.UniLock.AdgangsEditor.Controls;
    using Syvoto.UniLock.AdgangsEditor.Controls.MVC;
    using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector;
    using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.MVC;
    using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;

    /// <summary>
    /// Model of the room booking import setup: the network credential, the connection, the
    /// location ids and the booking rooms. Populate loads it from an import driver setup of the
    /// matching type.
    /// </summary>
    public interface IPronestorModel : IBasicModel, IViewClear, IViewReset, IDataExchangePopulateModel<IImportDriverSetupPronestor>
    {
        IPronestorNetworkCredentialModel NetworkCredential { get; }

        IPronestorConnectionModel Connection { get; }

        string LocationIds { get; set; }

        IPronestorRoomModel Rooms { get; }

        IPronestorRoomUpdater RoomUpdater { get; }

        SubObjectList SharedExceptionPeriodsList { get; }

        SubObjectList SubItemsList { get; }
    }
}
