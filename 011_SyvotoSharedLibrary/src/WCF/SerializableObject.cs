using System.Runtime.Serialization;

namespace Syvoto.SharedLibrary.WCF
{
    /// <summary>
    /// Base of the data contracts sent over WCF. The serializer builds objects without running a
    /// constructor, so Init is called before the members are read in, to set the defaults.
    /// </summary>
    [DataContract]
    public abstract class SerializableObject
    {
        protected abstract void Init();

        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            Init();
        }
    }
}
