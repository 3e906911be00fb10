/*
 * Lists connection methods as plain ints, from Local (0) to ModemIP (4).
 */
namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    public enum ConnectionMethodImport
    {
        Local = 0,
        Modem,
        IP,
        USB,
        ModemIP
    }
}
