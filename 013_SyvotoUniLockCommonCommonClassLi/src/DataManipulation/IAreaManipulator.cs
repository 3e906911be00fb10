/*
 * Declares how areas are stored and read back. Each area is saved and loaded together with its
 * list of boundaries. Area-to-person relation events are read and written along with a last
 * processed log id. Every member reports its outcome as a UniLockDBResult, and loaded data comes
 * back through out parameters.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.AreaMonitoring;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
    public interface IAreaManipulator
    {
        UniLockDBResult Save(dbArea area, List<dbAreaBoundary> areaBoundaries, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true);

        /// <summary>
        /// identificationValue is an untyped key, and identificationField selects which unique
        /// field it is read as. Callers that omit identificationField pass DaoUniqueField.Oid.
        /// </summary>
        UniLockDBResult Load(object identificationValue, out dbArea area, out List<dbAreaBoundary> areaBoundaries,
            DaoUniqueField identificationField = DaoUniqueField.Oid);

        UniLockDBResult LoadAreaPersonRelations(out long lastProcessedLogId, out List<LDAreaRelationEvent> areaPersonRelations);

        /// <summary>
        /// Takes the same pair of values that LoadAreaPersonRelations returns: a long log id and a
        /// list of LDAreaRelationEvent.
        /// </summary>
        UniLockDBResult SaveAreaPersonRelations(long lastProcessedLogId, List<LDAreaRelationEvent> areaPersonRelations);

        /// <summary>
        /// For one area oid, returns two separate dbOIDDictionary results: one for control points
        /// and one for DAS entries.
        /// </summary>
        UniLockDBResult LoadUsedBy(long oid, out dbOIDDictionary usedByControlpoints, out dbOIDDictionary usedByDas);

        /// <summary>
        /// This and GetGroupDASAreaOid both fill a Dictionary of long to long and differ only in
        /// whether local or group DAS is asked for.
        /// </summary>
        UniLockDBResult GetLocalDASAreaOid(out Dictionary<long, long> localDasAreaOidDictionary);

        UniLockDBResult GetGroupDASAreaOid(out Dictionary<long, long> groupDasAreaOidDictionary);
    }
}
