/*
 * Adds an Active Directory form of LoadCreate. It takes a directory entry and its memberOf list
 * and fills the caller's string-keyed editPersons dictionary, which is passed by ref.
 */
using System.Collections.Generic;
using System.DirectoryServices;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.Common;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.ActiveDirectoryIntegration
{
    public interface IImportEditPersonActiveDirectoryAccessor : IImportEditPersonBase
    {
        long OperatorCreator { get; }

        void LoadCreate(DirectoryEntry adPerson, List<string> memberOfList,
            ref Dictionary<string, ImportEditPerson> editPersons);
    }
}
