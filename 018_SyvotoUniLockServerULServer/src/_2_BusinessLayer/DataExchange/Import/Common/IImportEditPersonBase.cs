/*
 * Shared person-editing contract for imports. It loads or creates an edit person by a unique field
 * and value, builds phone number keys, and updates access data from person groups. It also decides
 * whether a person should be deleted, or created or updated.
 */
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.Common
{
    public interface IImportEditPersonBase
    {
        /// <summary>
        /// keepExistingAccessData and keepExistingOperatorCreator both default to true;
        /// phoneNumberAsKey has no default.
        /// </summary>
        ImportEditPerson LoadCreate(long operatorCreator, PersonUniqueField identificationField, object identificationValue,
            bool phoneNumberAsKey, bool keepExistingAccessData = true, bool keepExistingOperatorCreator = true);

        /// <summary>
        /// Make sure that phoneNumber, string of long.
        /// </summary>
        string GetPhoneNumberForKey(string dialCode, string phoneNumber);

        void UpdatePersonAccessData(ImportEditPerson editPerson, dbOIDDictionary personGroups);

        bool ShouldDeletePerson(ImportEditPerson editPerson);
        bool ShouldUpdateCreatePerson(ImportEditPerson editPerson);
    }
}
