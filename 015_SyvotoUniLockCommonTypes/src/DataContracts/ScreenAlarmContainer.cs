/*
 * Holds a size-limited set of screen-alarm definitions in an ObjectsContainer and checks whether a
 * polling log number matches any of them. The constructors call Init to create the container
 * before setting MaxNumberOfAlarms. That property reads and writes the container's limit directly,
 * so the container must exist before it is touched. Reading ScreenAlarms gives a copy of the
 * contents. Assigning it appends each item through AddScreenAlarm instead of replacing what is
 * there.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.WCF;
using Syvoto.UniLock.Common.Types.DataContracts.Containers;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts
{
    // This class is used for displaying Screen Alarms on the screen. This is done by checking all the PollLogs against the all the ControlPointScreenAlarm objects
    [DataContract(Namespace = NamespaceConstants.GLOBAL_DATACONTRACT_NAMESPACE_ATTR)]
    public class ScreenAlarmContainer : SerializableObject
    {
        public ScreenAlarmContainer()
        {
            // Init must run before the limit is set, because MaxNumberOfAlarms forwards to
            // m_AlarmsContainer.
            Init();
            MaxNumberOfAlarms = 16;
        }

        public ScreenAlarmContainer(int maxNumberOfAlarms)
            : this()
        {
            // Chains to the default constructor, so the limit is first set to 16 and then
            // overwritten.
            MaxNumberOfAlarms = maxNumberOfAlarms;
        }

        private ObjectsContainer<dbControlPointScreenAlarm> m_AlarmsContainer;

        [DataMember]
        public List<dbControlPointScreenAlarm> ScreenAlarms
        {
            get
            {
                // Creates the container on demand when the field is null, so reading the list does
                // not throw.
                if (m_AlarmsContainer == null)
                {
                    m_AlarmsContainer = new ObjectsContainer<dbControlPointScreenAlarm>();
                }
                // ToList returns a copy, so adding to the returned list leaves the container
                // unchanged.
                return m_AlarmsContainer.Objects.ToList();
            }
            set
            {
                // Items are appended through the container's own add rules, and each AddResult is
                // ignored. A null value throws.
                foreach (dbControlPointScreenAlarm a in value)
                {
                    AddScreenAlarm(a);
                }
            }
        }

        [DataMember]
        public int MaxNumberOfAlarms
        {
            get { return m_AlarmsContainer.MaxNumberOfObjects; }
            set { m_AlarmsContainer.MaxNumberOfObjects = value; }
        }

        public AddResult AddScreenAlarm(dbControlPointScreenAlarm screenAlarm)
        {
            return m_AlarmsContainer.Add(screenAlarm);
        }

        public bool IsAlarmLog(PollingLogNumber logNumber)
        {
            bool isAlarm = false;

            // Stops at the first matching alarm. Returns false when there are no alarms.
            foreach (dbControlPointScreenAlarm screenAlarm in ScreenAlarms)
            {
                isAlarm = screenAlarm.IsAlarmLog(logNumber);
                if (isAlarm)
                {
                    break;
                }
            }

            return isAlarm;
        }

        protected override void Init()
        {
            m_AlarmsContainer = new ObjectsContainer<dbControlPointScreenAlarm>();
        }
    }
}
