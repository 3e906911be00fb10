/*
 * Output creator with an Init call and a DrawResult call.
 */
namespace Syvoto.UniLock.AdgangsEditor.Print.Common
{
    public interface IPrintOutputCreator
    {
        void Init();
        void DrawResult();
    }
}
