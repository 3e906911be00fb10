/*
 * Three int-backed warning modes for the idle controls: tick, once or off.
 */
namespace Syvoto.UniLock.Common.UnilockControls.ApplicationIdle {
    public enum WarnSettings : int {
        Tick = 0,
        Once = 1,
        Off = 2,
    }
}
