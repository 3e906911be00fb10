/*
 * Groups a Guid, a numeric Oid and a name as plain public fields.
 */
using System;

namespace Syvoto.UniLock.Common.Types.DataContracts.Structs
{
    public class ObjectIdentifiers
    {
        #region Public Property(ies)

        public Guid Guid;
        public long Oid;
        public string Name;

        #endregion
    }
}
