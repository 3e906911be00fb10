/*
 * Decides from plain flags whether an imported person should be deleted, or created or updated;
 * only the delete check also takes isNewObject.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.Common
{
    public interface IImportPersonPersistence
    {
        bool ShouldDeletePerson(bool isNewObject, bool isMobilePerson,bool anyKeysActive, bool anyGroupAccessRights);
        bool ShouldUpdateCreatePerson(bool isMobilePerson,bool anyKeysActive, bool anyGroupAccessRights);
    }
}
