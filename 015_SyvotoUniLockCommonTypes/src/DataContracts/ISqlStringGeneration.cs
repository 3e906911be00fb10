/*
 * Declares a contract for types that build an SQL string, with the form chosen by the
 * UpdateOrInsert argument.
 */
using System.Data.SqlClient;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts
{
    public interface ISqlStringGeneration
    {
        string GetSqlString(UpdateOrInsert updateOrInsert);
    }
}
