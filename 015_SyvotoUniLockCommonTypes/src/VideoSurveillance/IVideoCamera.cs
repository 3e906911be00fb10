/*
 * Describes a video camera with stored identity fields and live connection state, and the
 * operations run against a given IVideoServer: connecting either with a returned LoginStatus or
 * through a ConnectCallbackDelegate, validating login data, and getting or setting time.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.VideoSurveillance
{
    public interface IVideoCamera : ICloneable, IEquatable<IVideoCamera>
    {
        // Database
        long OID { get; set; }
        long ServerOID { get; set; }
        VideoManufacturer Manufacturer { get; set; }
        string OriginalName { get; set; }
        string UniLockName { get; set; }
        string ManufacturID { get; set; }

        // Live Data
        bool Connected { get; set; }
        dbOIDDictionary Controlpoints { get; set; }

        LoginStatus Connect(IVideoServer videoServer);
        void Connect(IVideoServer videoServer, ConnectCallbackDelegate callback);
        LoginStatus ValidateLoginInformation(IVideoServer videoServer);
        /// <summary>
        /// GetTime takes the poller PC time as a string, while SetTime takes it as a DateTime.
        /// </summary>
        void GetTime(IVideoServer videoServer, string pollerPcTime);
        void SetTime(IVideoServer videoServer, DateTime pollerPcTime);
        int GetHashCodeWithoutControlpoints();
    }

    public delegate void ConnectCallbackDelegate(IVideoCamera camera, LoginStatus connected);
}
