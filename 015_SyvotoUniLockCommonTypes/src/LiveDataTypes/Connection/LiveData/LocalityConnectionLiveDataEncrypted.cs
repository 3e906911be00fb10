namespace Syvoto.UniLock.Common.Types.LiveDataTypes.Connection.LiveData
{
    /// <summary>
    /// Classe to hold information regarding port's with data encryption
    /// </summary>
    public class LocalityConnectionLiveDataEncrypted : LocalityConnectionLiveData, ILocalityConnectionLiveDataEncrypted
    {
        /// <summary>
        /// Standard constructor
        /// </summary>
        public LocalityConnectionLiveDataEncrypted(ILocalityConnectionSetup connection) : base(connection)
        {

        }
    }
}
