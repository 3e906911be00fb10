/*
 * Answers lookups for poller-side objects by OID, LID or key code, mostly by forwarding to the
 * shared IPollerObjects store through the try-pattern of a bool result plus out values. The
 * combined methods chain two lookups: they find a control point first, then follow its LocalityOID
 * to the locality live data, and from there they reach the locality, its connection live data or
 * its polling thread. Most methods return false when any step misses, but two connection getters
 * throw UnableToFindObjectException instead. GetDASGroup alone falls back to the data repository
 * on a miss and adds what it loads to the store.
 */
using Syvoto.UniLock.Common.PollerCommunication.Objects;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Server.ULServer._0_ServerController;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types;
using LiveData = Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Person;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection.LiveData;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Threads;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects
{
    public class PollerObjectsFinder : IPollerObjectsFinder,
        IControlUnitLoader,
        ILiveDataLoader,
        IPersonLoader,
        IPLObjectsLoader,
        IDASGroupLoader,
        ILocalityConnectionLoader,
        ITimeTableLoader
    {
        /// <summary>
        /// The in-memory object store that nearly every lookup here delegates to; it is shared with
        /// whoever passed it in, so objects added here are visible to them.
        /// </summary>
        private readonly IPollerObjects m_PollerObjects;
        private readonly IDataManipulationHandler m_DataManipulation;

        public PollerObjectsFinder(IPollerObjects pollerObjects, IDataManipulationHandler dataManipulation)
        {
            m_PollerObjects = pollerObjects;
            m_DataManipulation = dataManipulation;
        }

        private IPollerObjects PollerObjects
        {
            get { return m_PollerObjects; }
        }

        #region IControlUnitLoader Member

        public bool GetControlUnit(long oid, out LDControlPoint controlUnit)
        {
            return PollerObjects.FindControlPoint(oid, out controlUnit);
        }

        public bool GetControlUnitFromLID(ushort LID, out LDControlPoint controlUnit)
        {
            return PollerObjects.FindControlpointFromLID(LID, out controlUnit);
        }

        /// <summary>
        /// Succeeds only if both the control point and its locality are found; controlUnit may
        /// still be set when the result is false because the locality lookup failed.
        /// </summary>
        public bool GetControlUnitAndLocality(long oid, out LDControlPoint controlUnit, out ILocality locality)
        {
            locality = null;
            bool result = false;

            if (PollerObjects.FindControlPoint(oid, out controlUnit))
            {
                result = GetLocality(controlUnit.LocalityOID, out locality);
            }
            return result;
        }

        public bool GetControlUnitAndLocalityFromLID(ushort LID, out LDControlPoint controlUnit, out ILocality locality)
        {
            locality = null;
            bool result = false;

            if (PollerObjects.FindControlpointFromLID(LID, out controlUnit))
            {
                result = GetLocality(controlUnit.LocalityOID, out locality);
            }
            return result;

        }

        /// <summary>
        /// Goes straight to the locality live data for the control point's LocalityOID; the FromLID
        /// variant below does the same through GetLocalityLiveData.
        /// </summary>
        public bool GetControlUnitAndLiveData(long oid, out LDControlPoint controlUnit, out ILocalityLiveData livedata)
        {
            livedata = null;
            bool result = false;

            if (PollerObjects.FindControlPoint(oid, out controlUnit))
            {
                result = PollerObjects.FindLocalityLiveData(controlUnit.LocalityOID, out livedata);
            }
            return result;
        }

        public bool GetControlUnitAndLiveDataFromLID(ushort LID, out LDControlPoint controlUnit, out ILocalityLiveData livedata)
        {
            livedata = null;
            bool result = false;

            if (PollerObjects.FindControlpointFromLID(LID, out controlUnit))
            {
                result = GetLocalityLiveData(controlUnit.LocalityOID, out livedata);
            }
            return result;

        }

        /// <summary>
        /// Loads locality live data and returns only its Locality. A locality is reachable here
        /// only through live data, so a locality without live data reports false.
        /// </summary>
        private bool GetLocality(long oid, out ILocality locality)
        {
            bool result = false;
            locality = null;

            ILocalityLiveData lld;
            if (m_PollerObjects.FindLocalityLiveData(oid, out lld))
            {
                locality = lld.Locality;
                result = true;
            }
            return result;
        }

        #endregion

        #region ILiveDataLoader Member

        /// <summary>
        /// Falls back to a plain live-data lookup when the combined lookup fails, so a true result
        /// guarantees livedata but not thread. In that case thread keeps whatever
        /// FindThreadForLocality assigned.
        /// </summary>
        public bool GetLiveDataAndThreadIfAvaileable(long oid,
                                                     out ILocalityLiveData livedata,
                                                     out PollerThreadBase thread)
        {
            bool result = GetLiveDataAndThread(oid, out livedata, out thread);

            if (!result)
            {
                result = GetLocalityLiveData(oid, out livedata);
            }
            return result;
        }

        /// <summary>
        /// Picks the store lookup from the object type encoded in the OID. Locality and
        /// LocalityConnection OIDs are served; any other type yields null and false.
        /// </summary>
        public bool GetLiveData(long oid, out ILiveData livedata)
        {
            bool result = false;

            switch (UniLockOID.GetTypeFromOID(oid))
            {
                case UniLockObjectType.Locality:
                    {
                        ILocalityLiveData localityLiveData;
                        result = m_PollerObjects.FindLocalityLiveData(oid, out localityLiveData);
                        livedata = localityLiveData;
                    }
                    break;

                case UniLockObjectType.LocalityConnection:
                    {
                        ILocalityConnectionLiveData localityLiveData;
                        result = m_PollerObjects.FindLocalityConnectionLiveData(oid, out localityLiveData);
                        livedata = localityLiveData;
                    }
                    break;

                default:
                    livedata = null;
                    break;

            }
            return result;
        }

        public bool GetLocalityLiveData(long OID, out ILocalityLiveData livedata)
        {
            return m_PollerObjects.FindLocalityLiveData(OID, out livedata);
        }

        public bool GetLocalityConnectionLiveData(long OID, out ILocalityConnectionLiveData livedata)
        {
            return m_PollerObjects.FindLocalityConnectionLiveData(OID, out livedata);
        }

        /// <summary>
        /// Uses the non-short-circuit &amp; so both lookups always run and both out parameters are
        /// assigned even when the first fails; the result is true only if both succeed.
        /// </summary>
        private bool GetLiveDataAndThread(long OID, out ILocalityLiveData livedata,
                                          out PollerThreadBase thread)
        {

            return m_PollerObjects.FindLocalityLiveData(OID, out livedata)
                   & m_PollerObjects.FindThreadForLocality(OID, out thread);
        }

        #endregion

        #region IPersonLoader Member

        public bool GetPerson(long OID, out LDPerson person)
        {
            return PollerObjects.FindPerson(OID, out person);
        }

        public bool GetPersonFromKeyCode(uint keyCode, out LDPerson person)
        {
            return PollerObjects.FindPersonFromKeyCode(keyCode, out person);
        }
        #endregion

        #region IPLObjectsLoader Member

        public bool GetPLControlUnit(long OID, out PLControlPoint controlPoint)
        {
            return PollerObjects.FindPLControlpoint(OID, out controlPoint);
        }

        public bool GetPLControlUnitFromLID(ushort LID, out PLControlPoint controlPoint)
        {
            return PollerObjects.FindPLControlpointFromLID(LID, out controlPoint);
        }

        /// <summary>
        /// Mirrors GetControlUnitAndLocalityFromLID for PL objects. controlPoint can be set while
        /// the result is false if the PL locality is missing.
        /// </summary>
        public bool GetPLControlUnitAndLocalityFromLID(ushort LID, out PLControlPoint controlPoint, out PLLocality locality)
        {
            bool result = false;
            locality = null;

            if (GetPLControlUnitFromLID(LID, out controlPoint))
            {
                result = GetPLLocality(controlPoint.LocalityOID, out locality);
            }
            return result;
        }

        public bool GetPLLocality(long oid, out PLLocality locality)
        {
            return PollerObjects.FindPLLocality(oid, out locality);
        }

        #endregion

        /// <summary>
        /// Walks locality live data, then Locality.ConnectionSetup.OID, then the connection live
        /// data's PollingAktiv flag. It answers false when either live-data object is missing
        /// rather than throwing.
        /// </summary>
        public bool GetLocalityConnectionPollingActive(long localityOID)
        {
            bool result = false;

            ILocalityLiveData locLiveData;
            if (GetLocalityLiveData(localityOID, out locLiveData))
            {
                result = GetThreadPollingActive(locLiveData.Locality.ConnectionSetup.OID);
            }
            return result;
        }

        public bool GetThreadPollingActive(long localityConnectionOID)
        {
            ILocalityConnectionLiveData connectionLiveData;
            bool result = false;

            if (GetLocalityConnectionLiveData(localityConnectionOID, out connectionLiveData))
            {
                result = connectionLiveData.PollingAktiv;
            }
            return result;
        }

        /// <summary>
        /// Unlike the try-pattern methods, a missing connection is an exception here. The message
        /// carries the OID in hex, formatted by ToHex.
        /// </summary>
        public ILocalityConnectionSetup GetLocalityConnectionSetup(long localityConnectionOID)
        {
            ILocalityConnectionLiveData connectionLiveData;
            if (!m_PollerObjects.FindLocalityConnectionLiveData(localityConnectionOID, out connectionLiveData))
            {
                throw new UnableToFindObjectException("Could not find Locality Connection LiveData with OID = " +
                                                      localityConnectionOID.ToHex());
            }

            return connectionLiveData.ConnectionSetup;
        }

        /// <summary>
        /// Looks the thread up by the connection OID, not by locality as FindThreadForLocality
        /// does, and throws when none is registered.
        /// </summary>
        public PollerThreadBase GetLocalityConnectionThread(long localityConnectionOID)
        {
            PollerThreadBase thread;
            if (!m_PollerObjects.FindThread(localityConnectionOID, out thread))
            {
                throw new UnableToFindObjectException("Could not find Thread with OID = " +
                                                      localityConnectionOID.ToHex());
            }

            return thread;
        }

        #region IDASGroupLoader Member

        /// <summary>
        /// Cache-on-miss lookup: when the store lacks the group, it is loaded from the data
        /// repository as a DASGroup DOM object and added to the store, so the next call is served
        /// from memory.
        /// </summary>
        public bool GetDASGroup(long OID, out dbDASGroup dasGroup)
        {
            dbBaseTypeDOM dom;
            if (!PollerObjects.FindDASGroup(OID, out dasGroup))
            {
                // Only a UniLockDBResult.OK load is used. Any other result leaves dasGroup as
                // FindDASGroup set it.
                if (ServerController.ServerComponents.DataRepository.LoadDomObject(out dom,
                                                                                   OID,
                                                                                   UniLockObjectType.DASGroup) ==
                    UniLockDBResult.OK)
                {
                    // A loaded object that is not a dbDASGroup becomes null through 'as', so it is
                    // neither cached nor reported as found.
                    dasGroup = dom as dbDASGroup;
                    if (dasGroup != null)
                    {
                        PollerObjects.Add(dasGroup);
                    }
                }
            }
            // Success is judged by the out value rather than by the find result, which covers both
            // the cached and the freshly loaded path.
            return dasGroup != null;
        }


        #endregion


        #region ITimeTableLoader Member

        /// <summary>
        /// Only the in-memory store is consulted; unlike GetDASGroup, there is no repository
        /// fallback for timetables.
        /// </summary>
        public bool GetTimeTable(long OID, out Timetable timeTable)
        {
            return PollerObjects.FindTimeTable(OID, out timeTable);
        }


        #endregion
    }

}
