using System;

namespace Syvoto.UniLock.Common.UnilockControls.AccessRestrictable {

    /// <summary>
    /// Flags: values can be OR-combined, e.g. OnNoView | OnChangesDisallowed = 0x6. Never (0) is
    /// the empty set and cannot be tested with HasFlag.
    /// </summary>
    [Flags]
    public enum RightsInfoVisibleType {

        Never = 0x0, // No RightsInfo are displayed
        Always = 0x1, // Show RightsInfo always. (User gets no rights for this control)
        OnNoView = 0x2, // Show RightsInfo, only if the user gets no view right
        OnChangesDisallowed = 0x4, // Show RightsInfo, if editing the content is disallowed by current process state
        OnRemoteChangesDisallowed = 0x8 // Show RightsInfo, if user has view rights, but has not the change right
    }

}
