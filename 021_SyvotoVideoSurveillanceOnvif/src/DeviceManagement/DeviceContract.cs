// ONVIF device service (ver10/device/wsdl): the types and operations used here.
namespace Syvoto.VideoSurveillance.Onvif.DeviceManagement {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.onvif.org/ver10/schema")]
    public partial class SystemDateTime {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public SetDateTimeType DateTimeType { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool DaylightSavings { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public TimeZone TimeZone { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public DateTime UTCDateTime { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public DateTime LocalDateTime { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.onvif.org/ver10/schema")]
    public partial class TimeZone {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string TZ { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.onvif.org/ver10/schema")]
    public partial class DateTime {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Date Date { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public Time Time { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.onvif.org/ver10/schema")]
    public partial class Date {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int Year { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int Month { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int Day { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.onvif.org/ver10/schema")]
    public partial class Time {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int Hour { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int Minute { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int Second { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSystemDateAndTime", WrapperNamespace="http://www.onvif.org/ver10/device/wsdl", IsWrapped=true)]
    public partial class GetSystemDateAndTimeRequest {

        public GetSystemDateAndTimeRequest() {
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSystemDateAndTimeResponse", WrapperNamespace="http://www.onvif.org/ver10/device/wsdl", IsWrapped=true)]
    public partial class GetSystemDateAndTimeResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/device/wsdl", Order=0)]
        public SystemDateTime SystemDateAndTime;

        public GetSystemDateAndTimeResponse() {
        }

        public GetSystemDateAndTimeResponse(SystemDateTime SystemDateAndTime) {
            this.SystemDateAndTime = SystemDateAndTime;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetSystemDateAndTime", WrapperNamespace="http://www.onvif.org/ver10/device/wsdl", IsWrapped=true)]
    public partial class SetSystemDateAndTimeRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/device/wsdl", Order=0)]
        public SetDateTimeType DateTimeType;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/device/wsdl", Order=1)]
        public bool DaylightSavings;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/device/wsdl", Order=2)]
        public TimeZone TimeZone;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/device/wsdl", Order=3)]
        public DateTime UTCDateTime;

        public SetSystemDateAndTimeRequest() {
        }

        public SetSystemDateAndTimeRequest(SetDateTimeType DateTimeType, bool DaylightSavings, TimeZone TimeZone, DateTime UTCDateTime) {
            this.DateTimeType = DateTimeType;
            this.DaylightSavings = DaylightSavings;
            this.TimeZone = TimeZone;
            this.UTCDateTime = UTCDateTime;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetSystemDateAndTimeResponse", WrapperNamespace="http://www.onvif.org/ver10/device/wsdl", IsWrapped=true)]
    public partial class SetSystemDateAndTimeResponse {

        public SetSystemDateAndTimeResponse() {
        }
    }


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.onvif.org/ver10/device/wsdl", ConfigurationName="Onvif.DeviceManagement.Device")]
    public interface Device {

        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/device/wsdl/GetSystemDateAndTime", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetSystemDateAndTimeResponse GetSystemDateAndTime(GetSystemDateAndTimeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/device/wsdl/SetSystemDateAndTime", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SetSystemDateAndTimeResponse SetSystemDateAndTime(SetSystemDateAndTimeRequest request);
    }
}
