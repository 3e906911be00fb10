using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects
{
    using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;

    /// <summary>
    /// The result of a "export driver test" service.
    /// The test is done when a USB is connected to the controller. We thereby assume that communication can be established between the controller and the exchange computer (the computer with the USB serial number connected to the controller).
    /// </summary>
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public struct ExportDriverTestResult : IPollerEventDataContainer, IExchangeDriverHasPath
    {
        /// <summary>
        /// The result of the test (successfull or not).
        /// </summary>
        [DataMember]
        public Enums.ExportDriverTestResult Result;

        /// <summary>
        /// The path associated with the result. If the result is Success, then this path shows where the export driver is located.
        /// If the result is not Success, this path is server-relative and points the export driver which was actually found, and which could not communicate with the exchange computer.
        /// </summary>
        [DataMember]
        public string Path { get; set; }
    }
}
