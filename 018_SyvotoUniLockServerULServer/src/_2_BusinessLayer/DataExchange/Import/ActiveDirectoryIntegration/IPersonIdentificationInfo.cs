/*
 * Extracts PersonIdentificationInfo from one Active Directory person entry;
 * IActiveDirectorySynchronization inherits this contract.
 */
using System.DirectoryServices;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.ActiveDirectoryIntegration
{
    public interface IPersonIdentificationInfo
    {
        PersonIdentificationInfo GetPersonIdentificationInfo(DirectoryEntry adPerson);
    }
}
