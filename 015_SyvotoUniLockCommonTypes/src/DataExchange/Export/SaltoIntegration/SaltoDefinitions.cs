/*
 * Holds the Salto field number for the user id, 4. Being const, it is copied into calling
 * assemblies at build time, so changing it means rebuilding them.
 */
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Export.Filter;

namespace Syvoto.UniLock.Common.Types.DataExchange.Export.SaltoIntegration
{
    public static class SaltoDefinitions
    {
        public const int USER_ID_FIELD_NUMBER = 4;
    }
}
