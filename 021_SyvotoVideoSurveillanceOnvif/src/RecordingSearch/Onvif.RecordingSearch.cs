namespace Syvoto.VideoSurveillance.Onvif.RecordingSearch {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.onvif.org/ver10/schema")]
    public enum SearchState {
        
        Queued,
        
        Searching,
        
        Completed,
        
        Unknown,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.onvif.org/ver10/schema")]
    public enum VideoEncoding {
        
        JPEG,
        
        MPEG4,
        
        H264,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.onvif.org/ver10/schema")]
    public enum AudioEncoding {
        
        G711,
        
        G726,
        
        AAC,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.onvif.org/ver10/schema")]
    public enum TrackType {
        
        Video,
        
        Audio,
        
        Metadata,
        
        Extended,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.onvif.org/ver10/schema")]
    public enum RecordingStatus {
        
        Initiated,
        
        Recording,
        
        Stopped,
        
        Removing,
        
        Removed,
        
        Unknown,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.onvif.org/ver10/search/wsdl", ConfigurationName="Onvif.RecordingSearch.SearchPort")]
    public interface SearchPort {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/search/wsdl/GetServiceCapabilities", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.RecordingSearch.FilterType))]
        Syvoto.VideoSurveillance.Onvif.RecordingSearch.GetServiceCapabilitiesResponse GetServiceCapabilities(Syvoto.VideoSurveillance.Onvif.RecordingSearch.GetServiceCapabilitiesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/search/wsdl/GetServiceCapabilities", ReplyAction="*")]
        System.IAsyncResult BeginGetServiceCapabilities(Syvoto.VideoSurveillance.Onvif.RecordingSearch.GetServiceCapabilitiesRequest request, System.AsyncCallback callback, object asyncState);
        
        Syvoto.VideoSurveillance.Onvif.RecordingSearch.GetServiceCapabilitiesResponse EndGetServiceCapabilities(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/search/wsdl/GetRecordingSummary", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.RecordingSearch.FilterType))]
        Syvoto.VideoSurveillance.Onvif.RecordingSearch.GetRecordingSummaryResponse GetRecordingSummary(Syvoto.VideoSurveillance.Onvif.RecordingSearch.GetRecordingSummaryRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/search/wsdl/GetRecordingSummary", ReplyAction="*")]
        System.IAsyncResult BeginGetRecordingSummary(Syvoto.VideoSurveillance.Onvif.RecordingSearch.GetRecordingSummaryRequest request, System.AsyncCallback callback, object asyncState);
        
        Syvoto.VideoSurveillance.Onvif.RecordingSearch.GetRecordingSummaryResponse EndGetRecordingSummary(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/search/wsdl/GetRecordingInformation", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.RecordingSearch.FilterType))]
        Syvoto.VideoSurveillance.Onvif.RecordingSearch.GetRecordingInformationResponse GetRecordingInformation(Syvoto.VideoSurveillance.Onvif.RecordingSearch.GetRecordingInformationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/search/wsdl/GetRecordingInformation", ReplyAction="*")]
        System.IAsyncResult BeginGetRecordingInformation(Syvoto.VideoSurveillance.Onvif.RecordingSearch.GetRecordingInformationRequest request, System.AsyncCallback callback, object asyncState);
        
        Syvoto.VideoSurveillance.Onvif.RecordingSearch.GetRecordingInformationResponse EndGetRecordingInformation(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/search/wsdl/GetMediaAttributes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.RecordingSearch.FilterType))]
        Syvoto.VideoSurveillance.Onvif.RecordingSearch.GetMediaAttributesResponse GetMediaAttributes(Syvoto.VideoSurveillance.Onvif.RecordingSearch.GetMediaAttributesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/search/wsdl/GetMediaAttributes", ReplyAction="*")]
        System.IAsyncResult BeginGetMediaAttributes(Syvoto.VideoSurveillance.Onvif.RecordingSearch.GetMediaAttributesRequest request, System.AsyncCallback callback, object asyncState);
        
        Syvoto.VideoSurveillance.Onvif.RecordingSearch.GetMediaAttributesResponse EndGetMediaAttributes(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/search/wsdl/FindRecordings", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.RecordingSearch.FilterType))]
        Syvoto.VideoSurveillance.Onvif.RecordingSearch.FindRecordingsResponse FindRecordings(Syvoto.VideoSurveillance.Onvif.RecordingSearch.FindRecordingsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/search/wsdl/FindRecordings", ReplyAction="*")]
        System.IAsyncResult BeginFindRecordings(Syvoto.VideoSurveillance.Onvif.RecordingSearch.FindRecordingsRequest request, System.AsyncCallback callback, object asyncState);
        
        Syvoto.VideoSurveillance.Onvif.RecordingSearch.FindRecordingsResponse EndFindRecordings(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/search/wsdl/GetRecordingSearchResults", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.RecordingSearch.FilterType))]
        Syvoto.VideoSurveillance.Onvif.RecordingSearch.GetRecordingSearchResultsResponse GetRecordingSearchResults(Syvoto.VideoSurveillance.Onvif.RecordingSearch.GetRecordingSearchResultsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/search/wsdl/GetRecordingSearchResults", ReplyAction="*")]
        System.IAsyncResult BeginGetRecordingSearchResults(Syvoto.VideoSurveillance.Onvif.RecordingSearch.GetRecordingSearchResultsRequest request, System.AsyncCallback callback, object asyncState);
        
        Syvoto.VideoSurveillance.Onvif.RecordingSearch.GetRecordingSearchResultsResponse EndGetRecordingSearchResults(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/search/wsdl/FindEvents", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.RecordingSearch.FilterType))]
        Syvoto.VideoSurveillance.Onvif.RecordingSearch.FindEventsResponse FindEvents(Syvoto.VideoSurveillance.Onvif.RecordingSearch.FindEventsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/search/wsdl/FindEvents", ReplyAction="*")]
        System.IAsyncResult BeginFindEvents(Syvoto.VideoSurveillance.Onvif.RecordingSearch.FindEventsRequest request, System.AsyncCallback callback, object asyncState);
        
        Syvoto.VideoSurveillance.Onvif.RecordingSearch.FindEventsResponse EndFindEvents(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/search/wsdl/GetEventSearchResults", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.RecordingSearch.FilterType))]
        Syvoto.VideoSurveillance.Onvif.RecordingSearch.GetEventSearchResultsResponse GetEventSearchResults(Syvoto.VideoSurveillance.Onvif.RecordingSearch.GetEventSearchResultsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/search/wsdl/GetEventSearchResults", ReplyAction="*")]
        System.IAsyncResult BeginGetEventSearchResults(Syvoto.VideoSurveillance.Onvif.RecordingSearch.GetEventSearchResultsRequest request, System.AsyncCallback callback, object asyncState);
        
        Syvoto.VideoSurveillance.Onvif.RecordingSearch.GetEventSearchResultsResponse EndGetEventSearchResults(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/search/wsdl/FindPTZPosition", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.RecordingSearch.FilterType))]
        Syvoto.VideoSurveillance.Onvif.RecordingSearch.FindPTZPositionResponse FindPTZPosition(Syvoto.VideoSurveillance.Onvif.RecordingSearch.FindPTZPositionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/search/wsdl/FindPTZPosition", ReplyAction="*")]
        System.IAsyncResult BeginFindPTZPosition(Syvoto.VideoSurveillance.Onvif.RecordingSearch.FindPTZPositionRequest request, System.AsyncCallback callback, object asyncState);
        
        Syvoto.VideoSurveillance.Onvif.RecordingSearch.FindPTZPositionResponse EndFindPTZPosition(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/search/wsdl/GetPTZPositionSearchResults", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.RecordingSearch.FilterType))]
        Syvoto.VideoSurveillance.Onvif.RecordingSearch.GetPTZPositionSearchResultsResponse GetPTZPositionSearchResults(Syvoto.VideoSurveillance.Onvif.RecordingSearch.GetPTZPositionSearchResultsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/search/wsdl/GetPTZPositionSearchResults", ReplyAction="*")]
        System.IAsyncResult BeginGetPTZPositionSearchResults(Syvoto.VideoSurveillance.Onvif.RecordingSearch.GetPTZPositionSearchResultsRequest request, System.AsyncCallback callback, object asyncState);
        
        Syvoto.VideoSurveillance.Onvif.RecordingSearch.GetPTZPositionSearchResultsResponse EndGetPTZPositionSearchResults(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/search/wsdl/GetSearchState", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.RecordingSearch.FilterType))]
        Syvoto.VideoSurveillance.Onvif.RecordingSearch.GetSearchStateResponse GetSearchState(Syvoto.VideoSurveillance.Onvif.RecordingSearch.GetSearchStateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/search/wsdl/GetSearchState", ReplyAction="*")]
        System.IAsyncResult BeginGetSearchState(Syvoto.VideoSurveillance.Onvif.RecordingSearch.GetSearchStateRequest request, System.AsyncCallback callback, object asyncState);
        
        Syvoto.VideoSurveillance.Onvif.RecordingSearch.GetSearchStateResponse EndGetSearchState(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/search/wsdl/EndSearch", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.RecordingSearch.FilterType))]
        Syvoto.VideoSurveillance.Onvif.RecordingSearch.EndSearchResponse EndSearch(Syvoto.VideoSurveillance.Onvif.RecordingSearch.EndSearchRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/search/wsdl/EndSearch", ReplyAction="*")]
        System.IAsyncResult BeginEndSearch(Syvoto.VideoSurveillance.Onvif.RecordingSearch.EndSearchRequest request, System.AsyncCallback callback, object asyncState);
        
        Syvoto.VideoSurveillance.Onvif.RecordingSearch.EndSearchResponse EndEndSearch(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/search/wsdl/FindMetadata", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.RecordingSearch.FilterType))]
        Syvoto.VideoSurveillance.Onvif.RecordingSearch.FindMetadataResponse FindMetadata(Syvoto.VideoSurveillance.Onvif.RecordingSearch.FindMetadataRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/search/wsdl/FindMetadata", ReplyAction="*")]
        System.IAsyncResult BeginFindMetadata(Syvoto.VideoSurveillance.Onvif.RecordingSearch.FindMetadataRequest request, System.AsyncCallback callback, object asyncState);
        
        Syvoto.VideoSurveillance.Onvif.RecordingSearch.FindMetadataResponse EndFindMetadata(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/search/wsdl/GetMetadataSearchResults", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.RecordingSearch.FilterType))]
        Syvoto.VideoSurveillance.Onvif.RecordingSearch.GetMetadataSearchResultsResponse GetMetadataSearchResults(Syvoto.VideoSurveillance.Onvif.RecordingSearch.GetMetadataSearchResultsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/search/wsdl/GetMetadataSearchResults", ReplyAction="*")]
        System.IAsyncResult BeginGetMetadataSearchResults(Syvoto.VideoSurveillance.Onvif.RecordingSearch.GetMetadataSearchResultsRequest request, System.AsyncCallback callback, object asyncState);
        
        Syvoto.VideoSurveillance.Onvif.RecordingSearch.GetMetadataSearchResultsResponse EndGetMetadataSearchResults(System.IAsyncResult result);
    }
}
