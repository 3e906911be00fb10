/*
 * Repository contract that saves and loads picture path setups as a list of
 * DomPersonMasterFieldSetup, the element type the search name repository also uses.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.PersonPicturePathSetup
{
    public interface IPersonPicturePathSetupRepository
    {
        UniLockDBResult Save(List<DomPersonMasterFieldSetup> picturePathSetups);
        UniLockDBResult Load(out List<DomPersonMasterFieldSetup> picturePathSetups);
    }
}
