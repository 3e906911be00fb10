using System;
using System.Xml.Serialization;
using System.CodeDom.Compiler;

namespace Syvoto.VideoSurveillance.Onvif.DeviceIO
{
    [XmlType(Namespace = "http://www.onvif.org/ver10/schema")]
    [SerializableAttribute()]
    [GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    public enum IrCutFilterMode
    {
        ON,
        OFF,
        AUTO,
    }
}
