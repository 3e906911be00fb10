namespace Syvoto.UniLock.Common.CommonClassLib.Factories.Fonts
{
    /// <summary>
    /// The namespace of the font factories, which the alarm views import; none of its members are
    /// called.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
