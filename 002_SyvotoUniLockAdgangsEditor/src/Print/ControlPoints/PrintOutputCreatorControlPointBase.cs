/*
 * Holds the shared state for control point print outputs. The constructor fixes the control point
 * dictionary, the print-all flag and the selected OID. Init resets page numbering, fetches the
 * timetable and security timetable name dictionaries from the service client, and resets the row
 * cursor and the current-point buffers. Subclasses then call LoadControlPoint for each OID to fill
 * the current-point fields, and turn timetable OIDs into printable names through the two lookup
 * helpers. Those helpers read dictionaries filled only in Init, so Init must run first.
 */
using System.Collections.Generic;
using Syvoto.UniLock.AdgangsEditor.Print.Common;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.CommonClassLib.Utils;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.AdgangsEditor.Print.ControlPoints
{
    public abstract class PrintOutputCreatorControlPointBase : PrintOutputCreatorBase
    {
        protected readonly dbOIDDictionary m_ControlPoints;
        protected readonly bool m_PrintAll;
        protected readonly long m_SelectedControlPointOid;

        protected dbOIDDictionary m_Timetables;
        protected dbOIDDictionary m_SecurityTimetables;
        /// <summary>
        /// Position in m_ControlPoints.Elements, advanced by subclasses. Init sets it back to 0 so
        /// a repeated print starts again from the first point.
        /// </summary>
        protected int m_ControlPointIndex;
        protected dbKPunkt m_ControlPoint;
        protected dbLogOpsaetning m_LogSetup;
        protected Dictionary<ushort, long> m_LogSetupTimetables;
        protected dbAlarmSetup m_AlarmSetup;

        protected PrintOutputCreatorControlPointBase(IPrintWriterFormatted printWriter, IPrintCalculator printCalculator, dbOIDDictionary controlPoints, bool printAll, long selectedControlPointOid) : base(printWriter, printCalculator)
        {
            m_ControlPoints = controlPoints;
            m_PrintAll = printAll;
            m_SelectedControlPointOid = selectedControlPointOid;
        }

        public override void Init()
        {
            m_PrintWriter.ResetPageNumber();
            ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_Timetables, UniLockObjectType.Tidstabel);
            ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_SecurityTimetables, UniLockObjectType.SikkerhedsNiveauTidstabel);
            m_ControlPointIndex = 0;
            m_ControlPoint = new dbKPunkt();
            m_LogSetup = new dbLogOpsaetning();
            m_LogSetupTimetables = new Dictionary<ushort, long>();
            m_AlarmSetup = new dbAlarmSetup();
        }

        /// <summary>
        /// Overwrites the current point, log setup, log setup timetables and alarm setup fields
        /// through out parameters and discards two further outputs. Returns the call's IsOk so a
        /// caller can skip a point that did not load.
        /// </summary>
        protected bool LoadControlPoint(long controlPointOid)
        {
            return ULServiceClient.UniqueInstance.Data.LoadForEdit_KPunkter(controlPointOid, out m_ControlPoint, out m_LogSetup, out m_LogSetupTimetables, out var _, out m_AlarmSetup, out var _).IsOk;
        }

        /// <summary>
        /// OIDs 0, 1 and 4 all print the default always text without a lookup. Any other OID is
        /// looked up in the dictionary loaded by Init, and an unknown one prints the not-found
        /// text.
        /// </summary>
        protected string GetTimetableName(long timetableOid)
        {
            if (timetableOid == 0L || timetableOid == 1L || timetableOid == 4L)
                return UnilockResources.DEFAULT_TEXT_ALWAYS;

            if (m_Timetables.Elements.TryGetValue(timetableOid, out var timetable))
                return timetable;

            return UnilockResources.DEFAULT_TEXT_NOT_FOUND;
        }

        protected string GetSecurityTimetableName(long securityTimetableOid)
        {
            // Zero gets this fixed label rather than a dictionary lookup.
            if (securityTimetableOid == 0)
                return "0 (Default sikkerhedsniveau)";

            // Like GetTimetableName, an unknown non-zero OID prints the not-found text.
            if (m_SecurityTimetables.Elements.TryGetValue(securityTimetableOid, out var securityTimetable))
                return securityTimetable;

            return UnilockResources.DEFAULT_TEXT_NOT_FOUND;
        }
    }
}
