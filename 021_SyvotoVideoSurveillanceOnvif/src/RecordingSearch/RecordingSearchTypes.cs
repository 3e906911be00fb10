// ONVIF recording search service (ver10/search/wsdl): the message and data types of SearchPort.
namespace Syvoto.VideoSurveillance.Onvif.RecordingSearch {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.onvif.org/ver10/search/wsdl")]
    public partial class Capabilities {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool MetadataSearch { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool GeneralStartEvents { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.onvif.org/ver10/schema")]
    public partial class RecordingSummary {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public System.DateTime DataFrom { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public System.DateTime DataUntil { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int NumberRecordings { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.onvif.org/ver10/schema")]
    public partial class RecordingInformation {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string RecordingToken { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public RecordingSourceInformation Source { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public System.DateTime EarliestRecording { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EarliestRecordingSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public System.DateTime LatestRecording { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LatestRecordingSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string Content { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Track", Order=5)]
        public TrackInformation[] Track { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public RecordingStatus RecordingStatus { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.onvif.org/ver10/schema")]
    public partial class RecordingSourceInformation {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string SourceId { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Name { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Location { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string Description { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string Address { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.onvif.org/ver10/schema")]
    public partial class TrackInformation {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string TrackToken { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public TrackType TrackType { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Description { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public System.DateTime DataFrom { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public System.DateTime DataTo { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.onvif.org/ver10/schema")]
    public partial class MediaAttributes {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string RecordingToken { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public System.DateTime From { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public System.DateTime Until { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.onvif.org/ver10/schema")]
    public partial class SearchScope {
        [System.Xml.Serialization.XmlElementAttribute("IncludedSources", Order=0)]
        public SourceReference[] IncludedSources { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("IncludedRecordings", Order=1)]
        public string[] IncludedRecordings { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string RecordingInformationFilter { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.onvif.org/ver10/schema")]
    public partial class SourceReference {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Token { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Type { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EventFilter))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://docs.oasis-open.org/wsn/b-2")]
    public partial class FilterType {
        [System.Xml.Serialization.XmlAnyElementAttribute(Order=0)]
        public System.Xml.XmlElement[] Any { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.onvif.org/ver10/schema")]
    public partial class EventFilter : FilterType {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.onvif.org/ver10/schema")]
    public partial class PTZPositionFilter {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool EnterOrExit { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.onvif.org/ver10/schema")]
    public partial class MetadataFilter {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string MetadataStreamFilter { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.onvif.org/ver10/schema")]
    public partial class FindRecordingResultList {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public SearchState SearchState { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("RecordingInformation", Order=1)]
        public RecordingInformation[] RecordingInformation { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.onvif.org/ver10/schema")]
    public partial class FindEventResultList {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public SearchState SearchState { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Result", Order=1)]
        public FindEventResult[] Result { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.onvif.org/ver10/schema")]
    public partial class FindEventResult {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string RecordingToken { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string TrackToken { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public System.DateTime Time { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool StartStateEvent { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.onvif.org/ver10/schema")]
    public partial class FindPTZPositionResultList {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public SearchState SearchState { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Result", Order=1)]
        public FindPTZPositionResult[] Result { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.onvif.org/ver10/schema")]
    public partial class FindPTZPositionResult {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string RecordingToken { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string TrackToken { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public System.DateTime Time { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.onvif.org/ver10/schema")]
    public partial class FindMetadataResultList {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public SearchState SearchState { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Result", Order=1)]
        public FindMetadataResult[] Result { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.onvif.org/ver10/schema")]
    public partial class FindMetadataResult {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string RecordingToken { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string TrackToken { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public System.DateTime Time { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetServiceCapabilities", WrapperNamespace="http://www.onvif.org/ver10/search/wsdl", IsWrapped=true)]
    public partial class GetServiceCapabilitiesRequest {

        public GetServiceCapabilitiesRequest() {
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetServiceCapabilitiesResponse", WrapperNamespace="http://www.onvif.org/ver10/search/wsdl", IsWrapped=true)]
    public partial class GetServiceCapabilitiesResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/search/wsdl", Order=0)]
        public Capabilities Capabilities;

        public GetServiceCapabilitiesResponse() {
        }

        public GetServiceCapabilitiesResponse(Capabilities Capabilities) {
            this.Capabilities = Capabilities;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetRecordingSummary", WrapperNamespace="http://www.onvif.org/ver10/search/wsdl", IsWrapped=true)]
    public partial class GetRecordingSummaryRequest {

        public GetRecordingSummaryRequest() {
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetRecordingSummaryResponse", WrapperNamespace="http://www.onvif.org/ver10/search/wsdl", IsWrapped=true)]
    public partial class GetRecordingSummaryResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/search/wsdl", Order=0)]
        public RecordingSummary Summary;

        public GetRecordingSummaryResponse() {
        }

        public GetRecordingSummaryResponse(RecordingSummary Summary) {
            this.Summary = Summary;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetRecordingInformation", WrapperNamespace="http://www.onvif.org/ver10/search/wsdl", IsWrapped=true)]
    public partial class GetRecordingInformationRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/search/wsdl", Order=0)]
        public string RecordingToken;

        public GetRecordingInformationRequest() {
        }

        public GetRecordingInformationRequest(string RecordingToken) {
            this.RecordingToken = RecordingToken;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetRecordingInformationResponse", WrapperNamespace="http://www.onvif.org/ver10/search/wsdl", IsWrapped=true)]
    public partial class GetRecordingInformationResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/search/wsdl", Order=0)]
        public RecordingInformation RecordingInformation;

        public GetRecordingInformationResponse() {
        }

        public GetRecordingInformationResponse(RecordingInformation RecordingInformation) {
            this.RecordingInformation = RecordingInformation;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetMediaAttributes", WrapperNamespace="http://www.onvif.org/ver10/search/wsdl", IsWrapped=true)]
    public partial class GetMediaAttributesRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/search/wsdl", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("RecordingTokens")]
        public string[] RecordingTokens;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/search/wsdl", Order=1)]
        public System.DateTime Time;

        public GetMediaAttributesRequest() {
        }

        public GetMediaAttributesRequest(string[] RecordingTokens, System.DateTime Time) {
            this.RecordingTokens = RecordingTokens;
            this.Time = Time;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetMediaAttributesResponse", WrapperNamespace="http://www.onvif.org/ver10/search/wsdl", IsWrapped=true)]
    public partial class GetMediaAttributesResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/search/wsdl", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("MediaAttributes")]
        public MediaAttributes[] MediaAttributes;

        public GetMediaAttributesResponse() {
        }

        public GetMediaAttributesResponse(MediaAttributes[] MediaAttributes) {
            this.MediaAttributes = MediaAttributes;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="FindRecordings", WrapperNamespace="http://www.onvif.org/ver10/search/wsdl", IsWrapped=true)]
    public partial class FindRecordingsRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/search/wsdl", Order=0)]
        public SearchScope Scope;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/search/wsdl", Order=1)]
        public int MaxMatches;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/search/wsdl", Order=2)]
        public string KeepAliveTime;

        public FindRecordingsRequest() {
        }

        public FindRecordingsRequest(SearchScope Scope, int MaxMatches, string KeepAliveTime) {
            this.Scope = Scope;
            this.MaxMatches = MaxMatches;
            this.KeepAliveTime = KeepAliveTime;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="FindRecordingsResponse", WrapperNamespace="http://www.onvif.org/ver10/search/wsdl", IsWrapped=true)]
    public partial class FindRecordingsResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/search/wsdl", Order=0)]
        public string SearchToken;

        public FindRecordingsResponse() {
        }

        public FindRecordingsResponse(string SearchToken) {
            this.SearchToken = SearchToken;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetRecordingSearchResults", WrapperNamespace="http://www.onvif.org/ver10/search/wsdl", IsWrapped=true)]
    public partial class GetRecordingSearchResultsRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/search/wsdl", Order=0)]
        public string SearchToken;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/search/wsdl", Order=1)]
        public int MinResults;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/search/wsdl", Order=2)]
        public int MaxResults;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/search/wsdl", Order=3)]
        public string WaitTime;

        public GetRecordingSearchResultsRequest() {
        }

        public GetRecordingSearchResultsRequest(string SearchToken, int MinResults, int MaxResults, string WaitTime) {
            this.SearchToken = SearchToken;
            this.MinResults = MinResults;
            this.MaxResults = MaxResults;
            this.WaitTime = WaitTime;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetRecordingSearchResultsResponse", WrapperNamespace="http://www.onvif.org/ver10/search/wsdl", IsWrapped=true)]
    public partial class GetRecordingSearchResultsResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/search/wsdl", Order=0)]
        public FindRecordingResultList ResultList;

        public GetRecordingSearchResultsResponse() {
        }

        public GetRecordingSearchResultsResponse(FindRecordingResultList ResultList) {
            this.ResultList = ResultList;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="FindEvents", WrapperNamespace="http://www.onvif.org/ver10/search/wsdl", IsWrapped=true)]
    public partial class FindEventsRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/search/wsdl", Order=0)]
        public System.DateTime StartPoint;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/search/wsdl", Order=1)]
        public System.DateTime EndPoint;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/search/wsdl", Order=2)]
        public SearchScope Scope;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/search/wsdl", Order=3)]
        public EventFilter SearchFilter;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/search/wsdl", Order=4)]
        public bool IncludeStartState;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/search/wsdl", Order=5)]
        public int MaxMatches;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/search/wsdl", Order=6)]
        public string KeepAliveTime;

        public FindEventsRequest() {
        }

        public FindEventsRequest(System.DateTime StartPoint, System.DateTime EndPoint, SearchScope Scope, EventFilter SearchFilter, bool IncludeStartState, int MaxMatches, string KeepAliveTime) {
            this.StartPoint = StartPoint;
            this.EndPoint = EndPoint;
            this.Scope = Scope;
            this.SearchFilter = SearchFilter;
            this.IncludeStartState = IncludeStartState;
            this.MaxMatches = MaxMatches;
            this.KeepAliveTime = KeepAliveTime;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="FindEventsResponse", WrapperNamespace="http://www.onvif.org/ver10/search/wsdl", IsWrapped=true)]
    public partial class FindEventsResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/search/wsdl", Order=0)]
        public string SearchToken;

        public FindEventsResponse() {
        }

        public FindEventsResponse(string SearchToken) {
            this.SearchToken = SearchToken;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetEventSearchResults", WrapperNamespace="http://www.onvif.org/ver10/search/wsdl", IsWrapped=true)]
    public partial class GetEventSearchResultsRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/search/wsdl", Order=0)]
        public string SearchToken;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/search/wsdl", Order=1)]
        public int MinResults;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/search/wsdl", Order=2)]
        public int MaxResults;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/search/wsdl", Order=3)]
        public string WaitTime;

        public GetEventSearchResultsRequest() {
        }

        public GetEventSearchResultsRequest(string SearchToken, int MinResults, int MaxResults, string WaitTime) {
            this.SearchToken = SearchToken;
            this.MinResults = MinResults;
            this.MaxResults = MaxResults;
            this.WaitTime = WaitTime;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetEventSearchResultsResponse", WrapperNamespace="http://www.onvif.org/ver10/search/wsdl", IsWrapped=true)]
    public partial class GetEventSearchResultsResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/search/wsdl", Order=0)]
        public FindEventResultList ResultList;

        public GetEventSearchResultsResponse() {
        }

        public GetEventSearchResultsResponse(FindEventResultList ResultList) {
            this.ResultList = ResultList;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="FindPTZPosition", WrapperNamespace="http://www.onvif.org/ver10/search/wsdl", IsWrapped=true)]
    public partial class FindPTZPositionRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/search/wsdl", Order=0)]
        public System.DateTime StartPoint;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/search/wsdl", Order=1)]
        public System.DateTime EndPoint;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/search/wsdl", Order=2)]
        public SearchScope Scope;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/search/wsdl", Order=3)]
        public PTZPositionFilter SearchFilter;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/search/wsdl", Order=4)]
        public int MaxMatches;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/search/wsdl", Order=5)]
        public string KeepAliveTime;

        public FindPTZPositionRequest() {
        }

        public FindPTZPositionRequest(System.DateTime StartPoint, System.DateTime EndPoint, SearchScope Scope, PTZPositionFilter SearchFilter, int MaxMatches, string KeepAliveTime) {
            this.StartPoint = StartPoint;
            this.EndPoint = EndPoint;
            this.Scope = Scope;
            this.SearchFilter = SearchFilter;
            this.MaxMatches = MaxMatches;
            this.KeepAliveTime = KeepAliveTime;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="FindPTZPositionResponse", WrapperNamespace="http://www.onvif.org/ver10/search/wsdl", IsWrapped=true)]
    public partial class FindPTZPositionResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/search/wsdl", Order=0)]
        public string SearchToken;

        public FindPTZPositionResponse() {
        }

        public FindPTZPositionResponse(string SearchToken) {
            this.SearchToken = SearchToken;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPTZPositionSearchResults", WrapperNamespace="http://www.onvif.org/ver10/search/wsdl", IsWrapped=true)]
    public partial class GetPTZPositionSearchResultsRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/search/wsdl", Order=0)]
        public string SearchToken;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/search/wsdl", Order=1)]
        public int MinResults;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/search/wsdl", Order=2)]
        public int MaxResults;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/search/wsdl", Order=3)]
        public string WaitTime;

        public GetPTZPositionSearchResultsRequest() {
        }

        public GetPTZPositionSearchResultsRequest(string SearchToken, int MinResults, int MaxResults, string WaitTime) {
            this.SearchToken = SearchToken;
            this.MinResults = MinResults;
            this.MaxResults = MaxResults;
            this.WaitTime = WaitTime;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPTZPositionSearchResultsResponse", WrapperNamespace="http://www.onvif.org/ver10/search/wsdl", IsWrapped=true)]
    public partial class GetPTZPositionSearchResultsResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/search/wsdl", Order=0)]
        public FindPTZPositionResultList ResultList;

        public GetPTZPositionSearchResultsResponse() {
        }

        public GetPTZPositionSearchResultsResponse(FindPTZPositionResultList ResultList) {
            this.ResultList = ResultList;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSearchState", WrapperNamespace="http://www.onvif.org/ver10/search/wsdl", IsWrapped=true)]
    public partial class GetSearchStateRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/search/wsdl", Order=0)]
        public string SearchToken;

        public GetSearchStateRequest() {
        }

        public GetSearchStateRequest(string SearchToken) {
            this.SearchToken = SearchToken;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSearchStateResponse", WrapperNamespace="http://www.onvif.org/ver10/search/wsdl", IsWrapped=true)]
    public partial class GetSearchStateResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/search/wsdl", Order=0)]
        public SearchState State;

        public GetSearchStateResponse() {
        }

        public GetSearchStateResponse(SearchState State) {
            this.State = State;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="EndSearch", WrapperNamespace="http://www.onvif.org/ver10/search/wsdl", IsWrapped=true)]
    public partial class EndSearchRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/search/wsdl", Order=0)]
        public string SearchToken;

        public EndSearchRequest() {
        }

        public EndSearchRequest(string SearchToken) {
            this.SearchToken = SearchToken;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="EndSearchResponse", WrapperNamespace="http://www.onvif.org/ver10/search/wsdl", IsWrapped=true)]
    public partial class EndSearchResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/search/wsdl", Order=0)]
        public System.DateTime Endpoint;

        public EndSearchResponse() {
        }

        public EndSearchResponse(System.DateTime Endpoint) {
            this.Endpoint = Endpoint;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="FindMetadata", WrapperNamespace="http://www.onvif.org/ver10/search/wsdl", IsWrapped=true)]
    public partial class FindMetadataRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/search/wsdl", Order=0)]
        public System.DateTime StartPoint;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/search/wsdl", Order=1)]
        public System.DateTime EndPoint;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/search/wsdl", Order=2)]
        public SearchScope Scope;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/search/wsdl", Order=3)]
        public MetadataFilter MetadataFilter;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/search/wsdl", Order=4)]
        public int MaxMatches;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/search/wsdl", Order=5)]
        public string KeepAliveTime;

        public FindMetadataRequest() {
        }

        public FindMetadataRequest(System.DateTime StartPoint, System.DateTime EndPoint, SearchScope Scope, MetadataFilter MetadataFilter, int MaxMatches, string KeepAliveTime) {
            this.StartPoint = StartPoint;
            this.EndPoint = EndPoint;
            this.Scope = Scope;
            this.MetadataFilter = MetadataFilter;
            this.MaxMatches = MaxMatches;
            this.KeepAliveTime = KeepAliveTime;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="FindMetadataResponse", WrapperNamespace="http://www.onvif.org/ver10/search/wsdl", IsWrapped=true)]
    public partial class FindMetadataResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/search/wsdl", Order=0)]
        public string SearchToken;

        public FindMetadataResponse() {
        }

        public FindMetadataResponse(string SearchToken) {
            this.SearchToken = SearchToken;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetMetadataSearchResults", WrapperNamespace="http://www.onvif.org/ver10/search/wsdl", IsWrapped=true)]
    public partial class GetMetadataSearchResultsRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/search/wsdl", Order=0)]
        public string SearchToken;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/search/wsdl", Order=1)]
        public int MinResults;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/search/wsdl", Order=2)]
        public int MaxResults;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/search/wsdl", Order=3)]
        public string WaitTime;

        public GetMetadataSearchResultsRequest() {
        }

        public GetMetadataSearchResultsRequest(string SearchToken, int MinResults, int MaxResults, string WaitTime) {
            this.SearchToken = SearchToken;
            this.MinResults = MinResults;
            this.MaxResults = MaxResults;
            this.WaitTime = WaitTime;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetMetadataSearchResultsResponse", WrapperNamespace="http://www.onvif.org/ver10/search/wsdl", IsWrapped=true)]
    public partial class GetMetadataSearchResultsResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/search/wsdl", Order=0)]
        public FindMetadataResultList ResultList;

        public GetMetadataSearchResultsResponse() {
        }

        public GetMetadataSearchResultsResponse(FindMetadataResultList ResultList) {
            this.ResultList = ResultList;
        }
    }
}
