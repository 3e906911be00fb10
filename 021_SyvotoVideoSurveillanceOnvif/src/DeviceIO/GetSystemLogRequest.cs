namespace Syvoto.VideoSurveillance.Onvif.DeviceIO
{
    using System.Diagnostics;
    using System.ServiceModel;


    [DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="GetSystemLog", WrapperNamespace="http://www.onvif.org/ver10/device/wsdl", IsWrapped=true)]
    public class GetSystemLogRequest
    {
        [MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/device/wsdl", Order=0)]
        public SystemLogType LogType;

        public GetSystemLogRequest()
        {
        }

        public GetSystemLogRequest(SystemLogType LogType)
        {
            this.LogType = LogType;
        }
    }
}
