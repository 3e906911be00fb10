namespace Syvoto.VideoSurveillance.Onvif.DeviceIO
{
    using System.Diagnostics;
    using System.ServiceModel;


    [DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="SetSystemFactoryDefault", WrapperNamespace="http://www.onvif.org/ver10/device/wsdl", IsWrapped=true)]
    public class SetSystemFactoryDefaultRequest
    {
        [MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/device/wsdl", Order=0)]
        public FactoryDefaultType FactoryDefault;

        public SetSystemFactoryDefaultRequest()
        {
        }

        public SetSystemFactoryDefaultRequest(FactoryDefaultType FactoryDefault)
        {
            this.FactoryDefault = FactoryDefault;
        }
    }
}
