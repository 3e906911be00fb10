/*
 * Represents a calculated effective access right that starts with zero control point, person and
 * timetable ids and carries its own object type and type name.
 */
using Syvoto.SharedLibrary.CommonTypes;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.Types.DataContracts
{
    /// <summary>
    /// Effektivs adgangsrettighed
    /// </summary>
    public class dbCalculatedEffectiveRight : dbEffektivAdgangsRettighed
    {
        public dbCalculatedEffectiveRight()
        {
            TypeName = "Calculated effective access right";
            ControlPointOid = 0;
            PersonOid = 0;
            TidstabelOid = 0;
            ObjectType = UniLockObjectType.CalculatedEffectiveAccessRights;
        }

        /// <summary>
        /// Only callers set this; the constructor leaves it false.
        /// </summary>
        public bool IsNew {get;set;}
    }
}
