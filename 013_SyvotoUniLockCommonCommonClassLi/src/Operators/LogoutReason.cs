/*
 * Defines four distinct logout reasons, with Operator equal to zero.
 */
namespace Syvoto.UniLock.Common.CommonClassLib.Operators
{
    public enum LogoutReason
    {
        Operator,
        Timeout,
        System,
        EditorClosing,

        // Other names the callers use.
        LoggedOut = Operator, OtherOperatorLogin = Operator, FromSetup = Operator,
        /// <summary>
        /// Aliases share values, so a switch cannot have cases for both System and Command.
        /// </summary>
        Altering = System, Command = System,
        ApplicationClosed = EditorClosing, WindowClosed = EditorClosing
    }
}
