/*
 * Data contract for an Afdeling record. Its constructor only sets the type name and object type;
 * all fields come from dbBaseTypeDOM.
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class dbAfdeling : dbBaseTypeDOM
    {
        #region Constructors
        public dbAfdeling()
        {
            TypeName = "Afdeling";

            ObjectType = UniLockObjectType.Afdeling;
        }

        #endregion
    }
}
