/*
 * Builds the serializable snapshot of one local DAS group for the web server: status text, armed
 * states, person count, which arm and disarm actions are possible, and the doors in the group. The
 * constructor finds the master control point among the poller's live objects through the factory's
 * objects finder. It feeds that point and the area summary into a DASStateConverter, then hands
 * the resulting DASValues to a DASStateController, whose properties are copied onto this object.
 * Each control point of the group that the poller knows is then added as a DoorInfo.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.Objects
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;

    using _2_BusinessLayer.Factory;
    using _2_BusinessLayer.Poller.Objects;

    using Common.CommonClassLib.DAS;
    using Common.Types.DataContracts.DAO;
    using Common.Types.DataContracts.Enums;
    using Common.Types.LiveDataTypes.AreaMonitoring;
    using Common.Types.LiveDataTypes.ControlPoint;
    using Common.Types.PollerClientCommunication;
    using Common.Types.Web;

    /// <summary>
    /// Serialized as LocalDas with an empty namespace, so the element name clients see differs from
    /// the class name.
    /// </summary>
    [DataContract(Name = @"LocalDas", Namespace = "")]
    public class DASBase
    {
        /// <summary>
        /// Kept so that PollerObjectsFinder can obtain the finder on demand. It is the only state
        /// the constructor's lookups depend on.
        /// </summary>
        private readonly IPollerFactory m_PollerFactory;

        /// <summary>
        /// masterAlarmSetup and controlPointsInGroup go to the converter. dasGroup only supplies
        /// the display name and may be null. pollingActiveOfAllTimePolledLocalitys is passed
        /// through to each DoorInfo's locality.
        /// </summary>
        public DASBase(
            IPollerFactory pollerFactory,
             dbDASGroup dasGroup,
            dbKPunkt masterControlPoint,
            dbAlarmSetup masterAlarmSetup,
            List<ControlPointAndAlarmSetup> controlPointsInGroup,
            LDAreaSummary areaSummary,
            bool pollingActiveOfAllTimePolledLocalitys)
        {
            // Assigned before anything else because PollerObjectsFinder reads it, and the lookups
            // below would otherwise dereference a null factory.
            m_PollerFactory = pollerFactory;

            // Without a master control point the object stays empty: every property, including
            // DoorInfos, is left null.
            if (ReferenceEquals(masterControlPoint, null))
            {
                return;
            }

            PLControlPoint masterPlControlPoint;

            // Looks up the master's id number among the poller's live control units. A miss takes
            // the else branch, which fills in unknown defaults.
            if (this.PollerObjectsFinder.GetPLControlUnitFromLID((ushort)masterControlPoint.IDNummer, out masterPlControlPoint))
            {
                // The converter is seeded with the master's current poller data first and the area
                // summary second, and only then queried, so the values reflect both inputs.
                DASStateConverter converter = new DASStateConverter(masterAlarmSetup, controlPointsInGroup);
                converter.OnDataSourceUpdated(masterPlControlPoint.OID, masterPlControlPoint);
                converter.OnAreaUpdate(areaSummary);

                // SetState derives the DAS text, the armed pairs, the person count and the three
                // possible-action flags that are copied below.
                DASStateController controller = new DASStateController(new DASTextGenerator());
                DASValues dasValues = converter.GetDASValues();
                controller.SetState(dasValues);

                // The group's name is preferred. A master without a group falls back to its own
                // object name.
                if (dasGroup != null)
                {
                    this.Name = WebUtils.SetValidString(dasGroup.ObjectName);
                }
                else
                {
                    this.Name = WebUtils.SetValidString(masterControlPoint.ObjectName);
                }

                this.LID = WebUtils.SetValidString(masterPlControlPoint.IdNumberHexString);
                // Pairs the numeric DAS state from the converter with the text produced by the
                // controller.
                this.Status = new ValueTextPair((int)dasValues.State, controller.DASText);
                this.DASArmed = controller.DASArmed;
                this.AlarmArmed = controller.AlarmArmed;
                this.Persons = controller.PersonCount;
                this.DisarmPossible = controller.DisarmPossible;
                this.ArmPossible = controller.ArmPossible;
                this.ArmTimedPossible = controller.ArmTimedPossible;
            }
            else
            {
                // The master is configured but unknown to the poller, so the result has a blank
                // identity and Unknown armed states with value 0. The person count is -1 with the
                // area text generated for -1, and no action is possible.
                this.Name = string.Empty;
                this.LID = string.Empty;
                this.Status = new ValueTextPair();
                this.DASArmed = new ValueTextPair(0, IOPortStatus.Unknown.ToString());
                this.AlarmArmed = new ValueTextPair(0, IOPortStatus.Unknown.ToString());
                this.Persons = new ValueTextPair(-1, new DASAreaTextGenerator().GetAreaText(-1));
                this.DisarmPossible = false;
                this.ArmPossible = false;
                this.ArmTimedPossible = false;
            }

            // The door list is created in both branches, so it is non-null whenever a master
            // exists.
            this.DoorInfos = new DoorInfos();

            // controlPointsInGroup must not be null here. When the master is found, the same list
            // is also handed to the converter above.
            foreach (var singleControlPointAndAlarmSetup in controlPointsInGroup)
            {
                PLControlPoint cp;
                PLLocality locality;

                // Control points the poller does not know are skipped, so DoorInfos can hold fewer
                // entries than the group. For example, three configured points with one unknown
                // yield two entries.
                if (!this.PollerObjectsFinder.GetPLControlUnitAndLocalityFromLID(
                    (ushort)singleControlPointAndAlarmSetup.ControlPoint.IDNummer,
                    out cp,
                    out locality))
                {
                    continue;
                }

                this.DoorInfos.Add(new DoorInfo(cp, locality, pollingActiveOfAllTimePolledLocalitys));
            }
        }

        private int GetIOStatusValue(IOPortStatus status)
        {
            switch (status)
            {
                case IOPortStatus.Off: return 0;
                case IOPortStatus.On: return 1;
                default: return -1;
            }
        }

        /// <summary>
        /// Leaves every member null, including the factory.
        /// </summary>
        public DASBase()
        {
        }

        private static IGrouping<long, LDControlPoint> GetGroupedList(LDControlPoint dasGroup)
        {
            return (from cp in new List<LDControlPoint>() { dasGroup }
                where cp.DasKind == DASType.DASLocal
                group cp by cp.DASGruppeOID into g select g).FirstOrDefault();
        }

        [DataMember(Name = @"Name", Order = 1)]
        public string Name { get; set; }

        [DataMember(Name = @"ID", Order = 2)]
        public string LID { get; set; }

        [DataMember(Name = @"Status", Order = 3)]
        public ValueTextPair Status { get; set; }

        [DataMember(Name = @"Persons", Order = 4)]
        public ValueTextPair Persons { get; set; }

        [DataMember(Name = @"DASArmed", Order = 5)]
        public ValueTextPair DASArmed { get; set; }

        [DataMember(Name = @"AlarmArmed", Order = 6)]
        public ValueTextPair AlarmArmed { get; set; }

        /// <summary>
        /// The private setters mean only the constructor assigns the three action flags. Each flag
        /// is false when the master is not found in the poller.
        /// </summary>
        [DataMember(Name = @"DisarmPossible", Order = 7)]
        public bool DisarmPossible { get; private set; }

        [DataMember(Name = @"ArmPossible", Order = 8)]
        public bool ArmPossible { get; private set; }

        [DataMember(Name = @"ArmTimedPossible", Order = 9)]
        public bool ArmTimedPossible { get; private set; }

        [DataMember(Name = @"DoorInfos", Order = 10)]
        public DoorInfos DoorInfos { get; set; }

        /// <summary>
        /// Asks the factory for the finder on every access instead of caching it.
        /// </summary>
        private IPollerObjectsFinder PollerObjectsFinder => this.m_PollerFactory.GetPollerObjectsFinder();

        private LDControlPoint getMasterDoor(IGrouping<uint, LDControlPoint> dasGroup)
        {
            LDControlPoint masterDoor = dasGroup.Where(cp => cp.AlarmOutputActive && cp.AlarmOutput != 0).FirstOrDefault();

            if (masterDoor == null)
            {
                masterDoor = dasGroup.Select(cp => cp).FirstOrDefault();
            }

            return masterDoor;
        }

        private string GetDASDescription(DASType dasKind)
        {
            string result;

            switch (dasKind)
            {
                case DASType.DASLocal:
                    result = "LokalDAS";
                    break;
                case DASType.DASGroup:
                    result = "DASGruppe";
                    break;
                default:
                    result = @"NoDAS";
                    break;
            }

            return result;
        }

        private int GetDASStatus(PLControlPoint plcp)
        {
            int result = -1;

            switch (plcp.DASStatus.DASStatus)
            {
                case (int)DASMessage.DASStatusCodes.DASArmedStatus1:
                case (int)DASMessage.DASStatusCodes.DASArmedStatus2:
                case (int)DASMessage.DASStatusCodes.DASArmedStatus3:
                case (int)DASMessage.DASStatusCodes.DASArmedStatus4:
                case (int)DASMessage.DASStatusCodes.DASArmedStatusStatusNotSpec:
                case (int)DASMessage.DASStatusCodes.DASArmedStatusUpdateNotPossible:
                    result = 1;
                    break;
                case (int)DASMessage.DASStatusCodes.NotArmed:
                    result = 0;
                    break;
            }

            return result;
        }

        private int GetAlarmStatus(PLControlPoint plcp)
        {
            return -1;
        }
    }
}
