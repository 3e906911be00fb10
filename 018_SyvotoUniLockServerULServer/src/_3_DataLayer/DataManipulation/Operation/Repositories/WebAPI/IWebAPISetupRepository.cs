/*
 * Declares internal storage for WebApiSetup records: save, load by an optional Guid, and delete by
 * Guid. Unlike the other repositories, it returns no UniLockDBResult status.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.WebAPI
{
    internal interface IWebAPISetupRepository
    {
        void Save(WebApiSetup setup);
        WebApiSetup Load(Guid? id = null);
        void Delete(Guid id);
    }
}
