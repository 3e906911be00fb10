/*
 * Connection contract: Login returns a status, Connected reports the current state, and fetching
 * the cameras reports success as a bool.
 */
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.VideoSurveillance {

    public interface IVideoServerConnection {
        bool Connected { get; }
        LoginStatus Login();
        void Logout();
        bool GetAvailableCamerasFromServer();
    }

}
