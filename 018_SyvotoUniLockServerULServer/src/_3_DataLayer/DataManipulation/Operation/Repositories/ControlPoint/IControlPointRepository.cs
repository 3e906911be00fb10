/*
 * Repository contract for control point reads: one polling flag looked up by control point oid,
 * and the full list of control point to DAS group relations. Both report status through
 * UniLockDBResult and return data through out parameters.
 */
using System.Collections.Generic;

using Syvoto.UniLock.Common.CommonClassLib.DAS;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.ControlPoint
{
    public interface IControlPointRepository
    {
        UniLockDBResult LoadIsPollingActive(
            long controlPointOid,
            out bool isPollingActive);

        UniLockDBResult LoadControlPointDasGroupRelations(
            out List<ControlPointDASRelation> controlPointDasRelations);
    }
}
