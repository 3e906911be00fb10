/*
 * Two flags: invert the key code, and null its most significant bit.
 */
namespace Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup
{
    public interface IExportInvertKeyCode
    {
        bool InvertKeyCode { get; set; }

        bool NullMostSignificantBit { get; set; }
    }
}
