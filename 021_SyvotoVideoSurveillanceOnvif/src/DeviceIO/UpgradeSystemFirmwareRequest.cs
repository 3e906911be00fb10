namespace Syvoto.VideoSurveillance.Onvif.DeviceIO
{
    using System.Diagnostics;
    using System.ServiceModel;


    [DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="UpgradeSystemFirmware", WrapperNamespace="http://www.onvif.org/ver10/device/wsdl", IsWrapped=true)]
    public class UpgradeSystemFirmwareRequest
    {
        [MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/device/wsdl", Order=0)]
        public AttachmentData Firmware;

        public UpgradeSystemFirmwareRequest()
        {
        }

        public UpgradeSystemFirmwareRequest(AttachmentData Firmware)
        {
            this.Firmware = Firmware;
        }
    }
}
