/*
 * Contract for event info identified by a ULEventKey.
 */
namespace Syvoto.UniLock.Common.UnilockControls.Forms.EventForms {
    public interface IULEventInfo {
        ULEventKey Key { get; } 
    }
}
