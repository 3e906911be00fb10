/*
 * Declares a record type whose constructor only sets TypeName and ObjectType; everything else is
 * inherited from dbBaseTypeDOMNote.
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace = DataContractNamespace.Namespace)]
    public class dbForholdsordre : dbBaseTypeDOMNote
    {
        public dbForholdsordre()
        {
            TypeName = "Forholdsordre";

            this.ObjectType = UniLockObjectType.ForholdsOrdre;
        }
    }
}
