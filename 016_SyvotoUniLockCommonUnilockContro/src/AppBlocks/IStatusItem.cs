/*
 * Contract for an item whose node status can be read and set.
 */
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.UnilockControls.AppBlocks {
    public interface IStatusItem
    {
        ULNodeStatus Status { get; set; }
    }
}
