/*
 * Turns poller updates for control points and area summaries into one DASValues snapshot for
 * display. Init searches the control point and alarm setups for the first one with the DAS output
 * active and the first with the feedback input active (unless the alarm setup turns feedback off),
 * then picks a master control point: the DAS output one, or otherwise the first listed.
 * OnDataSourceUpdated refreshes the output, input and state fields whose OID matches the update,
 * and OnAreaUpdate refreshes the person count. Both raise DASValuesUpdated with the same shared
 * DASValues instance that GetDASValues returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.AreaMonitoring;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using static Syvoto.UniLock.Common.Types.PollerClientCommunication.DASMessage;
using Syvoto.UniLock.Common.Types.Web;

namespace Syvoto.UniLock.Common.CommonClassLib.DAS
{
    /// <summary>
    /// Separates DAS datasource communication from the UI
    /// </summary>
    public class DASStateConverter
    {
        /// <summary>
        /// A single instance is created once and changed in place; event subscribers and
        /// GetDASValues callers all hold this same object.
        /// </summary>
        private readonly DASValues m_Values;

        /// <summary>
        /// An OID of 0 in these port IDs means no port was found; the status getters check for it
        /// before reading ports.
        /// </summary>
        private PortID m_DasOutputPortNo;
        private PortID m_AlarmInputPortNo;
        private long   m_MasterControlpointOID;

        public long DasOutputControlpointOID
        {
            get { return m_DasOutputPortNo.OID; }
        }


        public long AlarmInputControlpointOID
        {
            get { return m_AlarmInputPortNo.OID; }
        }


        public long MasterControlpointOid 
        {
            get
            {
                return m_MasterControlpointOID;
            }
        }


        /// <summary>
        /// PortNo is 1-based, as the getters subtract 1 before indexing; default(PortID), with both
        /// fields 0, is returned when no setup matches.
        /// </summary>
        public struct PortID
        {
            public long OID;
            public byte PortNo;
        }


        public DASStateConverter(dbAlarmSetup alarmSetup, IEnumerable<ControlPointAndAlarmSetup> controlpointAndAlarmSetups)
        {
            // Output and input show inactive until the first matching control point update
            // arrives.
            m_Values            = new DASValues();
            m_Values.AlarmInput = GetValueTextPair(IOPortStatus.inactive);
            m_Values.DASOutput  = GetValueTextPair(IOPortStatus.inactive);

            // Init may be called again to pick new ports; it changes no port or state values and
            // raises no DASValuesUpdated.
            Init(alarmSetup, controlpointAndAlarmSetups);
        }


        public void Init(dbAlarmSetup alarmSetup, IEnumerable<ControlPointAndAlarmSetup> controlpointAndAlarmSetups)
        {
            m_DasOutputPortNo = GetDasOutputPortNo(controlpointAndAlarmSetups);
            m_AlarmInputPortNo = GetAlarmInputPortNo(alarmSetup, controlpointAndAlarmSetups);

            m_MasterControlpointOID = GetMasterControlpoint(m_DasOutputPortNo, controlpointAndAlarmSetups);

            // With a null alarm setup DelayedCouplingAllowed keeps its current value, which is
            // false on the first Init.
            if (alarmSetup != null)
            {
                m_Values.DelayedCouplingAllowed = alarmSetup.TidsforskudtTilkoblingTilladt;
            }
        }

        
        /// <summary>
        /// If no DAS output control point is set, the master control point is the first control point
        /// </summary>
        private long GetMasterControlpoint(PortID dasOutputPortNo, IEnumerable<ControlPointAndAlarmSetup> controlpointAndAlarmSetups)
        {
            long masterControlpoint; 
            // Output port found on control point 42 gives master 42; no output port gives the
            // first setup's control point OID; no setups at all gives 0.
            if (dasOutputPortNo.OID != 0)
            {
                masterControlpoint = dasOutputPortNo.OID;
            }
            else
            {
                masterControlpoint = GetFirstControlpointOID(controlpointAndAlarmSetups);
            }
            return masterControlpoint; 
        }


        private long GetFirstControlpointOID(IEnumerable<ControlPointAndAlarmSetup> controlpointAndAlarmSetups)
        {
            if (controlpointAndAlarmSetups == null)
            {
                return 0;
            }

            // FirstOrDefault yields 0 for an empty sequence, the same as the null case.
            return controlpointAndAlarmSetups.Select(cas => cas.ControlPoint.OID).FirstOrDefault();
        }


        public event Action<DASValues> DASValuesUpdated;


        public DASValues GetDASValues()
        {
            return m_Values;
        }


        public void OnDataSourceUpdated(long oid, IPLPollerItem plPollerItem)
        {
            // Only control point items carry ports and DAS status; any other poller item returns
            // here without raising DASValuesUpdated.
            IPLControlpoint controlpoint = plPollerItem as IPLControlpoint;
            if (controlpoint == null)
            {
                return;
            }

            // The three checks are independent because one control point can be alarm input, DAS
            // output and master at once; every matching field is updated before the single event
            // below.
            if (oid == m_AlarmInputPortNo.OID)
            {
                m_Values.AlarmInput = GetAlarmInputStatus(controlpoint);
            }

            if (oid == m_DasOutputPortNo.OID)
            {
                m_Values.DASOutput = GetOutputStatus(controlpoint); 
            }

            if (oid == m_MasterControlpointOID)
            {
                m_Values.State         = (DASStatusCodes) controlpoint.DASStatus.DASStatus;
                m_Values.StateArgument = controlpoint.DASStatus.Argument;
            }

            // Raised for every control point update, even when its OID matched none of the three.
            DASValuesUpdated?.Invoke(m_Values);
        }


        public void OnAreaUpdate(LDAreaSummary areaSummary)
        {
            if (areaSummary != null)
            {
                m_Values.PersonCount = new ValueTextPair(areaSummary.TotalPersonsInArea, new DASAreaTextGenerator().GetAreaText(areaSummary.TotalPersonsInArea));
            }
            else
            {
                // A null summary resets the count to -1, the same value DASValues starts with.
                m_Values.PersonCount = new ValueTextPair(-1, new DASAreaTextGenerator().GetAreaText(-1));
            }

            DASValuesUpdated?.Invoke(m_Values);
        }


        private ValueTextPair GetOutputStatus(IPLControlpoint controlpoint)
        {
            if (controlpoint == null)
            {
                return GetValueTextPair(IOPortStatus.inactive);
            }

            if (m_DasOutputPortNo.OID == 0)
            {
                return GetValueTextPair(IOPortStatus.inactive);
            }

            try
            {
                // PortNo 1 reads index 0; a port number of 0 or beyond the list throws, and the
                // catch below reports inactive instead.
                IOPort port = controlpoint.OutputPorts[m_DasOutputPortNo.PortNo - 1];
                return GetValueTextPair(port.Status);
            }
            catch (Exception)
            {
                return GetValueTextPair(IOPortStatus.inactive);
            }
        }


        private ValueTextPair GetAlarmInputStatus(IPLControlpoint controlpoint)
        {
            if (controlpoint == null)
            {
                return GetValueTextPair(IOPortStatus.inactive);
            }

            if (m_AlarmInputPortNo.OID == 0)
            {
                return GetValueTextPair(IOPortStatus.inactive);
            }

            try
            {
                IOPort port = controlpoint.InputPorts[m_AlarmInputPortNo.PortNo - 1];
                return GetValueTextPair(port.Status);
            }
            catch (Exception)
            {
                return GetValueTextPair(IOPortStatus.inactive);
            }
        }


        private ValueTextPair GetValueTextPair(IOPortStatus status)
        {
            // Value is the enum's numeric value and Text its member name.
            return new ValueTextPair((int)status, status.ToString());
        }



        /// <summary>
        /// GetDasOutputPortNo
        /// </summary>
        private PortID GetDasOutputPortNo(IEnumerable<ControlPointAndAlarmSetup> controlpointAndAlarmSetups)
        {
            PortID portID = new PortID();
            if (controlpointAndAlarmSetups == null)
            {
                return portID; 
            }

            // Only the first setup with the output flag set is used; any later ones are ignored.
            foreach (ControlPointAndAlarmSetup controlpointAndAlarmSetup in controlpointAndAlarmSetups)
            {
                if (controlpointAndAlarmSetup.AlarmSetup.AlarmUdgangAktiv == true)
                {
                    portID.PortNo = controlpointAndAlarmSetup.AlarmSetup.AlarmUdgang;
                    portID.OID    = controlpointAndAlarmSetup.ControlPoint.OID;
                    break; 
                }
            }

            return portID; 
        }


        /// <summary>
        /// GetAlarmInputPortNo
        /// </summary>
        private PortID GetAlarmInputPortNo(dbAlarmSetup alarmSetup, IEnumerable<ControlPointAndAlarmSetup> controlpointAndAlarmSetups)
        {
            PortID portID = new PortID();

            // Feedback switched off on the alarm setup means no input port whatever the control
            // point setups say; a null alarm setup does not stop the search.
            if (alarmSetup != null)
            {
                if (alarmSetup.TilbagemeldingAktiv == false)
                {
                    return portID;
                }
            }

            if (controlpointAndAlarmSetups == null)
            {
                return portID;
            }

            foreach (ControlPointAndAlarmSetup controlpointAndAlarmSetup in controlpointAndAlarmSetups)
            {
                if (controlpointAndAlarmSetup.AlarmSetup.TilbagemeldingIndgangAktiv == true)
                {
                    portID.OID    = controlpointAndAlarmSetup.ControlPoint.OID;
                    portID.PortNo = controlpointAndAlarmSetup.AlarmSetup.TilbagemeldingIndgang;
                    break; 
                }
            }

            return portID;
        }
    }
}
