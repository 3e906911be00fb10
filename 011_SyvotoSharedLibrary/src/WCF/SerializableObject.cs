using System.Runtime.Serialization;

namespace Syvoto.SharedLibrary.WCF
{
    /// <summary>
    /// Base of the data contracts sent over WCF. The serializer builds objects without running a
    /// constructor, so Init is called before the members are read in, to set the defaults.
    /// DeserializingInProgress is true from then until the members are read in.
    /// </summary>
    [DataContract]
    public abstract class SerializableObject
    {
        protected bool DeserializingInProgress { get; private set; }

        protected abstract void Init();

        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            DeserializingInProgress = true;
            Init();
        }

        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            DeserializingInProgress = false;
        }
    }
}
