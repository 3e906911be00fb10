/*
 * Repository contract that saves a log search setup with its parameter list. It loads both back as
 * a named tuple chosen by oid and LogSearchKind. Save reports no status.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.LogSearchSetup
{
    public interface ILogSearchSetupsRepository
    {
        void Save(Common.Types.DataContracts.DAO.LogSearchSetup logSearch, List<LogSearchSetupParameter> logSearchParameters);
        (Common.Types.DataContracts.DAO.LogSearchSetup LogSearchSetup, List<LogSearchSetupParameter> LogSearchSetupParameters) Load(long logSearchOid, LogSearchKind kind);
    }
}
