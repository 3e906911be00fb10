/*
 * Exposes a load step's name, description and state, all read-only.
 */
namespace Syvoto.UniLock.AdgangsEditor.Loader {
    public interface ILoadStepDescriptor {
        string Name { get; }
        string Description { get; }
        AELoadStepState State { get; }
    }
}
