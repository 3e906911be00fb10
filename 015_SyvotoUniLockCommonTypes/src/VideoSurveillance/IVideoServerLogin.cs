/*
 * Holds the user name, password, address and port of a video server, with the port kept as a
 * string, plus the authentication type, and supports equality checks.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.VideoSurveillance {

    public interface IVideoServerLogin : IEquatable<IVideoServerLogin> {
        string Username { get; set; }
        string Password { get; set; }
        string ServerAddress { get; set; }
        string ServerPort { get; set; }
        WindowsAuthenticate AuthenticateType { get; set; }
    }

}
