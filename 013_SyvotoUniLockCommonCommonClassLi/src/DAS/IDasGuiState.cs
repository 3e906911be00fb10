using System;
using Syvoto.UniLock.Common.Types.Web;
using static Syvoto.UniLock.Common.Types.PollerClientCommunication.DASMessage;

namespace Syvoto.UniLock.Common.CommonClassLib.DAS
{
    /// <summary>
    /// What the DAS (alarm system) view shows of a control point's DAS state.
    /// </summary>
    public interface IDasGuiState
    {
        ValueTextPair DASArmed { get; }
        ValueTextPair AlarmArmed { get; }
        bool DisarmPossible { get; }
        bool ArmPossible { get; }
        bool ArmTimedPossible { get; }
        string DASText { get; }
        ValueTextPair PersonCount { get; }

        event Action<IDasGuiState> Updated;
    }

    /// <summary>
    /// The text shown for a DAS status code.
    /// </summary>
    public interface IDASTextGenerator
    {
        string GetDasText(DASStatusCodes state, uint argument);
    }
}
