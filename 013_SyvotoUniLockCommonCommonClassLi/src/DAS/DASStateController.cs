/*
 * Turns incoming alarm-group status values into the flags and texts a user interface shows,
 * serialized as a data contract for web clients. SetState is the single entry point: it stores the
 * state and its argument, sets or clears the arm and disarm flags from fixed status lists, and
 * builds DASText through the injected text generator. It then raises Updated. ClearState resets
 * outputs and flags, both at construction and whenever the group is not active.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using static Syvoto.UniLock.Common.Types.PollerClientCommunication.DASMessage;
using Syvoto.UniLock.Common.Types.Web;

namespace Syvoto.UniLock.Common.CommonClassLib.DAS
{
    [DataContract(Name= "DASStateController", Namespace = "")]
    public class DASStateController : IDasGuiState
    {
        private readonly IDASTextGenerator m_DASTextGenerator;
        private DASStatusCodes m_State;
        private uint m_Argument;

        public DASStateController(IDASTextGenerator dasTextGenerator)
        {
            m_DASTextGenerator = dasTextGenerator;
            // Placeholder with value -1 until the first SetState call supplies a real count.
            PersonCount = new ValueTextPair(-1,"Noget");
            ClearState();
        }

        [DataMember(Name = "DASArmed", Order = 1)]
        public ValueTextPair DASArmed { get; private set; }

        [DataMember(Name = "AlarmArmed", Order = 2)]
        public ValueTextPair AlarmArmed { get; private set; }

        [DataMember(Name = "DisarmPossible", Order = 3)]
        public bool DisarmPossible { get; private set; }

        [DataMember(Name = "ArmPossible", Order = 4)]
        public bool ArmPossible { get; private set; }

        [DataMember(Name = "ArmTimedPossible", Order = 5)]
        public bool ArmTimedPossible { get; private set; }

        [DataMember(Name = "DASText", Order = 6)]
        public string DASText { get; private set; }

        [DataMember(Name = "PersonCount", Order = 7)]
        public ValueTextPair PersonCount { get; private set; }

        public event Action<IDasGuiState> Updated;
        
        /// <summary>
        /// Any of these states makes SetState clear all outputs and flags.
        /// </summary>
        private readonly List<DASStatusCodes> m_DasNotActiveList = new List<DASStatusCodes>
        {
            DASStatusCodes.ClientNotConnected, 
            DASStatusCodes.OffLine, 
            DASStatusCodes.Blocked
        };

        /// <summary>
        /// Disarmed appears here and in m_DasArmPossible, so in that state both arming and
        /// disarming are offered.
        /// </summary>
        private readonly List<DASStatusCodes> m_DasUnarmPossible = new List<DASStatusCodes>
        {
            DASStatusCodes.AlarmStateinputHigh,
            DASStatusCodes.AlarmstateInputLow,
            DASStatusCodes.Alarm,
            DASStatusCodes.Disarmed
        };

        private readonly List<DASStatusCodes> m_DasArmPossible= new List<DASStatusCodes>
        {
            DASStatusCodes.Armed,
            DASStatusCodes.Disarmed,
            DASStatusCodes.OverDasArmed
        };

        /// <summary>
        /// Example: state Armed with delayed coupling allowed gives ArmPossible true,
        /// DisarmPossible false and ArmTimedPossible true. State OffLine clears everything, but
        /// PersonCount, DASText and the event are still updated.
        /// </summary>
        public void SetState(DASValues dasValues)
        {
            m_State = dasValues.State;
            m_Argument = dasValues.StateArgument;
            PersonCount = dasValues.PersonCount;
            if(m_DasNotActiveList.Contains(m_State))
            {
                ClearState();
            }
            else
            {
                DisarmPossible = GetDisarmPossible();
                ArmPossible = GetArmPossible();
                DASArmed = dasValues.DASOutput;
                AlarmArmed = dasValues.AlarmInput;
                // Must come after ArmPossible is set, since timed arming copies that flag.
                SetArmTimedPossible(dasValues.DelayedCouplingAllowed);
            }

            // Built for every state, inactive ones included, so the text reflects the latest
            // state.
            DASText = m_DASTextGenerator.GetDasText(m_State, m_Argument);

            // The null-conditional call allows SetState with no subscribers.
            Updated?.Invoke(this);
        }

        private bool GetArmPossible()
        {
            return m_DasArmPossible.Contains(m_State);
        }

        private bool GetDisarmPossible()
        {
            return m_DasUnarmPossible.Contains(m_State);
        }

        private void ClearState()
        {
            // Both outputs are reset to value 0 with the LOW port status name as text.
            DASArmed = new ValueTextPair(0, IOPortStatus.LOW.ToString());
            AlarmArmed = new ValueTextPair(0, IOPortStatus.LOW.ToString());
            ArmPossible = false;
            DisarmPossible = false;
            ArmTimedPossible = false;
        }

        private void SetArmTimedPossible(bool delayedCouplingAllowed)
        {
            if (delayedCouplingAllowed)
            {
                ArmTimedPossible = ArmPossible;
            }
            else
            {
                ArmTimedPossible = false;
            }
        }
    }
}
