namespace Syvoto.UniLock.Common.CommonClassLib.Factories.Fonts
{
    /// <summary>
    /// The font factories' namespace, which the alarm views (016 AlarmDAS) import; none of its
    /// members are called, so it holds only this marker.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
