/*
 * A field control that exposes its content as a typed, settable Value.
 */
namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Export.Controls.SaltoIntegration
{
    public interface ISPSaltoFieldValue<TValue> : ISPSaltoFieldBase
    {
        TValue Value { get; set; }
    }
}
