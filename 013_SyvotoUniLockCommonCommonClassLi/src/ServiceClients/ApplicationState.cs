/*
 * Three application states, with Online equal to zero.
 */
namespace Syvoto.UniLock.Common.CommonClassLib.ServiceClients
{
    public enum ApplicationState
    {
        Online,
        Offline,
        NotConfigured
    }
}
