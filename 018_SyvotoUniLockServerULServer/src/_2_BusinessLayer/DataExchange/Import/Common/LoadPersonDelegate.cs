/*
 * Signature for loading one person by a unique field and value. It returns a UniLockDBResult and
 * delivers the person record, master data, keys, direct and group access rights, and validity
 * periods through out parameters.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.Common
{
    public delegate UniLockDBResult LoadPersonDelegate(
        out dbPerson person,
        out LDPersonMasterData masterData,
        out List<dbNoegle> keys,
        out List<dbPersonDirectAccessRight> directAccessRights,
        out List<PersonGroupMembership> groupAccessRights,
        out List<dbGyldighedsPeriode> validityPeriods,
        PersonUniqueField identificationField,
        object identificationValue);
}
