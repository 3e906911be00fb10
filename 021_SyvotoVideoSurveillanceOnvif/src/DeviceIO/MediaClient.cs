namespace Syvoto.VideoSurveillance.Onvif.DeviceIO {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class MediaClient : System.ServiceModel.ClientBase<Media>, Media {

        public MediaClient() {
        }

        public MediaClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }

        public MediaClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        public MediaClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        public MediaClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        public GetServiceCapabilitiesResponse2 GetServiceCapabilities(GetServiceCapabilitiesRequest2 request) {
            return base.Channel.GetServiceCapabilities(request);
        }

        public System.IAsyncResult BeginGetServiceCapabilities(GetServiceCapabilitiesRequest2 request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetServiceCapabilities(request, callback, asyncState);
        }

        public GetServiceCapabilitiesResponse2 EndGetServiceCapabilities(System.IAsyncResult result) {
            return base.Channel.EndGetServiceCapabilities(result);
        }

        public GetVideoSourcesResponse1 GetVideoSources(GetVideoSourcesRequest1 request) {
            return base.Channel.GetVideoSources(request);
        }

        public System.IAsyncResult BeginGetVideoSources(GetVideoSourcesRequest1 request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetVideoSources(request, callback, asyncState);
        }

        public GetVideoSourcesResponse1 EndGetVideoSources(System.IAsyncResult result) {
            return base.Channel.EndGetVideoSources(result);
        }

        public GetAudioSourcesResponse1 GetAudioSources(GetAudioSourcesRequest1 request) {
            return base.Channel.GetAudioSources(request);
        }

        public System.IAsyncResult BeginGetAudioSources(GetAudioSourcesRequest1 request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAudioSources(request, callback, asyncState);
        }

        public GetAudioSourcesResponse1 EndGetAudioSources(System.IAsyncResult result) {
            return base.Channel.EndGetAudioSources(result);
        }

        public GetAudioOutputsResponse1 GetAudioOutputs(GetAudioOutputsRequest1 request) {
            return base.Channel.GetAudioOutputs(request);
        }

        public System.IAsyncResult BeginGetAudioOutputs(GetAudioOutputsRequest1 request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAudioOutputs(request, callback, asyncState);
        }

        public GetAudioOutputsResponse1 EndGetAudioOutputs(System.IAsyncResult result) {
            return base.Channel.EndGetAudioOutputs(result);
        }

        public CreateProfileResponse CreateProfile(CreateProfileRequest request) {
            return base.Channel.CreateProfile(request);
        }

        public System.IAsyncResult BeginCreateProfile(CreateProfileRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCreateProfile(request, callback, asyncState);
        }

        public CreateProfileResponse EndCreateProfile(System.IAsyncResult result) {
            return base.Channel.EndCreateProfile(result);
        }

        public GetProfileResponse GetProfile(GetProfileRequest request) {
            return base.Channel.GetProfile(request);
        }

        public System.IAsyncResult BeginGetProfile(GetProfileRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetProfile(request, callback, asyncState);
        }

        public GetProfileResponse EndGetProfile(System.IAsyncResult result) {
            return base.Channel.EndGetProfile(result);
        }

        public GetProfilesResponse GetProfiles(GetProfilesRequest request) {
            return base.Channel.GetProfiles(request);
        }

        public System.IAsyncResult BeginGetProfiles(GetProfilesRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetProfiles(request, callback, asyncState);
        }

        public GetProfilesResponse EndGetProfiles(System.IAsyncResult result) {
            return base.Channel.EndGetProfiles(result);
        }

        public AddVideoEncoderConfigurationResponse AddVideoEncoderConfiguration(AddVideoEncoderConfigurationRequest request) {
            return base.Channel.AddVideoEncoderConfiguration(request);
        }

        public System.IAsyncResult BeginAddVideoEncoderConfiguration(AddVideoEncoderConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddVideoEncoderConfiguration(request, callback, asyncState);
        }

        public AddVideoEncoderConfigurationResponse EndAddVideoEncoderConfiguration(System.IAsyncResult result) {
            return base.Channel.EndAddVideoEncoderConfiguration(result);
        }

        public RemoveVideoEncoderConfigurationResponse RemoveVideoEncoderConfiguration(RemoveVideoEncoderConfigurationRequest request) {
            return base.Channel.RemoveVideoEncoderConfiguration(request);
        }

        public System.IAsyncResult BeginRemoveVideoEncoderConfiguration(RemoveVideoEncoderConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRemoveVideoEncoderConfiguration(request, callback, asyncState);
        }

        public RemoveVideoEncoderConfigurationResponse EndRemoveVideoEncoderConfiguration(System.IAsyncResult result) {
            return base.Channel.EndRemoveVideoEncoderConfiguration(result);
        }

        public AddVideoSourceConfigurationResponse AddVideoSourceConfiguration(AddVideoSourceConfigurationRequest request) {
            return base.Channel.AddVideoSourceConfiguration(request);
        }

        public System.IAsyncResult BeginAddVideoSourceConfiguration(AddVideoSourceConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddVideoSourceConfiguration(request, callback, asyncState);
        }

        public AddVideoSourceConfigurationResponse EndAddVideoSourceConfiguration(System.IAsyncResult result) {
            return base.Channel.EndAddVideoSourceConfiguration(result);
        }

        public RemoveVideoSourceConfigurationResponse RemoveVideoSourceConfiguration(RemoveVideoSourceConfigurationRequest request) {
            return base.Channel.RemoveVideoSourceConfiguration(request);
        }

        public System.IAsyncResult BeginRemoveVideoSourceConfiguration(RemoveVideoSourceConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRemoveVideoSourceConfiguration(request, callback, asyncState);
        }

        public RemoveVideoSourceConfigurationResponse EndRemoveVideoSourceConfiguration(System.IAsyncResult result) {
            return base.Channel.EndRemoveVideoSourceConfiguration(result);
        }

        public AddAudioEncoderConfigurationResponse AddAudioEncoderConfiguration(AddAudioEncoderConfigurationRequest request) {
            return base.Channel.AddAudioEncoderConfiguration(request);
        }

        public System.IAsyncResult BeginAddAudioEncoderConfiguration(AddAudioEncoderConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddAudioEncoderConfiguration(request, callback, asyncState);
        }

        public AddAudioEncoderConfigurationResponse EndAddAudioEncoderConfiguration(System.IAsyncResult result) {
            return base.Channel.EndAddAudioEncoderConfiguration(result);
        }

        public RemoveAudioEncoderConfigurationResponse RemoveAudioEncoderConfiguration(RemoveAudioEncoderConfigurationRequest request) {
            return base.Channel.RemoveAudioEncoderConfiguration(request);
        }

        public System.IAsyncResult BeginRemoveAudioEncoderConfiguration(RemoveAudioEncoderConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRemoveAudioEncoderConfiguration(request, callback, asyncState);
        }

        public RemoveAudioEncoderConfigurationResponse EndRemoveAudioEncoderConfiguration(System.IAsyncResult result) {
            return base.Channel.EndRemoveAudioEncoderConfiguration(result);
        }

        public AddAudioSourceConfigurationResponse AddAudioSourceConfiguration(AddAudioSourceConfigurationRequest request) {
            return base.Channel.AddAudioSourceConfiguration(request);
        }

        public System.IAsyncResult BeginAddAudioSourceConfiguration(AddAudioSourceConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddAudioSourceConfiguration(request, callback, asyncState);
        }

        public AddAudioSourceConfigurationResponse EndAddAudioSourceConfiguration(System.IAsyncResult result) {
            return base.Channel.EndAddAudioSourceConfiguration(result);
        }

        public RemoveAudioSourceConfigurationResponse RemoveAudioSourceConfiguration(RemoveAudioSourceConfigurationRequest request) {
            return base.Channel.RemoveAudioSourceConfiguration(request);
        }

        public System.IAsyncResult BeginRemoveAudioSourceConfiguration(RemoveAudioSourceConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRemoveAudioSourceConfiguration(request, callback, asyncState);
        }

        public RemoveAudioSourceConfigurationResponse EndRemoveAudioSourceConfiguration(System.IAsyncResult result) {
            return base.Channel.EndRemoveAudioSourceConfiguration(result);
        }

        public AddPTZConfigurationResponse AddPTZConfiguration(AddPTZConfigurationRequest request) {
            return base.Channel.AddPTZConfiguration(request);
        }

        public System.IAsyncResult BeginAddPTZConfiguration(AddPTZConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddPTZConfiguration(request, callback, asyncState);
        }

        public AddPTZConfigurationResponse EndAddPTZConfiguration(System.IAsyncResult result) {
            return base.Channel.EndAddPTZConfiguration(result);
        }

        public RemovePTZConfigurationResponse RemovePTZConfiguration(RemovePTZConfigurationRequest request) {
            return base.Channel.RemovePTZConfiguration(request);
        }

        public System.IAsyncResult BeginRemovePTZConfiguration(RemovePTZConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRemovePTZConfiguration(request, callback, asyncState);
        }

        public RemovePTZConfigurationResponse EndRemovePTZConfiguration(System.IAsyncResult result) {
            return base.Channel.EndRemovePTZConfiguration(result);
        }

        public AddVideoAnalyticsConfigurationResponse AddVideoAnalyticsConfiguration(AddVideoAnalyticsConfigurationRequest request) {
            return base.Channel.AddVideoAnalyticsConfiguration(request);
        }

        public System.IAsyncResult BeginAddVideoAnalyticsConfiguration(AddVideoAnalyticsConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddVideoAnalyticsConfiguration(request, callback, asyncState);
        }

        public AddVideoAnalyticsConfigurationResponse EndAddVideoAnalyticsConfiguration(System.IAsyncResult result) {
            return base.Channel.EndAddVideoAnalyticsConfiguration(result);
        }

        public RemoveVideoAnalyticsConfigurationResponse RemoveVideoAnalyticsConfiguration(RemoveVideoAnalyticsConfigurationRequest request) {
            return base.Channel.RemoveVideoAnalyticsConfiguration(request);
        }

        public System.IAsyncResult BeginRemoveVideoAnalyticsConfiguration(RemoveVideoAnalyticsConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRemoveVideoAnalyticsConfiguration(request, callback, asyncState);
        }

        public RemoveVideoAnalyticsConfigurationResponse EndRemoveVideoAnalyticsConfiguration(System.IAsyncResult result) {
            return base.Channel.EndRemoveVideoAnalyticsConfiguration(result);
        }

        public AddMetadataConfigurationResponse AddMetadataConfiguration(AddMetadataConfigurationRequest request) {
            return base.Channel.AddMetadataConfiguration(request);
        }

        public System.IAsyncResult BeginAddMetadataConfiguration(AddMetadataConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddMetadataConfiguration(request, callback, asyncState);
        }

        public AddMetadataConfigurationResponse EndAddMetadataConfiguration(System.IAsyncResult result) {
            return base.Channel.EndAddMetadataConfiguration(result);
        }

        public RemoveMetadataConfigurationResponse RemoveMetadataConfiguration(RemoveMetadataConfigurationRequest request) {
            return base.Channel.RemoveMetadataConfiguration(request);
        }

        public System.IAsyncResult BeginRemoveMetadataConfiguration(RemoveMetadataConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRemoveMetadataConfiguration(request, callback, asyncState);
        }

        public RemoveMetadataConfigurationResponse EndRemoveMetadataConfiguration(System.IAsyncResult result) {
            return base.Channel.EndRemoveMetadataConfiguration(result);
        }

        public AddAudioOutputConfigurationResponse AddAudioOutputConfiguration(AddAudioOutputConfigurationRequest request) {
            return base.Channel.AddAudioOutputConfiguration(request);
        }

        public System.IAsyncResult BeginAddAudioOutputConfiguration(AddAudioOutputConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddAudioOutputConfiguration(request, callback, asyncState);
        }

        public AddAudioOutputConfigurationResponse EndAddAudioOutputConfiguration(System.IAsyncResult result) {
            return base.Channel.EndAddAudioOutputConfiguration(result);
        }

        public RemoveAudioOutputConfigurationResponse RemoveAudioOutputConfiguration(RemoveAudioOutputConfigurationRequest request) {
            return base.Channel.RemoveAudioOutputConfiguration(request);
        }

        public System.IAsyncResult BeginRemoveAudioOutputConfiguration(RemoveAudioOutputConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRemoveAudioOutputConfiguration(request, callback, asyncState);
        }

        public RemoveAudioOutputConfigurationResponse EndRemoveAudioOutputConfiguration(System.IAsyncResult result) {
            return base.Channel.EndRemoveAudioOutputConfiguration(result);
        }

        public AddAudioDecoderConfigurationResponse AddAudioDecoderConfiguration(AddAudioDecoderConfigurationRequest request) {
            return base.Channel.AddAudioDecoderConfiguration(request);
        }

        public System.IAsyncResult BeginAddAudioDecoderConfiguration(AddAudioDecoderConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddAudioDecoderConfiguration(request, callback, asyncState);
        }

        public AddAudioDecoderConfigurationResponse EndAddAudioDecoderConfiguration(System.IAsyncResult result) {
            return base.Channel.EndAddAudioDecoderConfiguration(result);
        }

        public RemoveAudioDecoderConfigurationResponse RemoveAudioDecoderConfiguration(RemoveAudioDecoderConfigurationRequest request) {
            return base.Channel.RemoveAudioDecoderConfiguration(request);
        }

        public System.IAsyncResult BeginRemoveAudioDecoderConfiguration(RemoveAudioDecoderConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRemoveAudioDecoderConfiguration(request, callback, asyncState);
        }

        public RemoveAudioDecoderConfigurationResponse EndRemoveAudioDecoderConfiguration(System.IAsyncResult result) {
            return base.Channel.EndRemoveAudioDecoderConfiguration(result);
        }

        public DeleteProfileResponse DeleteProfile(DeleteProfileRequest request) {
            return base.Channel.DeleteProfile(request);
        }

        public System.IAsyncResult BeginDeleteProfile(DeleteProfileRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteProfile(request, callback, asyncState);
        }

        public DeleteProfileResponse EndDeleteProfile(System.IAsyncResult result) {
            return base.Channel.EndDeleteProfile(result);
        }

        public GetVideoSourceConfigurationsResponse GetVideoSourceConfigurations(GetVideoSourceConfigurationsRequest request) {
            return base.Channel.GetVideoSourceConfigurations(request);
        }

        public System.IAsyncResult BeginGetVideoSourceConfigurations(GetVideoSourceConfigurationsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetVideoSourceConfigurations(request, callback, asyncState);
        }

        public GetVideoSourceConfigurationsResponse EndGetVideoSourceConfigurations(System.IAsyncResult result) {
            return base.Channel.EndGetVideoSourceConfigurations(result);
        }

        public GetVideoEncoderConfigurationsResponse GetVideoEncoderConfigurations(GetVideoEncoderConfigurationsRequest request) {
            return base.Channel.GetVideoEncoderConfigurations(request);
        }

        public System.IAsyncResult BeginGetVideoEncoderConfigurations(GetVideoEncoderConfigurationsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetVideoEncoderConfigurations(request, callback, asyncState);
        }

        public GetVideoEncoderConfigurationsResponse EndGetVideoEncoderConfigurations(System.IAsyncResult result) {
            return base.Channel.EndGetVideoEncoderConfigurations(result);
        }

        public GetAudioSourceConfigurationsResponse GetAudioSourceConfigurations(GetAudioSourceConfigurationsRequest request) {
            return base.Channel.GetAudioSourceConfigurations(request);
        }

        public System.IAsyncResult BeginGetAudioSourceConfigurations(GetAudioSourceConfigurationsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAudioSourceConfigurations(request, callback, asyncState);
        }

        public GetAudioSourceConfigurationsResponse EndGetAudioSourceConfigurations(System.IAsyncResult result) {
            return base.Channel.EndGetAudioSourceConfigurations(result);
        }

        public GetAudioEncoderConfigurationsResponse GetAudioEncoderConfigurations(GetAudioEncoderConfigurationsRequest request) {
            return base.Channel.GetAudioEncoderConfigurations(request);
        }

        public System.IAsyncResult BeginGetAudioEncoderConfigurations(GetAudioEncoderConfigurationsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAudioEncoderConfigurations(request, callback, asyncState);
        }

        public GetAudioEncoderConfigurationsResponse EndGetAudioEncoderConfigurations(System.IAsyncResult result) {
            return base.Channel.EndGetAudioEncoderConfigurations(result);
        }

        public GetVideoAnalyticsConfigurationsResponse GetVideoAnalyticsConfigurations(GetVideoAnalyticsConfigurationsRequest request) {
            return base.Channel.GetVideoAnalyticsConfigurations(request);
        }

        public System.IAsyncResult BeginGetVideoAnalyticsConfigurations(GetVideoAnalyticsConfigurationsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetVideoAnalyticsConfigurations(request, callback, asyncState);
        }

        public GetVideoAnalyticsConfigurationsResponse EndGetVideoAnalyticsConfigurations(System.IAsyncResult result) {
            return base.Channel.EndGetVideoAnalyticsConfigurations(result);
        }

        public GetMetadataConfigurationsResponse GetMetadataConfigurations(GetMetadataConfigurationsRequest request) {
            return base.Channel.GetMetadataConfigurations(request);
        }

        public System.IAsyncResult BeginGetMetadataConfigurations(GetMetadataConfigurationsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetMetadataConfigurations(request, callback, asyncState);
        }

        public GetMetadataConfigurationsResponse EndGetMetadataConfigurations(System.IAsyncResult result) {
            return base.Channel.EndGetMetadataConfigurations(result);
        }

        public GetAudioOutputConfigurationsResponse GetAudioOutputConfigurations(GetAudioOutputConfigurationsRequest request) {
            return base.Channel.GetAudioOutputConfigurations(request);
        }

        public System.IAsyncResult BeginGetAudioOutputConfigurations(GetAudioOutputConfigurationsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAudioOutputConfigurations(request, callback, asyncState);
        }

        public GetAudioOutputConfigurationsResponse EndGetAudioOutputConfigurations(System.IAsyncResult result) {
            return base.Channel.EndGetAudioOutputConfigurations(result);
        }

        public GetAudioDecoderConfigurationsResponse GetAudioDecoderConfigurations(GetAudioDecoderConfigurationsRequest request) {
            return base.Channel.GetAudioDecoderConfigurations(request);
        }

        public System.IAsyncResult BeginGetAudioDecoderConfigurations(GetAudioDecoderConfigurationsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAudioDecoderConfigurations(request, callback, asyncState);
        }

        public GetAudioDecoderConfigurationsResponse EndGetAudioDecoderConfigurations(System.IAsyncResult result) {
            return base.Channel.EndGetAudioDecoderConfigurations(result);
        }

        public GetVideoSourceConfigurationResponse1 GetVideoSourceConfiguration(GetVideoSourceConfigurationRequest1 request) {
            return base.Channel.GetVideoSourceConfiguration(request);
        }

        public System.IAsyncResult BeginGetVideoSourceConfiguration(GetVideoSourceConfigurationRequest1 request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetVideoSourceConfiguration(request, callback, asyncState);
        }

        public GetVideoSourceConfigurationResponse1 EndGetVideoSourceConfiguration(System.IAsyncResult result) {
            return base.Channel.EndGetVideoSourceConfiguration(result);
        }

        public GetVideoEncoderConfigurationResponse GetVideoEncoderConfiguration(GetVideoEncoderConfigurationRequest request) {
            return base.Channel.GetVideoEncoderConfiguration(request);
        }

        public System.IAsyncResult BeginGetVideoEncoderConfiguration(GetVideoEncoderConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetVideoEncoderConfiguration(request, callback, asyncState);
        }

        public GetVideoEncoderConfigurationResponse EndGetVideoEncoderConfiguration(System.IAsyncResult result) {
            return base.Channel.EndGetVideoEncoderConfiguration(result);
        }

        public GetAudioSourceConfigurationResponse1 GetAudioSourceConfiguration(GetAudioSourceConfigurationRequest1 request) {
            return base.Channel.GetAudioSourceConfiguration(request);
        }

        public System.IAsyncResult BeginGetAudioSourceConfiguration(GetAudioSourceConfigurationRequest1 request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAudioSourceConfiguration(request, callback, asyncState);
        }

        public GetAudioSourceConfigurationResponse1 EndGetAudioSourceConfiguration(System.IAsyncResult result) {
            return base.Channel.EndGetAudioSourceConfiguration(result);
        }

        public GetAudioEncoderConfigurationResponse GetAudioEncoderConfiguration(GetAudioEncoderConfigurationRequest request) {
            return base.Channel.GetAudioEncoderConfiguration(request);
        }

        public System.IAsyncResult BeginGetAudioEncoderConfiguration(GetAudioEncoderConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAudioEncoderConfiguration(request, callback, asyncState);
        }

        public GetAudioEncoderConfigurationResponse EndGetAudioEncoderConfiguration(System.IAsyncResult result) {
            return base.Channel.EndGetAudioEncoderConfiguration(result);
        }

        public GetVideoAnalyticsConfigurationResponse GetVideoAnalyticsConfiguration(GetVideoAnalyticsConfigurationRequest request) {
            return base.Channel.GetVideoAnalyticsConfiguration(request);
        }

        public System.IAsyncResult BeginGetVideoAnalyticsConfiguration(GetVideoAnalyticsConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetVideoAnalyticsConfiguration(request, callback, asyncState);
        }

        public GetVideoAnalyticsConfigurationResponse EndGetVideoAnalyticsConfiguration(System.IAsyncResult result) {
            return base.Channel.EndGetVideoAnalyticsConfiguration(result);
        }

        public GetMetadataConfigurationResponse GetMetadataConfiguration(GetMetadataConfigurationRequest request) {
            return base.Channel.GetMetadataConfiguration(request);
        }

        public System.IAsyncResult BeginGetMetadataConfiguration(GetMetadataConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetMetadataConfiguration(request, callback, asyncState);
        }

        public GetMetadataConfigurationResponse EndGetMetadataConfiguration(System.IAsyncResult result) {
            return base.Channel.EndGetMetadataConfiguration(result);
        }

        public GetAudioOutputConfigurationResponse1 GetAudioOutputConfiguration(GetAudioOutputConfigurationRequest1 request) {
            return base.Channel.GetAudioOutputConfiguration(request);
        }

        public System.IAsyncResult BeginGetAudioOutputConfiguration(GetAudioOutputConfigurationRequest1 request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAudioOutputConfiguration(request, callback, asyncState);
        }

        public GetAudioOutputConfigurationResponse1 EndGetAudioOutputConfiguration(System.IAsyncResult result) {
            return base.Channel.EndGetAudioOutputConfiguration(result);
        }

        public GetAudioDecoderConfigurationResponse GetAudioDecoderConfiguration(GetAudioDecoderConfigurationRequest request) {
            return base.Channel.GetAudioDecoderConfiguration(request);
        }

        public System.IAsyncResult BeginGetAudioDecoderConfiguration(GetAudioDecoderConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAudioDecoderConfiguration(request, callback, asyncState);
        }

        public GetAudioDecoderConfigurationResponse EndGetAudioDecoderConfiguration(System.IAsyncResult result) {
            return base.Channel.EndGetAudioDecoderConfiguration(result);
        }

        public GetCompatibleVideoEncoderConfigurationsResponse GetCompatibleVideoEncoderConfigurations(GetCompatibleVideoEncoderConfigurationsRequest request) {
            return base.Channel.GetCompatibleVideoEncoderConfigurations(request);
        }

        public System.IAsyncResult BeginGetCompatibleVideoEncoderConfigurations(GetCompatibleVideoEncoderConfigurationsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCompatibleVideoEncoderConfigurations(request, callback, asyncState);
        }

        public GetCompatibleVideoEncoderConfigurationsResponse EndGetCompatibleVideoEncoderConfigurations(System.IAsyncResult result) {
            return base.Channel.EndGetCompatibleVideoEncoderConfigurations(result);
        }

        public GetCompatibleVideoSourceConfigurationsResponse GetCompatibleVideoSourceConfigurations(GetCompatibleVideoSourceConfigurationsRequest request) {
            return base.Channel.GetCompatibleVideoSourceConfigurations(request);
        }

        public System.IAsyncResult BeginGetCompatibleVideoSourceConfigurations(GetCompatibleVideoSourceConfigurationsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCompatibleVideoSourceConfigurations(request, callback, asyncState);
        }

        public GetCompatibleVideoSourceConfigurationsResponse EndGetCompatibleVideoSourceConfigurations(System.IAsyncResult result) {
            return base.Channel.EndGetCompatibleVideoSourceConfigurations(result);
        }

        public GetCompatibleAudioEncoderConfigurationsResponse GetCompatibleAudioEncoderConfigurations(GetCompatibleAudioEncoderConfigurationsRequest request) {
            return base.Channel.GetCompatibleAudioEncoderConfigurations(request);
        }

        public System.IAsyncResult BeginGetCompatibleAudioEncoderConfigurations(GetCompatibleAudioEncoderConfigurationsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCompatibleAudioEncoderConfigurations(request, callback, asyncState);
        }

        public GetCompatibleAudioEncoderConfigurationsResponse EndGetCompatibleAudioEncoderConfigurations(System.IAsyncResult result) {
            return base.Channel.EndGetCompatibleAudioEncoderConfigurations(result);
        }

        public GetCompatibleAudioSourceConfigurationsResponse GetCompatibleAudioSourceConfigurations(GetCompatibleAudioSourceConfigurationsRequest request) {
            return base.Channel.GetCompatibleAudioSourceConfigurations(request);
        }

        public System.IAsyncResult BeginGetCompatibleAudioSourceConfigurations(GetCompatibleAudioSourceConfigurationsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCompatibleAudioSourceConfigurations(request, callback, asyncState);
        }

        public GetCompatibleAudioSourceConfigurationsResponse EndGetCompatibleAudioSourceConfigurations(System.IAsyncResult result) {
            return base.Channel.EndGetCompatibleAudioSourceConfigurations(result);
        }

        public GetCompatibleVideoAnalyticsConfigurationsResponse GetCompatibleVideoAnalyticsConfigurations(GetCompatibleVideoAnalyticsConfigurationsRequest request) {
            return base.Channel.GetCompatibleVideoAnalyticsConfigurations(request);
        }

        public System.IAsyncResult BeginGetCompatibleVideoAnalyticsConfigurations(GetCompatibleVideoAnalyticsConfigurationsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCompatibleVideoAnalyticsConfigurations(request, callback, asyncState);
        }

        public GetCompatibleVideoAnalyticsConfigurationsResponse EndGetCompatibleVideoAnalyticsConfigurations(System.IAsyncResult result) {
            return base.Channel.EndGetCompatibleVideoAnalyticsConfigurations(result);
        }

        public GetCompatibleMetadataConfigurationsResponse GetCompatibleMetadataConfigurations(GetCompatibleMetadataConfigurationsRequest request) {
            return base.Channel.GetCompatibleMetadataConfigurations(request);
        }

        public System.IAsyncResult BeginGetCompatibleMetadataConfigurations(GetCompatibleMetadataConfigurationsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCompatibleMetadataConfigurations(request, callback, asyncState);
        }

        public GetCompatibleMetadataConfigurationsResponse EndGetCompatibleMetadataConfigurations(System.IAsyncResult result) {
            return base.Channel.EndGetCompatibleMetadataConfigurations(result);
        }

        public GetCompatibleAudioOutputConfigurationsResponse GetCompatibleAudioOutputConfigurations(GetCompatibleAudioOutputConfigurationsRequest request) {
            return base.Channel.GetCompatibleAudioOutputConfigurations(request);
        }

        public System.IAsyncResult BeginGetCompatibleAudioOutputConfigurations(GetCompatibleAudioOutputConfigurationsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCompatibleAudioOutputConfigurations(request, callback, asyncState);
        }

        public GetCompatibleAudioOutputConfigurationsResponse EndGetCompatibleAudioOutputConfigurations(System.IAsyncResult result) {
            return base.Channel.EndGetCompatibleAudioOutputConfigurations(result);
        }

        public GetCompatibleAudioDecoderConfigurationsResponse GetCompatibleAudioDecoderConfigurations(GetCompatibleAudioDecoderConfigurationsRequest request) {
            return base.Channel.GetCompatibleAudioDecoderConfigurations(request);
        }

        public System.IAsyncResult BeginGetCompatibleAudioDecoderConfigurations(GetCompatibleAudioDecoderConfigurationsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCompatibleAudioDecoderConfigurations(request, callback, asyncState);
        }

        public GetCompatibleAudioDecoderConfigurationsResponse EndGetCompatibleAudioDecoderConfigurations(System.IAsyncResult result) {
            return base.Channel.EndGetCompatibleAudioDecoderConfigurations(result);
        }

        public SetVideoSourceConfigurationResponse1 SetVideoSourceConfiguration(SetVideoSourceConfigurationRequest1 request) {
            return base.Channel.SetVideoSourceConfiguration(request);
        }

        public System.IAsyncResult BeginSetVideoSourceConfiguration(SetVideoSourceConfigurationRequest1 request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetVideoSourceConfiguration(request, callback, asyncState);
        }

        public SetVideoSourceConfigurationResponse1 EndSetVideoSourceConfiguration(System.IAsyncResult result) {
            return base.Channel.EndSetVideoSourceConfiguration(result);
        }

        public SetVideoEncoderConfigurationResponse SetVideoEncoderConfiguration(SetVideoEncoderConfigurationRequest request) {
            return base.Channel.SetVideoEncoderConfiguration(request);
        }

        public System.IAsyncResult BeginSetVideoEncoderConfiguration(SetVideoEncoderConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetVideoEncoderConfiguration(request, callback, asyncState);
        }

        public SetVideoEncoderConfigurationResponse EndSetVideoEncoderConfiguration(System.IAsyncResult result) {
            return base.Channel.EndSetVideoEncoderConfiguration(result);
        }

        public SetAudioSourceConfigurationResponse1 SetAudioSourceConfiguration(SetAudioSourceConfigurationRequest1 request) {
            return base.Channel.SetAudioSourceConfiguration(request);
        }

        public System.IAsyncResult BeginSetAudioSourceConfiguration(SetAudioSourceConfigurationRequest1 request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetAudioSourceConfiguration(request, callback, asyncState);
        }

        public SetAudioSourceConfigurationResponse1 EndSetAudioSourceConfiguration(System.IAsyncResult result) {
            return base.Channel.EndSetAudioSourceConfiguration(result);
        }

        public SetAudioEncoderConfigurationResponse SetAudioEncoderConfiguration(SetAudioEncoderConfigurationRequest request) {
            return base.Channel.SetAudioEncoderConfiguration(request);
        }

        public System.IAsyncResult BeginSetAudioEncoderConfiguration(SetAudioEncoderConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetAudioEncoderConfiguration(request, callback, asyncState);
        }

        public SetAudioEncoderConfigurationResponse EndSetAudioEncoderConfiguration(System.IAsyncResult result) {
            return base.Channel.EndSetAudioEncoderConfiguration(result);
        }

        public SetVideoAnalyticsConfigurationResponse SetVideoAnalyticsConfiguration(SetVideoAnalyticsConfigurationRequest request) {
            return base.Channel.SetVideoAnalyticsConfiguration(request);
        }

        public System.IAsyncResult BeginSetVideoAnalyticsConfiguration(SetVideoAnalyticsConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetVideoAnalyticsConfiguration(request, callback, asyncState);
        }

        public SetVideoAnalyticsConfigurationResponse EndSetVideoAnalyticsConfiguration(System.IAsyncResult result) {
            return base.Channel.EndSetVideoAnalyticsConfiguration(result);
        }

        public SetMetadataConfigurationResponse SetMetadataConfiguration(SetMetadataConfigurationRequest request) {
            return base.Channel.SetMetadataConfiguration(request);
        }

        public System.IAsyncResult BeginSetMetadataConfiguration(SetMetadataConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetMetadataConfiguration(request, callback, asyncState);
        }

        public SetMetadataConfigurationResponse EndSetMetadataConfiguration(System.IAsyncResult result) {
            return base.Channel.EndSetMetadataConfiguration(result);
        }

        public SetAudioOutputConfigurationResponse1 SetAudioOutputConfiguration(SetAudioOutputConfigurationRequest1 request) {
            return base.Channel.SetAudioOutputConfiguration(request);
        }

        public System.IAsyncResult BeginSetAudioOutputConfiguration(SetAudioOutputConfigurationRequest1 request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetAudioOutputConfiguration(request, callback, asyncState);
        }

        public SetAudioOutputConfigurationResponse1 EndSetAudioOutputConfiguration(System.IAsyncResult result) {
            return base.Channel.EndSetAudioOutputConfiguration(result);
        }

        public SetAudioDecoderConfigurationResponse SetAudioDecoderConfiguration(SetAudioDecoderConfigurationRequest request) {
            return base.Channel.SetAudioDecoderConfiguration(request);
        }

        public System.IAsyncResult BeginSetAudioDecoderConfiguration(SetAudioDecoderConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetAudioDecoderConfiguration(request, callback, asyncState);
        }

        public SetAudioDecoderConfigurationResponse EndSetAudioDecoderConfiguration(System.IAsyncResult result) {
            return base.Channel.EndSetAudioDecoderConfiguration(result);
        }

        public GetVideoSourceConfigurationOptionsResponse1 GetVideoSourceConfigurationOptions(GetVideoSourceConfigurationOptionsRequest1 request) {
            return base.Channel.GetVideoSourceConfigurationOptions(request);
        }

        public System.IAsyncResult BeginGetVideoSourceConfigurationOptions(GetVideoSourceConfigurationOptionsRequest1 request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetVideoSourceConfigurationOptions(request, callback, asyncState);
        }

        public GetVideoSourceConfigurationOptionsResponse1 EndGetVideoSourceConfigurationOptions(System.IAsyncResult result) {
            return base.Channel.EndGetVideoSourceConfigurationOptions(result);
        }

        public GetVideoEncoderConfigurationOptionsResponse GetVideoEncoderConfigurationOptions(GetVideoEncoderConfigurationOptionsRequest request) {
            return base.Channel.GetVideoEncoderConfigurationOptions(request);
        }

        public System.IAsyncResult BeginGetVideoEncoderConfigurationOptions(GetVideoEncoderConfigurationOptionsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetVideoEncoderConfigurationOptions(request, callback, asyncState);
        }

        public GetVideoEncoderConfigurationOptionsResponse EndGetVideoEncoderConfigurationOptions(System.IAsyncResult result) {
            return base.Channel.EndGetVideoEncoderConfigurationOptions(result);
        }

        public GetAudioSourceConfigurationOptionsResponse1 GetAudioSourceConfigurationOptions(GetAudioSourceConfigurationOptionsRequest1 request) {
            return base.Channel.GetAudioSourceConfigurationOptions(request);
        }

        public System.IAsyncResult BeginGetAudioSourceConfigurationOptions(GetAudioSourceConfigurationOptionsRequest1 request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAudioSourceConfigurationOptions(request, callback, asyncState);
        }

        public GetAudioSourceConfigurationOptionsResponse1 EndGetAudioSourceConfigurationOptions(System.IAsyncResult result) {
            return base.Channel.EndGetAudioSourceConfigurationOptions(result);
        }

        public GetAudioEncoderConfigurationOptionsResponse GetAudioEncoderConfigurationOptions(GetAudioEncoderConfigurationOptionsRequest request) {
            return base.Channel.GetAudioEncoderConfigurationOptions(request);
        }

        public System.IAsyncResult BeginGetAudioEncoderConfigurationOptions(GetAudioEncoderConfigurationOptionsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAudioEncoderConfigurationOptions(request, callback, asyncState);
        }

        public GetAudioEncoderConfigurationOptionsResponse EndGetAudioEncoderConfigurationOptions(System.IAsyncResult result) {
            return base.Channel.EndGetAudioEncoderConfigurationOptions(result);
        }

        public GetMetadataConfigurationOptionsResponse GetMetadataConfigurationOptions(GetMetadataConfigurationOptionsRequest request) {
            return base.Channel.GetMetadataConfigurationOptions(request);
        }

        public System.IAsyncResult BeginGetMetadataConfigurationOptions(GetMetadataConfigurationOptionsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetMetadataConfigurationOptions(request, callback, asyncState);
        }

        public GetMetadataConfigurationOptionsResponse EndGetMetadataConfigurationOptions(System.IAsyncResult result) {
            return base.Channel.EndGetMetadataConfigurationOptions(result);
        }

        public GetAudioOutputConfigurationOptionsResponse1 GetAudioOutputConfigurationOptions(GetAudioOutputConfigurationOptionsRequest1 request) {
            return base.Channel.GetAudioOutputConfigurationOptions(request);
        }

        public System.IAsyncResult BeginGetAudioOutputConfigurationOptions(GetAudioOutputConfigurationOptionsRequest1 request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAudioOutputConfigurationOptions(request, callback, asyncState);
        }

        public GetAudioOutputConfigurationOptionsResponse1 EndGetAudioOutputConfigurationOptions(System.IAsyncResult result) {
            return base.Channel.EndGetAudioOutputConfigurationOptions(result);
        }

        public GetAudioDecoderConfigurationOptionsResponse GetAudioDecoderConfigurationOptions(GetAudioDecoderConfigurationOptionsRequest request) {
            return base.Channel.GetAudioDecoderConfigurationOptions(request);
        }

        public System.IAsyncResult BeginGetAudioDecoderConfigurationOptions(GetAudioDecoderConfigurationOptionsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAudioDecoderConfigurationOptions(request, callback, asyncState);
        }

        public GetAudioDecoderConfigurationOptionsResponse EndGetAudioDecoderConfigurationOptions(System.IAsyncResult result) {
            return base.Channel.EndGetAudioDecoderConfigurationOptions(result);
        }

        public GetGuaranteedNumberOfVideoEncoderInstancesResponse GetGuaranteedNumberOfVideoEncoderInstances(GetGuaranteedNumberOfVideoEncoderInstancesRequest request) {
            return base.Channel.GetGuaranteedNumberOfVideoEncoderInstances(request);
        }

        public System.IAsyncResult BeginGetGuaranteedNumberOfVideoEncoderInstances(GetGuaranteedNumberOfVideoEncoderInstancesRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetGuaranteedNumberOfVideoEncoderInstances(request, callback, asyncState);
        }

        public GetGuaranteedNumberOfVideoEncoderInstancesResponse EndGetGuaranteedNumberOfVideoEncoderInstances(System.IAsyncResult result) {
            return base.Channel.EndGetGuaranteedNumberOfVideoEncoderInstances(result);
        }

        public GetStreamUriResponse GetStreamUri(GetStreamUriRequest request) {
            return base.Channel.GetStreamUri(request);
        }

        public System.IAsyncResult BeginGetStreamUri(GetStreamUriRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetStreamUri(request, callback, asyncState);
        }

        public GetStreamUriResponse EndGetStreamUri(System.IAsyncResult result) {
            return base.Channel.EndGetStreamUri(result);
        }

        public StartMulticastStreamingResponse StartMulticastStreaming(StartMulticastStreamingRequest request) {
            return base.Channel.StartMulticastStreaming(request);
        }

        public System.IAsyncResult BeginStartMulticastStreaming(StartMulticastStreamingRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginStartMulticastStreaming(request, callback, asyncState);
        }

        public StartMulticastStreamingResponse EndStartMulticastStreaming(System.IAsyncResult result) {
            return base.Channel.EndStartMulticastStreaming(result);
        }

        public StopMulticastStreamingResponse StopMulticastStreaming(StopMulticastStreamingRequest request) {
            return base.Channel.StopMulticastStreaming(request);
        }

        public System.IAsyncResult BeginStopMulticastStreaming(StopMulticastStreamingRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginStopMulticastStreaming(request, callback, asyncState);
        }

        public StopMulticastStreamingResponse EndStopMulticastStreaming(System.IAsyncResult result) {
            return base.Channel.EndStopMulticastStreaming(result);
        }

        public SetSynchronizationPointResponse SetSynchronizationPoint(SetSynchronizationPointRequest request) {
            return base.Channel.SetSynchronizationPoint(request);
        }

        public System.IAsyncResult BeginSetSynchronizationPoint(SetSynchronizationPointRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetSynchronizationPoint(request, callback, asyncState);
        }

        public SetSynchronizationPointResponse EndSetSynchronizationPoint(System.IAsyncResult result) {
            return base.Channel.EndSetSynchronizationPoint(result);
        }

        public GetSnapshotUriResponse GetSnapshotUri(GetSnapshotUriRequest request) {
            return base.Channel.GetSnapshotUri(request);
        }

        public System.IAsyncResult BeginGetSnapshotUri(GetSnapshotUriRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetSnapshotUri(request, callback, asyncState);
        }

        public GetSnapshotUriResponse EndGetSnapshotUri(System.IAsyncResult result) {
            return base.Channel.EndGetSnapshotUri(result);
        }
    }
}
