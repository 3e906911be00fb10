/*
 * Reports whether the operator module is enabled, asking the service only when a client exists and
 * says the system is ready; a missing client, a system that is not ready or any exception gives
 * false.
 */
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;

namespace Syvoto.UniLock.Common.CommonClassLib.Operators
{
    public static class OperatorModule
    {
        public static bool IsEnabled
        {
            get
            {
                try
                {
                    if (ULServiceClient.UniqueInstance?.IsSystemReady() ?? false)
                    {
                        return ULServiceClient.UniqueInstance.Data.IsOperatorModuleEnabled();
                    }

                }
                catch
                {
                }
                return false;
            }
        }
    }
}
