/*
 * Chooses which of two injected manipulators answers a generic object query, based on the object
 * type, and forwards the call to it unchanged. Every public method first calls
 * GetObjectManipulator with the requested type. GetName instead uses the type read from an OID.
 * The method then passes its own arguments and out parameter straight through and returns that
 * manipulator's result. The only state is the two manipulators set in the constructor. Both must
 * be convertible to IGeneralObjectManipulator, because the routing method returns that interface.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    public class GeneralObjectManipulator : IGeneralObjectManipulator
    {
        /// <summary>
        /// Receives every query whose type is listed in the routing switch.
        /// </summary>
        private readonly IDomObjectManipulator m_DomObjectManipulator;
        /// <summary>
        /// Receives every query whose type is not listed in the routing switch, including any type
        /// the switch does not name.
        /// </summary>
        private readonly IULObjectManipulatorServer m_ULObjectManipulator;

        public GeneralObjectManipulator(IDomObjectManipulator domObjectManipulator, IULObjectManipulatorServer ulObjectManipulator)
        {
            m_DomObjectManipulator = domObjectManipulator;
            m_ULObjectManipulator = ulObjectManipulator;
        }


        public UniLockDBResult GetOidDictionary(out dbOIDDictionary oidDictionary, UniLockObjectType objectType)
        {
            // The type both selects the manipulator and is passed on to it, so the chosen
            // manipulator can still use it to filter.
            return GetObjectManipulator(objectType).GetOidDictionary(out oidDictionary, objectType);
        }

        public UniLockDBResult GetGuidDictionary(out Dictionary<Guid, string> guidDictionary, UniLockObjectType objectType)
        {
            return GetObjectManipulator(objectType).GetGuidDictionary(out guidDictionary, objectType);
        }

        public UniLockDBResult GetObjectIdentifiers(out IEnumerable<ObjectIdentifiers> identifierList, UniLockObjectType objectType)
        {
            return GetObjectManipulator(objectType).GetObjectIdentifiers(out identifierList, objectType);
        }

        public UniLockDBResult GetName(out string name, Int64 oid)
        {
            // The caller supplies no type. It is read from the OID itself, so the routing is only
            // as correct as the type that the OID carries.
            return GetObjectManipulator(UniLockOID.GetTypeFromOID(oid)).GetName(out name, oid);
        }

        public UniLockDBResult GetObjectCount(out int objectCount, UniLockObjectType objectType)
        {
            return GetObjectManipulator(objectType).GetObjectCount(out objectCount, objectType);
        }

        /// <summary>
        /// Operator and operator-group types, both Dom and UL, go to the domain manipulator along
        /// with Domain and General and the types whose table only a repository reads (timetables,
        /// security timetables, localities, special day calendars, tasks); every other type,
        /// including any added to the enum later, falls through to the UniLock manipulator.
        /// </summary>
        private IGeneralObjectManipulator GetObjectManipulator(UniLockObjectType objectType)
        {
            switch (objectType)
            {
                case UniLockObjectType.Domain:
                case UniLockObjectType.OperatorDom:
                case UniLockObjectType.GroupDom:
                case UniLockObjectType.OperatorGroupDom:
                case UniLockObjectType.OperatorUL:
                case UniLockObjectType.OperatorGroupUL:
                case UniLockObjectType.General:
                case UniLockObjectType.Timetable:
                case UniLockObjectType.SecurityTimetable:
                case UniLockObjectType.WirelessGateway:
                case UniLockObjectType.SpecialDaysCalendar:
                case UniLockObjectType.ScheduledTask:
                    return m_DomObjectManipulator;
            }

            return m_ULObjectManipulator;
        }
    }
}
