/*
 * Gives operator program setup code access to the active-windows loader and saver.
 */
namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
    public interface IOperatorProgramSetupManipulator
    {
        IActiveWindowsManipulator ActiveWindows { get; }
    }
}
