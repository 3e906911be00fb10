using System.Net.Sockets;
using Syvoto.Common.Types;
using Syvoto.Common.Types.Comm;
using Syvoto.Common.Tracing;
using Syvoto.Common.Exceptions;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.Abstraction;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.Setting;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.DeviceSpecification;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.Activity;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.Transaction;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.DeviceControl;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.Utils;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.Control;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.Protocol
{
    /// <summary>
    /// A reader starts as UnInitalized because that member is 0x00, the default value of any field
    /// or array element of this enum type.
    /// </summary>
    public enum QueueReaderStatus
    {
        UnInitalized = 0x00,
        /// <summary>
        /// Only two states exist, so any reader not marked Ready is treated as uninitialized; there
        /// is no separate stopped or failed state.
        /// </summary>
        Ready = 0x01,
    }
}
