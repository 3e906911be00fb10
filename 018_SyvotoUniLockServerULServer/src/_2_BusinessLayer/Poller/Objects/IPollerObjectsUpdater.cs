/*
 * Changes the poller objects. Load and FillPersonList populate them. UpdatePersonGroup applies
 * membership lists with session info. DeletePerson removes a person given their effective access
 * rights. SetLocalityConnectionPollingState switches polling on or off for a connection.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Threads;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects
{
    public interface IPollerObjectsUpdater
    {
        void Load();
        void FillPersonList();
        void UpdatePersonGroup(dbPersonGruppe gruppe, List<PersonGroupMembership> toList, List<PersonGroupMembership> dbPrioritets, dbSessionInfo sessionInfo);
        void DeletePerson(long oid, IEnumerable<dbEffektivAdgangsRettighed> accessRights);
        void SetLocalityConnectionPollingState(long localityConnectionOid, bool pollingActive);
    }
}
