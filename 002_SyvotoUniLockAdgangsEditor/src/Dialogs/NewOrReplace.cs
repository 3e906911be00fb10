/*
 * Two-way choice, New or Replace; New is the default value.
 */
namespace Syvoto.UniLock.AdgangsEditor.Dialogs
{
    public enum NewOrReplace
    {
        New,
        Replace
    }
}
