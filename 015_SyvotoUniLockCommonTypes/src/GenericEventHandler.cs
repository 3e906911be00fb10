namespace Syvoto.UniLock
{
    /// <summary>
    /// An event whose argument is the event's data, such as a received packet or changed setup.
    /// </summary>
    public delegate void GenericEventHandler<T>(T e);
}
