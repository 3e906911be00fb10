// ONVIF remote discovery (ver10/network/wsdl, WS-Discovery): the message and data types of its contracts.
namespace Syvoto.VideoSurveillance.Onvif.RemoteDiscovery {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.xmlsoap.org/ws/2005/04/discovery")]
    public partial class ProbeType {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Types { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public ScopesType Scopes { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.xmlsoap.org/ws/2005/04/discovery")]
    public partial class ScopesType {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MatchBy { get; set; }

        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.xmlsoap.org/ws/2005/04/discovery")]
    public partial class ProbeMatchesType {
        [System.Xml.Serialization.XmlElementAttribute("ProbeMatch", Order=0)]
        public ProbeMatchType[] ProbeMatch { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.xmlsoap.org/ws/2005/04/discovery")]
    public partial class ProbeMatchType {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public EndpointReferenceType EndpointReference { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Types { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public ScopesType Scopes { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string XAddrs { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public uint MetadataVersion { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.xmlsoap.org/ws/2005/04/discovery")]
    public partial class HelloType {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public EndpointReferenceType EndpointReference { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Types { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public ScopesType Scopes { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string XAddrs { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public uint MetadataVersion { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.xmlsoap.org/ws/2005/04/discovery")]
    public partial class ByeType {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public EndpointReferenceType EndpointReference { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Types { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public ScopesType Scopes { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string XAddrs { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public uint MetadataVersion { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.xmlsoap.org/ws/2005/04/discovery")]
    public partial class ResolveType {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public EndpointReferenceType EndpointReference { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing")]
    public partial class EndpointReferenceType {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public AttributedURI Address { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing")]
    public partial class AttributedURI {
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ProbeRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.xmlsoap.org/ws/2005/04/discovery", Order=0)]
        public ProbeType Probe;

        public ProbeRequest() {
        }

        public ProbeRequest(ProbeType Probe) {
            this.Probe = Probe;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ProbeResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.xmlsoap.org/ws/2005/04/discovery", Order=0)]
        public ProbeMatchesType ProbeMatches;

        public ProbeResponse() {
        }

        public ProbeResponse(ProbeMatchesType ProbeMatches) {
            this.ProbeMatches = ProbeMatches;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class HelloRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.xmlsoap.org/ws/2005/04/discovery", Order=0)]
        public HelloType Hello;

        public HelloRequest() {
        }

        public HelloRequest(HelloType Hello) {
            this.Hello = Hello;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class HelloResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Name="HelloResponse", Namespace="http://www.onvif.org/ver10/network/wsdl", Order=0)]
        public ResolveType HelloResponse1;

        public HelloResponse() {
        }

        public HelloResponse(ResolveType HelloResponse1) {
            this.HelloResponse1 = HelloResponse1;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ByeRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.xmlsoap.org/ws/2005/04/discovery", Order=0)]
        public ByeType Bye;

        public ByeRequest() {
        }

        public ByeRequest(ByeType Bye) {
            this.Bye = Bye;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ByeResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Name="ByeResponse", Namespace="http://www.onvif.org/ver10/network/wsdl", Order=0)]
        public ResolveType ByeResponse1;

        public ByeResponse() {
        }

        public ByeResponse(ResolveType ByeResponse1) {
            this.ByeResponse1 = ByeResponse1;
        }
    }
}
