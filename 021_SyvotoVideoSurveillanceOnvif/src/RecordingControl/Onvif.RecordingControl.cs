namespace Syvoto.VideoSurveillance.Onvif.RecordingControl {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.onvif.org/ver10/schema")]
    public enum TrackType {
        
        Video,
        
        Audio,
        
        Metadata,
        
        Extended,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.onvif.org/ver10/recording/wsdl", ConfigurationName="Onvif.RecordingControl.RecordingPort")]
    public interface RecordingPort {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/recording/wsdl/GetServiceCapabilities", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Syvoto.VideoSurveillance.Onvif.RecordingControl.GetServiceCapabilitiesResponse GetServiceCapabilities(Syvoto.VideoSurveillance.Onvif.RecordingControl.GetServiceCapabilitiesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/recording/wsdl/GetServiceCapabilities", ReplyAction="*")]
        System.IAsyncResult BeginGetServiceCapabilities(Syvoto.VideoSurveillance.Onvif.RecordingControl.GetServiceCapabilitiesRequest request, System.AsyncCallback callback, object asyncState);
        
        Syvoto.VideoSurveillance.Onvif.RecordingControl.GetServiceCapabilitiesResponse EndGetServiceCapabilities(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/recording/wsdl/CreateRecording", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Syvoto.VideoSurveillance.Onvif.RecordingControl.CreateRecordingResponse CreateRecording(Syvoto.VideoSurveillance.Onvif.RecordingControl.CreateRecordingRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/recording/wsdl/CreateRecording", ReplyAction="*")]
        System.IAsyncResult BeginCreateRecording(Syvoto.VideoSurveillance.Onvif.RecordingControl.CreateRecordingRequest request, System.AsyncCallback callback, object asyncState);
        
        Syvoto.VideoSurveillance.Onvif.RecordingControl.CreateRecordingResponse EndCreateRecording(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/recording/wsdl/DeleteRecording", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Syvoto.VideoSurveillance.Onvif.RecordingControl.DeleteRecordingResponse DeleteRecording(Syvoto.VideoSurveillance.Onvif.RecordingControl.DeleteRecordingRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/recording/wsdl/DeleteRecording", ReplyAction="*")]
        System.IAsyncResult BeginDeleteRecording(Syvoto.VideoSurveillance.Onvif.RecordingControl.DeleteRecordingRequest request, System.AsyncCallback callback, object asyncState);
        
        Syvoto.VideoSurveillance.Onvif.RecordingControl.DeleteRecordingResponse EndDeleteRecording(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/recording/wsdl/GetRecordings", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Syvoto.VideoSurveillance.Onvif.RecordingControl.GetRecordingsResponse GetRecordings(Syvoto.VideoSurveillance.Onvif.RecordingControl.GetRecordingsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/recording/wsdl/GetRecordings", ReplyAction="*")]
        System.IAsyncResult BeginGetRecordings(Syvoto.VideoSurveillance.Onvif.RecordingControl.GetRecordingsRequest request, System.AsyncCallback callback, object asyncState);
        
        Syvoto.VideoSurveillance.Onvif.RecordingControl.GetRecordingsResponse EndGetRecordings(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/recording/wsdl/SetRecordingConfiguration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Syvoto.VideoSurveillance.Onvif.RecordingControl.SetRecordingConfigurationResponse SetRecordingConfiguration(Syvoto.VideoSurveillance.Onvif.RecordingControl.SetRecordingConfigurationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/recording/wsdl/SetRecordingConfiguration", ReplyAction="*")]
        System.IAsyncResult BeginSetRecordingConfiguration(Syvoto.VideoSurveillance.Onvif.RecordingControl.SetRecordingConfigurationRequest request, System.AsyncCallback callback, object asyncState);
        
        Syvoto.VideoSurveillance.Onvif.RecordingControl.SetRecordingConfigurationResponse EndSetRecordingConfiguration(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/recording/wsdl/GetRecordingConfiguration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Syvoto.VideoSurveillance.Onvif.RecordingControl.GetRecordingConfigurationResponse GetRecordingConfiguration(Syvoto.VideoSurveillance.Onvif.RecordingControl.GetRecordingConfigurationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/recording/wsdl/GetRecordingConfiguration", ReplyAction="*")]
        System.IAsyncResult BeginGetRecordingConfiguration(Syvoto.VideoSurveillance.Onvif.RecordingControl.GetRecordingConfigurationRequest request, System.AsyncCallback callback, object asyncState);
        
        Syvoto.VideoSurveillance.Onvif.RecordingControl.GetRecordingConfigurationResponse EndGetRecordingConfiguration(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/recording/wsdl/GetRecordingOptions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Syvoto.VideoSurveillance.Onvif.RecordingControl.GetRecordingOptionsResponse GetRecordingOptions(Syvoto.VideoSurveillance.Onvif.RecordingControl.GetRecordingOptionsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/recording/wsdl/GetRecordingOptions", ReplyAction="*")]
        System.IAsyncResult BeginGetRecordingOptions(Syvoto.VideoSurveillance.Onvif.RecordingControl.GetRecordingOptionsRequest request, System.AsyncCallback callback, object asyncState);
        
        Syvoto.VideoSurveillance.Onvif.RecordingControl.GetRecordingOptionsResponse EndGetRecordingOptions(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/recording/wsdl/CreateTrack", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Syvoto.VideoSurveillance.Onvif.RecordingControl.CreateTrackResponse CreateTrack(Syvoto.VideoSurveillance.Onvif.RecordingControl.CreateTrackRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/recording/wsdl/CreateTrack", ReplyAction="*")]
        System.IAsyncResult BeginCreateTrack(Syvoto.VideoSurveillance.Onvif.RecordingControl.CreateTrackRequest request, System.AsyncCallback callback, object asyncState);
        
        Syvoto.VideoSurveillance.Onvif.RecordingControl.CreateTrackResponse EndCreateTrack(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/recording/wsdl/DeleteTrack", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Syvoto.VideoSurveillance.Onvif.RecordingControl.DeleteTrackResponse DeleteTrack(Syvoto.VideoSurveillance.Onvif.RecordingControl.DeleteTrackRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/recording/wsdl/DeleteTrack", ReplyAction="*")]
        System.IAsyncResult BeginDeleteTrack(Syvoto.VideoSurveillance.Onvif.RecordingControl.DeleteTrackRequest request, System.AsyncCallback callback, object asyncState);
        
        Syvoto.VideoSurveillance.Onvif.RecordingControl.DeleteTrackResponse EndDeleteTrack(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/recording/wsdl/GetTrackConfiguration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Syvoto.VideoSurveillance.Onvif.RecordingControl.GetTrackConfigurationResponse GetTrackConfiguration(Syvoto.VideoSurveillance.Onvif.RecordingControl.GetTrackConfigurationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/recording/wsdl/GetTrackConfiguration", ReplyAction="*")]
        System.IAsyncResult BeginGetTrackConfiguration(Syvoto.VideoSurveillance.Onvif.RecordingControl.GetTrackConfigurationRequest request, System.AsyncCallback callback, object asyncState);
        
        Syvoto.VideoSurveillance.Onvif.RecordingControl.GetTrackConfigurationResponse EndGetTrackConfiguration(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/recording/wsdl/SetTrackConfiguration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Syvoto.VideoSurveillance.Onvif.RecordingControl.SetTrackConfigurationResponse SetTrackConfiguration(Syvoto.VideoSurveillance.Onvif.RecordingControl.SetTrackConfigurationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/recording/wsdl/SetTrackConfiguration", ReplyAction="*")]
        System.IAsyncResult BeginSetTrackConfiguration(Syvoto.VideoSurveillance.Onvif.RecordingControl.SetTrackConfigurationRequest request, System.AsyncCallback callback, object asyncState);
        
        Syvoto.VideoSurveillance.Onvif.RecordingControl.SetTrackConfigurationResponse EndSetTrackConfiguration(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/recording/wsdl/CreateRecordingJob", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Syvoto.VideoSurveillance.Onvif.RecordingControl.CreateRecordingJobResponse CreateRecordingJob(Syvoto.VideoSurveillance.Onvif.RecordingControl.CreateRecordingJobRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/recording/wsdl/CreateRecordingJob", ReplyAction="*")]
        System.IAsyncResult BeginCreateRecordingJob(Syvoto.VideoSurveillance.Onvif.RecordingControl.CreateRecordingJobRequest request, System.AsyncCallback callback, object asyncState);
        
        Syvoto.VideoSurveillance.Onvif.RecordingControl.CreateRecordingJobResponse EndCreateRecordingJob(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/recording/wsdl/DeleteRecordingJob", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Syvoto.VideoSurveillance.Onvif.RecordingControl.DeleteRecordingJobResponse DeleteRecordingJob(Syvoto.VideoSurveillance.Onvif.RecordingControl.DeleteRecordingJobRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/recording/wsdl/DeleteRecordingJob", ReplyAction="*")]
        System.IAsyncResult BeginDeleteRecordingJob(Syvoto.VideoSurveillance.Onvif.RecordingControl.DeleteRecordingJobRequest request, System.AsyncCallback callback, object asyncState);
        
        Syvoto.VideoSurveillance.Onvif.RecordingControl.DeleteRecordingJobResponse EndDeleteRecordingJob(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/recording/wsdl/GetRecordingJobs", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Syvoto.VideoSurveillance.Onvif.RecordingControl.GetRecordingJobsResponse GetRecordingJobs(Syvoto.VideoSurveillance.Onvif.RecordingControl.GetRecordingJobsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/recording/wsdl/GetRecordingJobs", ReplyAction="*")]
        System.IAsyncResult BeginGetRecordingJobs(Syvoto.VideoSurveillance.Onvif.RecordingControl.GetRecordingJobsRequest request, System.AsyncCallback callback, object asyncState);
        
        Syvoto.VideoSurveillance.Onvif.RecordingControl.GetRecordingJobsResponse EndGetRecordingJobs(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/recording/wsdl/SetRecordingJobConfiguration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Syvoto.VideoSurveillance.Onvif.RecordingControl.SetRecordingJobConfigurationResponse SetRecordingJobConfiguration(Syvoto.VideoSurveillance.Onvif.RecordingControl.SetRecordingJobConfigurationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/recording/wsdl/SetRecordingJobConfiguration", ReplyAction="*")]
        System.IAsyncResult BeginSetRecordingJobConfiguration(Syvoto.VideoSurveillance.Onvif.RecordingControl.SetRecordingJobConfigurationRequest request, System.AsyncCallback callback, object asyncState);
        
        Syvoto.VideoSurveillance.Onvif.RecordingControl.SetRecordingJobConfigurationResponse EndSetRecordingJobConfiguration(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/recording/wsdl/GetRecordingJobConfiguration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Syvoto.VideoSurveillance.Onvif.RecordingControl.GetRecordingJobConfigurationResponse GetRecordingJobConfiguration(Syvoto.VideoSurveillance.Onvif.RecordingControl.GetRecordingJobConfigurationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/recording/wsdl/GetRecordingJobConfiguration", ReplyAction="*")]
        System.IAsyncResult BeginGetRecordingJobConfiguration(Syvoto.VideoSurveillance.Onvif.RecordingControl.GetRecordingJobConfigurationRequest request, System.AsyncCallback callback, object asyncState);
        
        Syvoto.VideoSurveillance.Onvif.RecordingControl.GetRecordingJobConfigurationResponse EndGetRecordingJobConfiguration(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/recording/wsdl/SetRecordingJobMode", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Syvoto.VideoSurveillance.Onvif.RecordingControl.SetRecordingJobModeResponse SetRecordingJobMode(Syvoto.VideoSurveillance.Onvif.RecordingControl.SetRecordingJobModeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/recording/wsdl/SetRecordingJobMode", ReplyAction="*")]
        System.IAsyncResult BeginSetRecordingJobMode(Syvoto.VideoSurveillance.Onvif.RecordingControl.SetRecordingJobModeRequest request, System.AsyncCallback callback, object asyncState);
        
        Syvoto.VideoSurveillance.Onvif.RecordingControl.SetRecordingJobModeResponse EndSetRecordingJobMode(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/recording/wsdl/GetRecordingJobState", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Syvoto.VideoSurveillance.Onvif.RecordingControl.GetRecordingJobStateResponse GetRecordingJobState(Syvoto.VideoSurveillance.Onvif.RecordingControl.GetRecordingJobStateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/recording/wsdl/GetRecordingJobState", ReplyAction="*")]
        System.IAsyncResult BeginGetRecordingJobState(Syvoto.VideoSurveillance.Onvif.RecordingControl.GetRecordingJobStateRequest request, System.AsyncCallback callback, object asyncState);
        
        Syvoto.VideoSurveillance.Onvif.RecordingControl.GetRecordingJobStateResponse EndGetRecordingJobState(System.IAsyncResult result);
    }
}
