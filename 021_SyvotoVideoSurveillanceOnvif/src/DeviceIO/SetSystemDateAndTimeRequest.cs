namespace Syvoto.VideoSurveillance.Onvif.DeviceIO
{
    using System;
    using System.Diagnostics;
    using System.ServiceModel;


    [DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="SetSystemDateAndTime", WrapperNamespace="http://www.onvif.org/ver10/device/wsdl", IsWrapped=true)]
    public class SetSystemDateAndTimeRequest
    {
        [MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/device/wsdl", Order=0)]
        public SetDateTimeType DateTimeType;

        [MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/device/wsdl", Order=1)]
        public bool DaylightSavings;

        [MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/device/wsdl", Order=2)]
        public TimeZone TimeZone;

        [MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/device/wsdl", Order=3)]
        public DateTime UTCDateTime;

        public SetSystemDateAndTimeRequest()
        {
        }

        public SetSystemDateAndTimeRequest(SetDateTimeType DateTimeType, bool DaylightSavings, TimeZone TimeZone, DateTime UTCDateTime)
        {
            this.DateTimeType = DateTimeType;
            this.DaylightSavings = DaylightSavings;
            this.TimeZone = TimeZone;
            this.UTCDateTime = UTCDateTime;
        }
    }
}
