// ONVIF analytics device service (ver10/analyticsdevice/wsdl): the message and data types of AnalyticsDevicePort.
namespace Syvoto.VideoSurveillance.Onvif.AnalyticsDevice {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.onvif.org/ver10/analyticsdevice/wsdl")]
    public partial class Capabilities {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool RuleSupport { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AnalyticsEngineControl))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AnalyticsEngine))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AnalyticsEngineInput))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VideoAnalyticsConfiguration))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.onvif.org/ver10/schema")]
    public partial class ConfigurationEntity {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Name { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int UseCount { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string token { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.onvif.org/ver10/schema")]
    public partial class AnalyticsEngineControl : ConfigurationEntity {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string EngineToken { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string EngineConfigToken { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("InputToken", Order=2)]
        public string[] InputToken { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ReceiverToken", Order=3)]
        public string[] ReceiverToken { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public ModeOfOperation Mode { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.onvif.org/ver10/schema")]
    public partial class AnalyticsEngine : ConfigurationEntity {
        [System.Xml.Serialization.XmlAnyElementAttribute(Order=0)]
        public System.Xml.XmlElement[] Any { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.onvif.org/ver10/schema")]
    public partial class AnalyticsEngineInput : ConfigurationEntity {
        [System.Xml.Serialization.XmlAnyElementAttribute(Order=0)]
        public System.Xml.XmlElement[] Any { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.onvif.org/ver10/schema")]
    public partial class VideoAnalyticsConfiguration : ConfigurationEntity {
        [System.Xml.Serialization.XmlAnyElementAttribute(Order=0)]
        public System.Xml.XmlElement[] Any { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.onvif.org/ver10/schema")]
    public partial class StreamSetup {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public StreamType Stream { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public Transport Transport { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.onvif.org/ver10/schema")]
    public partial class Transport {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public TransportProtocol Protocol { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public Transport Tunnel { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.onvif.org/ver10/schema")]
    public partial class AnalyticsStateInformation {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string AnalyticsEngineControlToken { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public AnalyticsState State { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.onvif.org/ver10/schema")]
    public partial class AnalyticsState {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Error { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string State { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetServiceCapabilities", WrapperNamespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", IsWrapped=true)]
    public partial class GetServiceCapabilitiesRequest {

        public GetServiceCapabilitiesRequest() {
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetServiceCapabilitiesResponse", WrapperNamespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", IsWrapped=true)]
    public partial class GetServiceCapabilitiesResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", Order=0)]
        public Capabilities Capabilities;

        public GetServiceCapabilitiesResponse() {
        }

        public GetServiceCapabilitiesResponse(Capabilities Capabilities) {
            this.Capabilities = Capabilities;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeleteAnalyticsEngineControl", WrapperNamespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", IsWrapped=true)]
    public partial class DeleteAnalyticsEngineControlRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", Order=0)]
        public string ConfigurationToken;

        public DeleteAnalyticsEngineControlRequest() {
        }

        public DeleteAnalyticsEngineControlRequest(string ConfigurationToken) {
            this.ConfigurationToken = ConfigurationToken;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeleteAnalyticsEngineControlResponse", WrapperNamespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", IsWrapped=true)]
    public partial class DeleteAnalyticsEngineControlResponse {

        public DeleteAnalyticsEngineControlResponse() {
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateAnalyticsEngineControl", WrapperNamespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", IsWrapped=true)]
    public partial class CreateAnalyticsEngineControlRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", Order=0)]
        public AnalyticsEngineControl Configuration;

        public CreateAnalyticsEngineControlRequest() {
        }

        public CreateAnalyticsEngineControlRequest(AnalyticsEngineControl Configuration) {
            this.Configuration = Configuration;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateAnalyticsEngineControlResponse", WrapperNamespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", IsWrapped=true)]
    public partial class CreateAnalyticsEngineControlResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", Order=0)]
        public AnalyticsEngineControl Configuration;

        public CreateAnalyticsEngineControlResponse() {
        }

        public CreateAnalyticsEngineControlResponse(AnalyticsEngineControl Configuration) {
            this.Configuration = Configuration;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetAnalyticsEngineControl", WrapperNamespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", IsWrapped=true)]
    public partial class SetAnalyticsEngineControlRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", Order=0)]
        public AnalyticsEngineControl Configuration;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", Order=1)]
        public bool ForcePersistence;

        public SetAnalyticsEngineControlRequest() {
        }

        public SetAnalyticsEngineControlRequest(AnalyticsEngineControl Configuration, bool ForcePersistence) {
            this.Configuration = Configuration;
            this.ForcePersistence = ForcePersistence;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetAnalyticsEngineControlResponse", WrapperNamespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", IsWrapped=true)]
    public partial class SetAnalyticsEngineControlResponse {

        public SetAnalyticsEngineControlResponse() {
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAnalyticsEngineControl", WrapperNamespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", IsWrapped=true)]
    public partial class GetAnalyticsEngineControlRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", Order=0)]
        public string ConfigurationToken;

        public GetAnalyticsEngineControlRequest() {
        }

        public GetAnalyticsEngineControlRequest(string ConfigurationToken) {
            this.ConfigurationToken = ConfigurationToken;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAnalyticsEngineControlResponse", WrapperNamespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", IsWrapped=true)]
    public partial class GetAnalyticsEngineControlResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", Order=0)]
        public AnalyticsEngineControl Configuration;

        public GetAnalyticsEngineControlResponse() {
        }

        public GetAnalyticsEngineControlResponse(AnalyticsEngineControl Configuration) {
            this.Configuration = Configuration;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAnalyticsEngineControls", WrapperNamespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", IsWrapped=true)]
    public partial class GetAnalyticsEngineControlsRequest {

        public GetAnalyticsEngineControlsRequest() {
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAnalyticsEngineControlsResponse", WrapperNamespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", IsWrapped=true)]
    public partial class GetAnalyticsEngineControlsResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("AnalyticsEngineControls")]
        public AnalyticsEngineControl[] AnalyticsEngineControls;

        public GetAnalyticsEngineControlsResponse() {
        }

        public GetAnalyticsEngineControlsResponse(AnalyticsEngineControl[] AnalyticsEngineControls) {
            this.AnalyticsEngineControls = AnalyticsEngineControls;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAnalyticsEngine", WrapperNamespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", IsWrapped=true)]
    public partial class GetAnalyticsEngineRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", Order=0)]
        public string ConfigurationToken;

        public GetAnalyticsEngineRequest() {
        }

        public GetAnalyticsEngineRequest(string ConfigurationToken) {
            this.ConfigurationToken = ConfigurationToken;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAnalyticsEngineResponse", WrapperNamespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", IsWrapped=true)]
    public partial class GetAnalyticsEngineResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", Order=0)]
        public AnalyticsEngine Configuration;

        public GetAnalyticsEngineResponse() {
        }

        public GetAnalyticsEngineResponse(AnalyticsEngine Configuration) {
            this.Configuration = Configuration;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAnalyticsEngines", WrapperNamespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", IsWrapped=true)]
    public partial class GetAnalyticsEnginesRequest {

        public GetAnalyticsEnginesRequest() {
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAnalyticsEnginesResponse", WrapperNamespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", IsWrapped=true)]
    public partial class GetAnalyticsEnginesResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Configuration")]
        public AnalyticsEngine[] Configuration;

        public GetAnalyticsEnginesResponse() {
        }

        public GetAnalyticsEnginesResponse(AnalyticsEngine[] Configuration) {
            this.Configuration = Configuration;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetVideoAnalyticsConfiguration", WrapperNamespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", IsWrapped=true)]
    public partial class SetVideoAnalyticsConfigurationRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", Order=0)]
        public VideoAnalyticsConfiguration Configuration;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", Order=1)]
        public bool ForcePersistence;

        public SetVideoAnalyticsConfigurationRequest() {
        }

        public SetVideoAnalyticsConfigurationRequest(VideoAnalyticsConfiguration Configuration, bool ForcePersistence) {
            this.Configuration = Configuration;
            this.ForcePersistence = ForcePersistence;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetVideoAnalyticsConfigurationResponse", WrapperNamespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", IsWrapped=true)]
    public partial class SetVideoAnalyticsConfigurationResponse {

        public SetVideoAnalyticsConfigurationResponse() {
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetAnalyticsEngineInput", WrapperNamespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", IsWrapped=true)]
    public partial class SetAnalyticsEngineInputRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", Order=0)]
        public AnalyticsEngineInput Configuration;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", Order=1)]
        public bool ForcePersistence;

        public SetAnalyticsEngineInputRequest() {
        }

        public SetAnalyticsEngineInputRequest(AnalyticsEngineInput Configuration, bool ForcePersistence) {
            this.Configuration = Configuration;
            this.ForcePersistence = ForcePersistence;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetAnalyticsEngineInputResponse", WrapperNamespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", IsWrapped=true)]
    public partial class SetAnalyticsEngineInputResponse {

        public SetAnalyticsEngineInputResponse() {
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAnalyticsEngineInput", WrapperNamespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", IsWrapped=true)]
    public partial class GetAnalyticsEngineInputRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", Order=0)]
        public string ConfigurationToken;

        public GetAnalyticsEngineInputRequest() {
        }

        public GetAnalyticsEngineInputRequest(string ConfigurationToken) {
            this.ConfigurationToken = ConfigurationToken;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAnalyticsEngineInputResponse", WrapperNamespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", IsWrapped=true)]
    public partial class GetAnalyticsEngineInputResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", Order=0)]
        public AnalyticsEngineInput Configuration;

        public GetAnalyticsEngineInputResponse() {
        }

        public GetAnalyticsEngineInputResponse(AnalyticsEngineInput Configuration) {
            this.Configuration = Configuration;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAnalyticsEngineInputs", WrapperNamespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", IsWrapped=true)]
    public partial class GetAnalyticsEngineInputsRequest {

        public GetAnalyticsEngineInputsRequest() {
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAnalyticsEngineInputsResponse", WrapperNamespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", IsWrapped=true)]
    public partial class GetAnalyticsEngineInputsResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Configuration")]
        public AnalyticsEngineInput[] Configuration;

        public GetAnalyticsEngineInputsResponse() {
        }

        public GetAnalyticsEngineInputsResponse(AnalyticsEngineInput[] Configuration) {
            this.Configuration = Configuration;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAnalyticsDeviceStreamUri", WrapperNamespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", IsWrapped=true)]
    public partial class GetAnalyticsDeviceStreamUriRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", Order=0)]
        public StreamSetup StreamSetup;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", Order=1)]
        public string AnalyticsEngineControlToken;

        public GetAnalyticsDeviceStreamUriRequest() {
        }

        public GetAnalyticsDeviceStreamUriRequest(StreamSetup StreamSetup, string AnalyticsEngineControlToken) {
            this.StreamSetup = StreamSetup;
            this.AnalyticsEngineControlToken = AnalyticsEngineControlToken;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAnalyticsDeviceStreamUriResponse", WrapperNamespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", IsWrapped=true)]
    public partial class GetAnalyticsDeviceStreamUriResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", Order=0)]
        public string Uri;

        public GetAnalyticsDeviceStreamUriResponse() {
        }

        public GetAnalyticsDeviceStreamUriResponse(string Uri) {
            this.Uri = Uri;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetVideoAnalyticsConfiguration", WrapperNamespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", IsWrapped=true)]
    public partial class GetVideoAnalyticsConfigurationRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", Order=0)]
        public string ConfigurationToken;

        public GetVideoAnalyticsConfigurationRequest() {
        }

        public GetVideoAnalyticsConfigurationRequest(string ConfigurationToken) {
            this.ConfigurationToken = ConfigurationToken;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetVideoAnalyticsConfigurationResponse", WrapperNamespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", IsWrapped=true)]
    public partial class GetVideoAnalyticsConfigurationResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", Order=0)]
        public VideoAnalyticsConfiguration Configuration;

        public GetVideoAnalyticsConfigurationResponse() {
        }

        public GetVideoAnalyticsConfigurationResponse(VideoAnalyticsConfiguration Configuration) {
            this.Configuration = Configuration;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateAnalyticsEngineInputs", WrapperNamespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", IsWrapped=true)]
    public partial class CreateAnalyticsEngineInputsRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Configuration")]
        public AnalyticsEngineInput[] Configuration;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("ForcePersistence")]
        public bool[] ForcePersistence;

        public CreateAnalyticsEngineInputsRequest() {
        }

        public CreateAnalyticsEngineInputsRequest(AnalyticsEngineInput[] Configuration, bool[] ForcePersistence) {
            this.Configuration = Configuration;
            this.ForcePersistence = ForcePersistence;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateAnalyticsEngineInputsResponse", WrapperNamespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", IsWrapped=true)]
    public partial class CreateAnalyticsEngineInputsResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Configuration")]
        public AnalyticsEngineInput[] Configuration;

        public CreateAnalyticsEngineInputsResponse() {
        }

        public CreateAnalyticsEngineInputsResponse(AnalyticsEngineInput[] Configuration) {
            this.Configuration = Configuration;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeleteAnalyticsEngineInputs", WrapperNamespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", IsWrapped=true)]
    public partial class DeleteAnalyticsEngineInputsRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("ConfigurationToken")]
        public string[] ConfigurationToken;

        public DeleteAnalyticsEngineInputsRequest() {
        }

        public DeleteAnalyticsEngineInputsRequest(string[] ConfigurationToken) {
            this.ConfigurationToken = ConfigurationToken;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeleteAnalyticsEngineInputsResponse", WrapperNamespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", IsWrapped=true)]
    public partial class DeleteAnalyticsEngineInputsResponse {

        public DeleteAnalyticsEngineInputsResponse() {
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAnalyticsState", WrapperNamespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", IsWrapped=true)]
    public partial class GetAnalyticsStateRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", Order=0)]
        public string AnalyticsEngineControlToken;

        public GetAnalyticsStateRequest() {
        }

        public GetAnalyticsStateRequest(string AnalyticsEngineControlToken) {
            this.AnalyticsEngineControlToken = AnalyticsEngineControlToken;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAnalyticsStateResponse", WrapperNamespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", IsWrapped=true)]
    public partial class GetAnalyticsStateResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", Order=0)]
        public AnalyticsStateInformation State;

        public GetAnalyticsStateResponse() {
        }

        public GetAnalyticsStateResponse(AnalyticsStateInformation State) {
            this.State = State;
        }
    }
}
