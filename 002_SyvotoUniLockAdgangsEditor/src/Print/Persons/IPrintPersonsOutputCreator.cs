/*
 * Defines person print output creation through Init and DrawResult methods.
 */
namespace Syvoto.UniLock.AdgangsEditor.Print.Persons {
    public interface IPrintPersonsOutputCreator {
        void Init();
        void DrawResult();
    }
}
