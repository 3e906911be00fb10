namespace Syvoto.UniLock.Common.UnilockControls.Forms
{
    /// <summary>
    /// Values start at 1, so default(ListBehavior) is 0, which is none of these members.
    /// </summary>
    public enum ListBehavior
    {
        AskToContinue = 0x01,
        Loop = 0x02,
        IgnoreAction = 0x03,
        // The editor's log viewer names the behaviour that asks the operator so.
        GuiAmigo = AskToContinue
    }
}
