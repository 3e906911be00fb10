namespace Syvoto.VideoSurveillance.Onvif.RemoteDiscovery {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.onvif.org/ver10/network/wsdl", ConfigurationName="Onvif.RemoteDiscovery.DiscoveryLookupPort")]
    public interface DiscoveryLookupPort {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/network/wsdl/Probe", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Syvoto.VideoSurveillance.Onvif.RemoteDiscovery.ProbeResponse Probe(Syvoto.VideoSurveillance.Onvif.RemoteDiscovery.ProbeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/network/wsdl/Probe", ReplyAction="*")]
        System.IAsyncResult BeginProbe(Syvoto.VideoSurveillance.Onvif.RemoteDiscovery.ProbeRequest request, System.AsyncCallback callback, object asyncState);
        
        Syvoto.VideoSurveillance.Onvif.RemoteDiscovery.ProbeResponse EndProbe(System.IAsyncResult result);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.onvif.org/ver10/network/wsdl", ConfigurationName="Onvif.RemoteDiscovery.RemoteDiscoveryPort")]
    public interface RemoteDiscoveryPort {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/network/wsdl/Hello", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Syvoto.VideoSurveillance.Onvif.RemoteDiscovery.HelloResponse Hello(Syvoto.VideoSurveillance.Onvif.RemoteDiscovery.HelloRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/network/wsdl/Hello", ReplyAction="*")]
        System.IAsyncResult BeginHello(Syvoto.VideoSurveillance.Onvif.RemoteDiscovery.HelloRequest request, System.AsyncCallback callback, object asyncState);
        
        Syvoto.VideoSurveillance.Onvif.RemoteDiscovery.HelloResponse EndHello(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/network/wsdl/Bye", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Syvoto.VideoSurveillance.Onvif.RemoteDiscovery.ByeResponse Bye(Syvoto.VideoSurveillance.Onvif.RemoteDiscovery.ByeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/network/wsdl/Bye", ReplyAction="*")]
        System.IAsyncResult BeginBye(Syvoto.VideoSurveillance.Onvif.RemoteDiscovery.ByeRequest request, System.AsyncCallback callback, object asyncState);
        
        Syvoto.VideoSurveillance.Onvif.RemoteDiscovery.ByeResponse EndBye(System.IAsyncResult result);
    }
}
