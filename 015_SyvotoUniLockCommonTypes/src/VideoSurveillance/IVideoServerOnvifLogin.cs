/*
 * Extends server login data with a ManufacturID string.
 */
namespace Syvoto.UniLock.Common.Types.VideoSurveillance {

    public interface IVideoServerOnvifLogin : IVideoServerLogin{
        string ManufacturID { get; set; }
    }

}
