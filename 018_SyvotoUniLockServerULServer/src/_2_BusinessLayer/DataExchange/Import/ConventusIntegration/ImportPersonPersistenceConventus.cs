using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.Common;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.ConventusIntegration
{
    /// <summary>
    /// Which imported persons the Conventus import keeps: mobile persons are never stored, and a
    /// person needs an active key and group access rights to be stored.
    /// </summary>
    public class ImportPersonPersistenceConventus : IImportPersonPersistence
    {
        /// <summary>
        /// A new person is never deleted; an existing one is when it is mobile or lacks an active
        /// key or group access rights.
        /// </summary>
        public bool ShouldDeletePerson(bool isNewObject, bool isMobilePerson, bool anyKeysActive, bool anyGroupAccessRights)
        {
            return !isNewObject && (isMobilePerson || !anyKeysActive || !anyGroupAccessRights);
        }

        public bool ShouldUpdateCreatePerson(bool isMobilePerson, bool anyKeysActive, bool anyGroupAccessRights)
        {
            return !isMobilePerson && anyKeysActive && anyGroupAccessRights;
        }
    }
}
