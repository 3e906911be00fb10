/*
 * Contract for a data exchange channel panel that is populated from and persisted to an
 * ExchangeDriverSetup. Its events ask for a size update, send a client-to-server message to the
 * poller and jump to a user account.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.UnilockControls.EventArguments;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Interfaces {
    public interface ISPExchangeChannel : IJumpToObject, ISetupPanelUserControl, ISPExchangeViewPopulate<ExchangeDriverSetup> {
        event EventHandler<EventArgs> UpdateSize;
        event EventHandler<ClientToServerMessageEventArgs> MessageToPoller;
        event EventHandler<EventArgs> JumpToUserAccount;
        /// <summary>
        /// Size and Parent are redeclared with new, with both getter and setter, so callers holding
        /// only this interface can set them.
        /// </summary>
        new Size Size { get; set; }
        new Control Parent { get; set; }
    }
}
