namespace Syvoto.UniLock.Common.UnilockControls.Forms
{
    /// <summary>
    /// Which form variant shows an object. ObjectList is the default value.
    /// </summary>
    public enum ObjectViewKind
    {
        ObjectList,
        SingleObject,
        SystemObject
    }
}
