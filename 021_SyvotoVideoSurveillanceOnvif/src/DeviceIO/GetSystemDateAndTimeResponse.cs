namespace Syvoto.VideoSurveillance.Onvif.DeviceIO
{
    using System.Diagnostics;
    using System.ServiceModel;


    [DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="GetSystemDateAndTimeResponse", WrapperNamespace="http://www.onvif.org/ver10/device/wsdl", IsWrapped=true)]
    public class GetSystemDateAndTimeResponse
    {
        [MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/device/wsdl", Order=0)]
        public SystemDateTime SystemDateAndTime;

        public GetSystemDateAndTimeResponse()
        {
        }

        public GetSystemDateAndTimeResponse(SystemDateTime SystemDateAndTime)
        {
            this.SystemDateAndTime = SystemDateAndTime;
        }
    }
}
