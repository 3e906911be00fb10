/*
 * Lets an exchange view be enabled or disabled through one property.
 */
namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Interfaces
{
    public interface ISPExchangeViewEnabling
    {
        bool Enabled { get; set; }
    }
}
