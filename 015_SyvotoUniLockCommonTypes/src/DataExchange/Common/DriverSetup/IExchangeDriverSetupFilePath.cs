/*
 * Adds file location settings to the path contract. These are a UseDefaultFolder flag, a read-only
 * default folder, a settable custom folder and a file name.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup
{
    public interface IExchangeDriverSetupFilePath : IExchangeDriverHasPath
    {
        [DataMember]
        bool UseDefaultFolder { get; set; }

        [DataMember]
        string DefaultFolder { get; }

        [DataMember]
        string CustomFolder { get; set; }

        [DataMember]
        string Filename { get; set; }
    }
}
