namespace Syvoto.VideoSurveillance.Onvif.DeviceIO
{
    using System.Diagnostics;
    using System.ServiceModel;


    [DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="UpgradeSystemFirmwareResponse", WrapperNamespace="http://www.onvif.org/ver10/device/wsdl", IsWrapped=true)]
    public class UpgradeSystemFirmwareResponse
    {
        [MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/device/wsdl", Order=0)]
        public string Message;

        public UpgradeSystemFirmwareResponse()
        {
        }

        public UpgradeSystemFirmwareResponse(string Message)
        {
            this.Message = Message;
        }
    }
}
