namespace Syvoto.VideoSurveillance.Onvif.DeviceIO
{
    using System.Diagnostics;
    using System.ServiceModel;


    [DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="GetServiceCapabilitiesResponse", WrapperNamespace="http://www.onvif.org/ver10/device/wsdl", IsWrapped=true)]
    public class GetServiceCapabilitiesResponse1
    {
        [MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/device/wsdl", Order=0)]
        public DeviceServiceCapabilities Capabilities;

        public GetServiceCapabilitiesResponse1()
        {
        }

        public GetServiceCapabilitiesResponse1(DeviceServiceCapabilities Capabilities)
        {
            this.Capabilities = Capabilities;
        }
    }
}
