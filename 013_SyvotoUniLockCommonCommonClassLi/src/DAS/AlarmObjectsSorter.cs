/*
 * Picks out the control points that belong to an alarm group, or a single local control point,
 * from a list supplied once at construction, and chooses which of them acts as master.
 * GetDataForDasGroup filters the list by group OID, sorts it by object name and passes it to
 * GetMaster. GetMaster takes the first entry whose alarm output is active, or else the first
 * entry. GetDataForLocalDAS skips grouping and treats the matching point as a one-member group and
 * as its own master.
 */
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.CommonClassLib.DAS
{
    public class AlarmObjectsSorter
    {
        /// <summary>
        /// Shared by both lookups and never changed here; every entry needs a non-null
        /// ControlPoint, because both lookups read it without a null check.
        /// </summary>
        private readonly List<ControlPointAndAlarmSetup> m_AllControlPointsWithDAS;

        public AlarmObjectsSorter(List<ControlPointAndAlarmSetup> allControlPointsWithDAS)
        {
            m_AllControlPointsWithDAS = allControlPointsWithDAS;
        }

        /// <summary>
        /// Returns false and leaves the three single outs null when no entry has this group OID;
        /// controlPointsInGroup is then an empty list, not null.
        /// </summary>
        public bool GetDataForDasGroup(long dasGroupOID, 
                                       out dbDASGroup dasGroup,
                                       out dbKPunkt masterControlPoint,
                                       out dbAlarmSetup masterAlarmSetup,
                                       out List<ControlPointAndAlarmSetup> controlPointsInGroup)
        {
            var dasGroupSelected = false;
            dasGroup = null;
            masterControlPoint = null;
            masterAlarmSetup = null;

            
            // Sorting by object name decides the fallback master, because GetMaster falls back to
            // the first entry of this ordered list.
            controlPointsInGroup = m_AllControlPointsWithDAS.Where(cp => 
                                                                cp.DASGroup != null &&
                                                                cp.DASGroup.OID == dasGroupOID).
                                                                OrderBy(cp => cp.ControlPoint.ObjectName).
                                                                ToList();

            if (controlPointsInGroup.Count > 0)
            {
                // All entries share the same group OID, so the first one's DASGroup stands for the
                // group.
                dasGroup = controlPointsInGroup.Select(cp => cp.DASGroup).FirstOrDefault();

                if (dasGroup != null)
                {
                    GetMaster(controlPointsInGroup, out masterControlPoint, out masterAlarmSetup);
                    dasGroupSelected = true;
                }

            }
            return dasGroupSelected;
        }

        /// <summary>
        /// On a miss every out is null, and the list is null too, unlike the empty list
        /// GetDataForDasGroup returns.
        /// </summary>
        public bool GetDataForLocalDAS(long oid, out dbKPunkt masterControlPoint,
            out dbAlarmSetup masterAlarmSetup, out List<ControlPointAndAlarmSetup> controlPointsInGroup)
        {
            // When several entries share the OID, only the first one found is used.
            var controlPointSelected = m_AllControlPointsWithDAS.Where(setup => setup.ControlPoint.OID == oid).FirstOrDefault();
            
            if(controlPointSelected != null)
            {
                masterControlPoint = controlPointSelected.ControlPoint;
                masterAlarmSetup = controlPointSelected.AlarmSetup;
                controlPointsInGroup = new List<ControlPointAndAlarmSetup>
                {
                    controlPointSelected
                };
            }
            else
            {
                masterControlPoint = null;
                masterAlarmSetup = null;
                controlPointsInGroup = null;
            }

            return controlPointSelected != null;
        }

        /// <summary>
        /// Every entry needs a non-null AlarmSetup, since it is read for the active-output test.
        /// Example: sorted points A (output off) and B (output on) give master B; if both are off,
        /// master is A.
        /// </summary>
        private bool GetMaster(IEnumerable<ControlPointAndAlarmSetup> controlPointsInGroup, 
                               out dbKPunkt masterControlPoint,
                               out dbAlarmSetup masterAlarmSetup)
        {
            masterControlPoint = null;
            masterAlarmSetup = null;

            var master = controlPointsInGroup.Where(cp => cp.AlarmSetup.AlarmUdgangAktiv).FirstOrDefault();

            if(master == null)
            {
                // Reached only when no entry has an active alarm output; with an empty sequence
                // the master stays null.
                master = controlPointsInGroup.Select(cp => cp).FirstOrDefault();
            }

            if(master != null)
            {
                masterControlPoint = master.ControlPoint;
                masterAlarmSetup = master.AlarmSetup;
            }
            return master != null;;
        }


    }
}
