/*
 * Base repository contract that IDataRepositoryWrapper extends, with one check that a database has
 * its required fields; throwExceptionOnFailed defaults to true, so callers wanting only the bool
 * must pass false.
 */
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Wrappers
{
    public interface IDataRepositoryBaseWrapper
    {
        /// <summary>
        /// Tjekker database objektet for nødvendige felter
        /// </summary>
        bool VerifyDatabase(DatabaseType database, bool throwExceptionOnFailed = true);
    }
}
