/*
 * Base data-access contract exposing VerifyDatabase, whose throwExceptionOnFailed argument
 * defaults to true.
 */
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Wrappers
{
    public interface IDataManipulatorBaseWrapper
    {
        #region Common operations

        bool VerifyDatabase(DatabaseType database, bool throwExceptionOnFailed = true);

        #endregion
    }
}
