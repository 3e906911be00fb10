/*
 * Bundles a control point with its alarm setup and, when there is one, its data alarm setup group
 * into one data contract so the three travel together in a single message. The parameterless
 * constructor leaves all three null. The three-argument constructor chains to it and then assigns
 * its arguments, so any reference passed as null stays null.
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.Helper;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace = Constants.ServiceContractNamespace)]
    public class ControlPointAndAlarmSetup
	{
        public ControlPointAndAlarmSetup()
        {
            Init();
        }

        /// <summary>
        /// Chains to this() so Init runs before the assignments; if the order were reversed, Init
        /// would wipe the arguments back to null.
        /// </summary>
        public ControlPointAndAlarmSetup(dbKPunkt KPunkt, dbAlarmSetup alarmSetup, dbDASGroup dasGroup)
            : this()
        {
            ControlPoint = KPunkt;
            AlarmSetup = alarmSetup;
            DASGroup = dasGroup;
        }


        dbKPunkt m_ControlPoint;

        /// <summary>
        /// The control point.
        /// </summary>
        [DataMember]
        public dbKPunkt ControlPoint
        {
            get { return m_ControlPoint; }
            set { m_ControlPoint = value; }
        }

        dbAlarmSetup m_AlarmSetup;

        /// <summary>
        /// The alarm setup.
        /// </summary>
        [DataMember]
        public dbAlarmSetup AlarmSetup
        {
            get { return m_AlarmSetup; }
            set { m_AlarmSetup = value; }
        }

        dbDASGroup m_DASGroup;

        /// <summary>
        /// The data alarm setup group if any, else null.
        /// </summary>
        [DataMember]
        public dbDASGroup DASGroup
        {
            get { return m_DASGroup; }
            set { m_DASGroup = value; }
        }

        void Init()
        {
            ControlPoint = null;
            AlarmSetup = null;

            DASGroup = null;
        }
	}
}
