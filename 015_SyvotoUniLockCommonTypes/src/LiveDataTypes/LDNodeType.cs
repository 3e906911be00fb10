/*
 * A live-data node with only the base OID and Name, printed in the same "OID : Name" form as
 * LDBaseType.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.Web;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes
{
    public class LDNodeType : LDBaseType
    {
        public LDNodeType() : base()
        {
        }

        public override String ToString()
        {
            return string.Format("{0} : {1}", OID, Name);
        }
    }
}
