namespace Syvoto.SharedLibrary.Interfaces
{
    /// <summary>
    /// Takes over the values of another object of its type.
    /// </summary>
    public interface ICopyable<in T>
    {
        void CopyFrom(T source);
    }
}
