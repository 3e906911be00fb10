/*
 * Looks up a DAS group by OID, returning a bool and the group through an out parameter.
 */
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects
{
    public interface IDASGroupLoader
    {
        bool GetDASGroup(long oid, out dbDASGroup dasGroup);
    }
}
