using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    /// <summary>
    ///     The result of programming a USB device
    /// </summary>
    [DataContract(Namespace = "http://datacontracts.example/2010/02/03")]
    public enum ProgramUSBDeviceResult
    {
        /// <summary>
        ///     Indicating that the device was ignored by the program
        /// </summary>
        [EnumMember] Uninitialized = 0,

        /// <summary>
        ///     Indicating that the device was up to date and no action was performed
        /// </summary>
        [EnumMember] DeviceUpToDate,

        /// <summary>
        ///     Indicating that the device did not update successfully.
        /// </summary>
        [EnumMember] DeviceUpdateFailed,

        /// <summary>
        ///     Indicating that the device updated successfully.
        /// </summary>
        [EnumMember] DeviceUpdated,
        DeviceUpgraded = DeviceUpdated,
        DeviceNotUpgraded = DeviceUpdateFailed,
        DeviceUpgradeNotRequired = DeviceUpToDate,
        // Values that callers use and the list above lacks.
    }
}
