/*
 * Repository contract that saves and loads search name setups, sharing the
 * DomPersonMasterFieldSetup list type with the picture path repository.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.PersonSearchNameSetup
{
    public interface IPersonSearchNameSetupRepository
    {
        UniLockDBResult Save(List<DomPersonMasterFieldSetup> searchNameSetups);
        UniLockDBResult Load(out List<DomPersonMasterFieldSetup> searchNameSetups);
    }
}
