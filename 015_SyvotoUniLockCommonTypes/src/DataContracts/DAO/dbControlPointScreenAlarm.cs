/*
 * Represents a control point's screen alarm setting and decides whether a polled log entry should
 * raise it. Each property setter stores the value in its field and also records it in
 * m_ColumnNameObjects under its column key, so the constructors, which go through the properties,
 * fill both. The constructors chain down to the parameterless one, which fixes ObjectType and
 * TypeName. IsAlarmLog maps the configured trigger to the log numbers it reacts to, and Clone
 * rebuilds the object from its three values.
 */
namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    using System.Runtime.Serialization;

    using Syvoto.UniLock.Common.Types.DataContracts.Enums;

    [DataContract(Namespace = DataContractNamespace.Namespace)]
    public class dbControlPointScreenAlarm : dbBaseType, System.ICloneable
    {
        private long m_ControlPointOid;
        private ScreenAlarmTrigger m_TriggerNumber;
        private bool m_Enabled;

        /// <summary>
        /// constructor.
        /// </summary>
        public dbControlPointScreenAlarm()
        {
            this.ObjectType = UniLockObjectType.ControlPointScreenAlarm;
            TypeName = "Skærmalarm";
        }

        /// <summary>
        /// constructor.
        /// </summary>
        /// <param name="triggerNumber">The trigger number.</param>
        /// <param name="enabled">The enabled.</param>
        public dbControlPointScreenAlarm(ScreenAlarmTrigger triggerNumber, bool enabled)
            : this()
        {
            this.TriggerNumber = triggerNumber;
            this.Enabled = enabled;
        }

        /// <summary>
        /// Chains through the two-argument constructor and then the parameterless one, so
        /// ObjectType and TypeName are set before the three values.
        /// </summary>
        public dbControlPointScreenAlarm(long controlPointOid, ScreenAlarmTrigger triggerNumber, bool enabled)
            : this(triggerNumber, enabled)
        {
            ControlPointOid = controlPointOid;
        }

        /// <summary>
        /// Gets or sets the control point OID.
        /// </summary>
        /// <value>
        /// The control point OID.
        /// </value>
        [DataMember]
        public long ControlPointOid
        {
            get => this.m_ControlPointOid;

            // The assignment runs right to left: the field takes the value first, and the same
            // value is then stored under the column key.
            set => this.m_ColumnNameObjects["ControlPointOid"] = this.m_ControlPointOid = value;
        }

        /// <summary>
        /// Gets or sets the trigger number.
        /// </summary>
        /// <value>
        /// The trigger number.
        /// </value>
        [DataMember]
        public ScreenAlarmTrigger TriggerNumber
        {
            get => this.m_TriggerNumber;

            set => this.m_ColumnNameObjects["TriggerNumber"] = this.m_TriggerNumber = value;
        }

        /// <summary>
        /// Gets or sets the Enabled.
        /// </summary>
        /// <value>
        /// The enabled.
        /// </value>
        [DataMember]
        public bool Enabled
        {
            get => this.m_Enabled;

            set => this.m_ColumnNameObjects["Enabled"] = this.m_Enabled = value;
        }

        /// <summary>
        /// Gets a value indicating whether this is an alarm log.
        /// </summary>
        /// <param name="logNumber">The log number.</param>
        /// <returns></returns>
        public bool IsAlarmLog(PollingLogNumber logNumber)
        {
            // A disabled alarm never fires, whatever the trigger or log number.
            if (!this.Enabled)
            {
                return false;
            }

            // Stays false for a trigger without a case here, and for a log number that does not
            // belong to the configured trigger.
            var alarm = false;
            switch (this.TriggerNumber)
            {
                // Example: with WrongPinCode, WrongPINOutreader gives true, but WrongPINFiveTimes
                // gives false, because that number only belongs to WrongPinCodeMultiple.
                case ScreenAlarmTrigger.WrongPinCode:
                    if (logNumber == PollingLogNumber.WrongPIN || logNumber == PollingLogNumber.WrongPINOutreader)
                    {
                        alarm = true;
                    }

                    break;
                case ScreenAlarmTrigger.WrongPinCodeMultiple:
                    if (logNumber == PollingLogNumber.WrongPINFiveTimes || logNumber == PollingLogNumber.WrongPINFiveTimesOutreader)
                    {
                        alarm = true;
                    }
                    break;
                // Any of the listed rejection codes raises the alarm, including the Outreader
                // variants and both the locked and unlocked door cases.
                case ScreenAlarmTrigger.KeyRejected:
                    if (logNumber == PollingLogNumber.KeyRejectedDoorWasUnlockedOutreader ||
                        logNumber == PollingLogNumber.KeyRejectedNoAccessDoorWasLocked ||
                        logNumber == PollingLogNumber.KeyRejectedNoPINDoorWasLocked ||
                        logNumber == PollingLogNumber.KeyRejectedNoPINDoorWasUnlocked ||
                        logNumber == PollingLogNumber.KeyRejectedPINNotEnteredDoorWasLocked ||
                        logNumber == PollingLogNumber.KeyRejectedPINNotEnteredDoorWasUnlocked ||
                        logNumber == PollingLogNumber.KeyRejectedSecuritylevelDoorWasLocked ||
                        logNumber == PollingLogNumber.KeyRejectedTimetableDoorWasLocked ||
                        logNumber == PollingLogNumber.KeyRejectedTimetableDoorWasUnlocked ||
                        logNumber == PollingLogNumber.KeyRejectedNoAccessDoorWasLockedOutreader ||
                        logNumber == PollingLogNumber.KeyRejectedNoAccessDoorWasUnlocked ||
                        logNumber == PollingLogNumber.KeyRejectedNoAccessDoorWasUnlockedOutreader ||
                        logNumber == PollingLogNumber.KeyRejectedSecuritylevelDoorWasUnlocked)
                    {
                        alarm = true;
                    }
                    break;
                case ScreenAlarmTrigger.DoorNotclosed:
                    if (logNumber == PollingLogNumber.DoorNotClosed)
                    {
                        alarm = true;
                    }
                    break;

                case ScreenAlarmTrigger.DoorForcedOpen:
                    if (logNumber == PollingLogNumber.DoorForcedOpen)
                    {
                        alarm = true;
                    }
                    break;

                // Only the switch to battery operation counts for ChangeAcDc; no other log number
                // matches it here.
                case ScreenAlarmTrigger.ChangeAcDc:
                    if (logNumber == PollingLogNumber.ChangedToBatteryOperation)
                    {
                        alarm = true;
                    }
                    break;
            }

            return alarm;
        }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        public object Clone()
        {
            // Only ControlPointOid, TriggerNumber and Enabled are passed on; ObjectType and
            // TypeName come from the constructor chain, so the copy's column entries hold these
            // same three values.
            return new dbControlPointScreenAlarm(this.ControlPointOid, this.TriggerNumber, this.Enabled);
        }
    }
}
