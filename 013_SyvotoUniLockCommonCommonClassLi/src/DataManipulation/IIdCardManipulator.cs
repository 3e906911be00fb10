/*
 * Declares saving and loading of ID cards with their element lists, and linking a card to a
 * person.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
    public interface IIdCardManipulator
    {
        /// <summary>
        /// Links one ID card oid to one person oid. Unlike Save, it takes no session info or log
        /// flags.
        /// </summary>
        UniLockDBResult SaveIdCardOidToPerson(long personOid, long idCardOid);

        UniLockDBResult Save(dbIDCard idCard, List<dbIDCardElement> idCardElements, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true);

        UniLockDBResult Load(out dbIDCard idCard, out List<dbIDCardElement> idCardElements, long idCardOid);
    }
}
