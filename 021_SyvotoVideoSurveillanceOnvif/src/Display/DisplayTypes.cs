// ONVIF display service (ver10/display/wsdl): the message and data types of DisplayPort.
namespace Syvoto.VideoSurveillance.Onvif.Display {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.onvif.org/ver10/display/wsdl")]
    public partial class Capabilities {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool FixedLayout { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.onvif.org/ver10/schema")]
    public partial class Layout {
        [System.Xml.Serialization.XmlElementAttribute("PaneLayout", Order=0)]
        public PaneLayout[] PaneLayout { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.onvif.org/ver10/schema")]
    public partial class PaneLayout {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Pane { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public Rectangle Area { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.onvif.org/ver10/schema")]
    public partial class Rectangle {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float bottom { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float top { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float right { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float left { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.onvif.org/ver10/schema")]
    public partial class LayoutOptions {
        [System.Xml.Serialization.XmlElementAttribute("PaneLayoutOptions", Order=0)]
        public PaneLayoutOptions[] PaneLayoutOptions { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.onvif.org/ver10/schema")]
    public partial class PaneLayoutOptions {
        [System.Xml.Serialization.XmlElementAttribute("Area", Order=0)]
        public Rectangle[] Area { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.onvif.org/ver10/schema")]
    public partial class CodingCapabilities {
        [System.Xml.Serialization.XmlAnyElementAttribute(Order=0)]
        public System.Xml.XmlElement[] Any { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.onvif.org/ver10/schema")]
    public partial class PaneConfiguration {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string PaneName { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string AudioOutputToken { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string AudioSourceToken { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public AudioEncoderConfiguration AudioEncoderConfiguration { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string ReceiverToken { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string Token { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AudioEncoderConfiguration))]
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
    public partial class AudioEncoderConfiguration : ConfigurationEntity {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public AudioEncoding Encoding { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int Bitrate { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int SampleRate { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetServiceCapabilities", WrapperNamespace="http://www.onvif.org/ver10/display/wsdl", IsWrapped=true)]
    public partial class GetServiceCapabilitiesRequest {

        public GetServiceCapabilitiesRequest() {
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetServiceCapabilitiesResponse", WrapperNamespace="http://www.onvif.org/ver10/display/wsdl", IsWrapped=true)]
    public partial class GetServiceCapabilitiesResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/display/wsdl", Order=0)]
        public Capabilities Capabilities;

        public GetServiceCapabilitiesResponse() {
        }

        public GetServiceCapabilitiesResponse(Capabilities Capabilities) {
            this.Capabilities = Capabilities;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetLayout", WrapperNamespace="http://www.onvif.org/ver10/display/wsdl", IsWrapped=true)]
    public partial class GetLayoutRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/display/wsdl", Order=0)]
        public string VideoOutput;

        public GetLayoutRequest() {
        }

        public GetLayoutRequest(string VideoOutput) {
            this.VideoOutput = VideoOutput;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetLayoutResponse", WrapperNamespace="http://www.onvif.org/ver10/display/wsdl", IsWrapped=true)]
    public partial class GetLayoutResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/display/wsdl", Order=0)]
        public Layout Layout;

        public GetLayoutResponse() {
        }

        public GetLayoutResponse(Layout Layout) {
            this.Layout = Layout;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetLayout", WrapperNamespace="http://www.onvif.org/ver10/display/wsdl", IsWrapped=true)]
    public partial class SetLayoutRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/display/wsdl", Order=0)]
        public string VideoOutput;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/display/wsdl", Order=1)]
        public Layout Layout;

        public SetLayoutRequest() {
        }

        public SetLayoutRequest(string VideoOutput, Layout Layout) {
            this.VideoOutput = VideoOutput;
            this.Layout = Layout;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetLayoutResponse", WrapperNamespace="http://www.onvif.org/ver10/display/wsdl", IsWrapped=true)]
    public partial class SetLayoutResponse {

        public SetLayoutResponse() {
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDisplayOptions", WrapperNamespace="http://www.onvif.org/ver10/display/wsdl", IsWrapped=true)]
    public partial class GetDisplayOptionsRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/display/wsdl", Order=0)]
        public string VideoOutput;

        public GetDisplayOptionsRequest() {
        }

        public GetDisplayOptionsRequest(string VideoOutput) {
            this.VideoOutput = VideoOutput;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDisplayOptionsResponse", WrapperNamespace="http://www.onvif.org/ver10/display/wsdl", IsWrapped=true)]
    public partial class GetDisplayOptionsResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/display/wsdl", Order=0)]
        public LayoutOptions LayoutOptions;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/display/wsdl", Order=1)]
        public CodingCapabilities CodingCapabilities;

        public GetDisplayOptionsResponse() {
        }

        public GetDisplayOptionsResponse(LayoutOptions LayoutOptions, CodingCapabilities CodingCapabilities) {
            this.LayoutOptions = LayoutOptions;
            this.CodingCapabilities = CodingCapabilities;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPaneConfigurations", WrapperNamespace="http://www.onvif.org/ver10/display/wsdl", IsWrapped=true)]
    public partial class GetPaneConfigurationsRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/display/wsdl", Order=0)]
        public string VideoOutput;

        public GetPaneConfigurationsRequest() {
        }

        public GetPaneConfigurationsRequest(string VideoOutput) {
            this.VideoOutput = VideoOutput;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPaneConfigurationsResponse", WrapperNamespace="http://www.onvif.org/ver10/display/wsdl", IsWrapped=true)]
    public partial class GetPaneConfigurationsResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/display/wsdl", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("PaneConfiguration")]
        public PaneConfiguration[] PaneConfiguration;

        public GetPaneConfigurationsResponse() {
        }

        public GetPaneConfigurationsResponse(PaneConfiguration[] PaneConfiguration) {
            this.PaneConfiguration = PaneConfiguration;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPaneConfiguration", WrapperNamespace="http://www.onvif.org/ver10/display/wsdl", IsWrapped=true)]
    public partial class GetPaneConfigurationRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/display/wsdl", Order=0)]
        public string VideoOutput;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/display/wsdl", Order=1)]
        public string Pane;

        public GetPaneConfigurationRequest() {
        }

        public GetPaneConfigurationRequest(string VideoOutput, string Pane) {
            this.VideoOutput = VideoOutput;
            this.Pane = Pane;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPaneConfigurationResponse", WrapperNamespace="http://www.onvif.org/ver10/display/wsdl", IsWrapped=true)]
    public partial class GetPaneConfigurationResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/display/wsdl", Order=0)]
        public PaneConfiguration PaneConfiguration;

        public GetPaneConfigurationResponse() {
        }

        public GetPaneConfigurationResponse(PaneConfiguration PaneConfiguration) {
            this.PaneConfiguration = PaneConfiguration;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetPaneConfigurations", WrapperNamespace="http://www.onvif.org/ver10/display/wsdl", IsWrapped=true)]
    public partial class SetPaneConfigurationsRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/display/wsdl", Order=0)]
        public string VideoOutput;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/display/wsdl", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("PaneConfiguration")]
        public PaneConfiguration[] PaneConfiguration;

        public SetPaneConfigurationsRequest() {
        }

        public SetPaneConfigurationsRequest(string VideoOutput, PaneConfiguration[] PaneConfiguration) {
            this.VideoOutput = VideoOutput;
            this.PaneConfiguration = PaneConfiguration;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetPaneConfigurationsResponse", WrapperNamespace="http://www.onvif.org/ver10/display/wsdl", IsWrapped=true)]
    public partial class SetPaneConfigurationsResponse {

        public SetPaneConfigurationsResponse() {
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetPaneConfiguration", WrapperNamespace="http://www.onvif.org/ver10/display/wsdl", IsWrapped=true)]
    public partial class SetPaneConfigurationRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/display/wsdl", Order=0)]
        public string VideoOutput;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/display/wsdl", Order=1)]
        public PaneConfiguration PaneConfiguration;

        public SetPaneConfigurationRequest() {
        }

        public SetPaneConfigurationRequest(string VideoOutput, PaneConfiguration PaneConfiguration) {
            this.VideoOutput = VideoOutput;
            this.PaneConfiguration = PaneConfiguration;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetPaneConfigurationResponse", WrapperNamespace="http://www.onvif.org/ver10/display/wsdl", IsWrapped=true)]
    public partial class SetPaneConfigurationResponse {

        public SetPaneConfigurationResponse() {
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreatePaneConfiguration", WrapperNamespace="http://www.onvif.org/ver10/display/wsdl", IsWrapped=true)]
    public partial class CreatePaneConfigurationRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/display/wsdl", Order=0)]
        public string VideoOutput;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/display/wsdl", Order=1)]
        public PaneConfiguration PaneConfiguration;

        public CreatePaneConfigurationRequest() {
        }

        public CreatePaneConfigurationRequest(string VideoOutput, PaneConfiguration PaneConfiguration) {
            this.VideoOutput = VideoOutput;
            this.PaneConfiguration = PaneConfiguration;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreatePaneConfigurationResponse", WrapperNamespace="http://www.onvif.org/ver10/display/wsdl", IsWrapped=true)]
    public partial class CreatePaneConfigurationResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/display/wsdl", Order=0)]
        public string PaneToken;

        public CreatePaneConfigurationResponse() {
        }

        public CreatePaneConfigurationResponse(string PaneToken) {
            this.PaneToken = PaneToken;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeletePaneConfiguration", WrapperNamespace="http://www.onvif.org/ver10/display/wsdl", IsWrapped=true)]
    public partial class DeletePaneConfigurationRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/display/wsdl", Order=0)]
        public string VideoOutput;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/display/wsdl", Order=1)]
        public string PaneToken;

        public DeletePaneConfigurationRequest() {
        }

        public DeletePaneConfigurationRequest(string VideoOutput, string PaneToken) {
            this.VideoOutput = VideoOutput;
            this.PaneToken = PaneToken;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeletePaneConfigurationResponse", WrapperNamespace="http://www.onvif.org/ver10/display/wsdl", IsWrapped=true)]
    public partial class DeletePaneConfigurationResponse {

        public DeletePaneConfigurationResponse() {
        }
    }
}
