// ONVIF media service (ver10/media/wsdl): the transport protocols of a stream setup.
namespace Syvoto.VideoSurveillance.Onvif.Media {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.onvif.org/ver10/schema")]
    public enum TransportProtocol {
        UDP,
        TCP,
        RTSP,
        HTTP,
    }
}
