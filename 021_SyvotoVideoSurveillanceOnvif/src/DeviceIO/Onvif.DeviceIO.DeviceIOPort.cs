namespace Syvoto.VideoSurveillance.Onvif.DeviceIO {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", ConfigurationName="Onvif.DeviceIO.DeviceIOPort")]
    public interface DeviceIOPort {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/GetServiceCapabilities", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.DeviceIO.ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.DeviceIO.DeviceEntity))]
        Syvoto.VideoSurveillance.Onvif.DeviceIO.GetServiceCapabilitiesResponse GetServiceCapabilities(Syvoto.VideoSurveillance.Onvif.DeviceIO.GetServiceCapabilitiesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/deviceio/wsdl/GetServiceCapabilities", ReplyAction="*")]
        System.IAsyncResult BeginGetServiceCapabilities(Syvoto.VideoSurveillance.Onvif.DeviceIO.GetServiceCapabilitiesRequest request, System.AsyncCallback callback, object asyncState);
        
        Syvoto.VideoSurveillance.Onvif.DeviceIO.GetServiceCapabilitiesResponse EndGetServiceCapabilities(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/GetRelayOutputOptions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.DeviceIO.ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.DeviceIO.DeviceEntity))]
        Syvoto.VideoSurveillance.Onvif.DeviceIO.GetRelayOutputOptionsResponse GetRelayOutputOptions(Syvoto.VideoSurveillance.Onvif.DeviceIO.GetRelayOutputOptionsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/deviceio/wsdl/GetRelayOutputOptions", ReplyAction="*")]
        System.IAsyncResult BeginGetRelayOutputOptions(Syvoto.VideoSurveillance.Onvif.DeviceIO.GetRelayOutputOptionsRequest request, System.AsyncCallback callback, object asyncState);
        
        Syvoto.VideoSurveillance.Onvif.DeviceIO.GetRelayOutputOptionsResponse EndGetRelayOutputOptions(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/GetAudioSources", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.DeviceIO.ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.DeviceIO.DeviceEntity))]
        Syvoto.VideoSurveillance.Onvif.DeviceIO.GetAudioSourcesResponse GetAudioSources(Syvoto.VideoSurveillance.Onvif.DeviceIO.GetAudioSourcesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/deviceio/wsdl/GetAudioSources", ReplyAction="*")]
        System.IAsyncResult BeginGetAudioSources(Syvoto.VideoSurveillance.Onvif.DeviceIO.GetAudioSourcesRequest request, System.AsyncCallback callback, object asyncState);
        
        Syvoto.VideoSurveillance.Onvif.DeviceIO.GetAudioSourcesResponse EndGetAudioSources(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/GetAudioOutputs", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.DeviceIO.ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.DeviceIO.DeviceEntity))]
        Syvoto.VideoSurveillance.Onvif.DeviceIO.GetAudioOutputsResponse GetAudioOutputs(Syvoto.VideoSurveillance.Onvif.DeviceIO.GetAudioOutputsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/deviceio/wsdl/GetAudioOutputs", ReplyAction="*")]
        System.IAsyncResult BeginGetAudioOutputs(Syvoto.VideoSurveillance.Onvif.DeviceIO.GetAudioOutputsRequest request, System.AsyncCallback callback, object asyncState);
        
        Syvoto.VideoSurveillance.Onvif.DeviceIO.GetAudioOutputsResponse EndGetAudioOutputs(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/GetVideoSources", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.DeviceIO.ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.DeviceIO.DeviceEntity))]
        Syvoto.VideoSurveillance.Onvif.DeviceIO.GetVideoSourcesResponse GetVideoSources(Syvoto.VideoSurveillance.Onvif.DeviceIO.GetVideoSourcesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/deviceio/wsdl/GetVideoSources", ReplyAction="*")]
        System.IAsyncResult BeginGetVideoSources(Syvoto.VideoSurveillance.Onvif.DeviceIO.GetVideoSourcesRequest request, System.AsyncCallback callback, object asyncState);
        
        Syvoto.VideoSurveillance.Onvif.DeviceIO.GetVideoSourcesResponse EndGetVideoSources(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/GetVideoOutputs", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.DeviceIO.ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.DeviceIO.DeviceEntity))]
        Syvoto.VideoSurveillance.Onvif.DeviceIO.GetVideoOutputsResponse GetVideoOutputs(Syvoto.VideoSurveillance.Onvif.DeviceIO.GetVideoOutputsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/deviceio/wsdl/GetVideoOutputs", ReplyAction="*")]
        System.IAsyncResult BeginGetVideoOutputs(Syvoto.VideoSurveillance.Onvif.DeviceIO.GetVideoOutputsRequest request, System.AsyncCallback callback, object asyncState);
        
        Syvoto.VideoSurveillance.Onvif.DeviceIO.GetVideoOutputsResponse EndGetVideoOutputs(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/GetVideoSourceConfiguration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.DeviceIO.ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.DeviceIO.DeviceEntity))]
        Syvoto.VideoSurveillance.Onvif.DeviceIO.GetVideoSourceConfigurationResponse GetVideoSourceConfiguration(Syvoto.VideoSurveillance.Onvif.DeviceIO.GetVideoSourceConfigurationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/deviceio/wsdl/GetVideoSourceConfiguration", ReplyAction="*")]
        System.IAsyncResult BeginGetVideoSourceConfiguration(Syvoto.VideoSurveillance.Onvif.DeviceIO.GetVideoSourceConfigurationRequest request, System.AsyncCallback callback, object asyncState);
        
        Syvoto.VideoSurveillance.Onvif.DeviceIO.GetVideoSourceConfigurationResponse EndGetVideoSourceConfiguration(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/GetVideoOutputConfiguration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.DeviceIO.ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.DeviceIO.DeviceEntity))]
        Syvoto.VideoSurveillance.Onvif.DeviceIO.GetVideoOutputConfigurationResponse GetVideoOutputConfiguration(Syvoto.VideoSurveillance.Onvif.DeviceIO.GetVideoOutputConfigurationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/deviceio/wsdl/GetVideoOutputConfiguration", ReplyAction="*")]
        System.IAsyncResult BeginGetVideoOutputConfiguration(Syvoto.VideoSurveillance.Onvif.DeviceIO.GetVideoOutputConfigurationRequest request, System.AsyncCallback callback, object asyncState);
        
        Syvoto.VideoSurveillance.Onvif.DeviceIO.GetVideoOutputConfigurationResponse EndGetVideoOutputConfiguration(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/GetAudioSourceConfiguration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.DeviceIO.ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.DeviceIO.DeviceEntity))]
        Syvoto.VideoSurveillance.Onvif.DeviceIO.GetAudioSourceConfigurationResponse GetAudioSourceConfiguration(Syvoto.VideoSurveillance.Onvif.DeviceIO.GetAudioSourceConfigurationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/deviceio/wsdl/GetAudioSourceConfiguration", ReplyAction="*")]
        System.IAsyncResult BeginGetAudioSourceConfiguration(Syvoto.VideoSurveillance.Onvif.DeviceIO.GetAudioSourceConfigurationRequest request, System.AsyncCallback callback, object asyncState);
        
        Syvoto.VideoSurveillance.Onvif.DeviceIO.GetAudioSourceConfigurationResponse EndGetAudioSourceConfiguration(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/GetAudioOutputConfiguration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.DeviceIO.ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.DeviceIO.DeviceEntity))]
        Syvoto.VideoSurveillance.Onvif.DeviceIO.GetAudioOutputConfigurationResponse GetAudioOutputConfiguration(Syvoto.VideoSurveillance.Onvif.DeviceIO.GetAudioOutputConfigurationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/deviceio/wsdl/GetAudioOutputConfiguration", ReplyAction="*")]
        System.IAsyncResult BeginGetAudioOutputConfiguration(Syvoto.VideoSurveillance.Onvif.DeviceIO.GetAudioOutputConfigurationRequest request, System.AsyncCallback callback, object asyncState);
        
        Syvoto.VideoSurveillance.Onvif.DeviceIO.GetAudioOutputConfigurationResponse EndGetAudioOutputConfiguration(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/SetVideoSourceConfiguration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.DeviceIO.ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.DeviceIO.DeviceEntity))]
        Syvoto.VideoSurveillance.Onvif.DeviceIO.SetVideoSourceConfigurationResponse SetVideoSourceConfiguration(Syvoto.VideoSurveillance.Onvif.DeviceIO.SetVideoSourceConfigurationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/deviceio/wsdl/SetVideoSourceConfiguration", ReplyAction="*")]
        System.IAsyncResult BeginSetVideoSourceConfiguration(Syvoto.VideoSurveillance.Onvif.DeviceIO.SetVideoSourceConfigurationRequest request, System.AsyncCallback callback, object asyncState);
        
        Syvoto.VideoSurveillance.Onvif.DeviceIO.SetVideoSourceConfigurationResponse EndSetVideoSourceConfiguration(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/SetVideoOutputConfiguration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.DeviceIO.ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.DeviceIO.DeviceEntity))]
        Syvoto.VideoSurveillance.Onvif.DeviceIO.SetVideoOutputConfigurationResponse SetVideoOutputConfiguration(Syvoto.VideoSurveillance.Onvif.DeviceIO.SetVideoOutputConfigurationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/deviceio/wsdl/SetVideoOutputConfiguration", ReplyAction="*")]
        System.IAsyncResult BeginSetVideoOutputConfiguration(Syvoto.VideoSurveillance.Onvif.DeviceIO.SetVideoOutputConfigurationRequest request, System.AsyncCallback callback, object asyncState);
        
        Syvoto.VideoSurveillance.Onvif.DeviceIO.SetVideoOutputConfigurationResponse EndSetVideoOutputConfiguration(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/SetAudioSourceConfiguration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.DeviceIO.ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.DeviceIO.DeviceEntity))]
        Syvoto.VideoSurveillance.Onvif.DeviceIO.SetAudioSourceConfigurationResponse SetAudioSourceConfiguration(Syvoto.VideoSurveillance.Onvif.DeviceIO.SetAudioSourceConfigurationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/deviceio/wsdl/SetAudioSourceConfiguration", ReplyAction="*")]
        System.IAsyncResult BeginSetAudioSourceConfiguration(Syvoto.VideoSurveillance.Onvif.DeviceIO.SetAudioSourceConfigurationRequest request, System.AsyncCallback callback, object asyncState);
        
        Syvoto.VideoSurveillance.Onvif.DeviceIO.SetAudioSourceConfigurationResponse EndSetAudioSourceConfiguration(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/SetAudioOutputConfiguration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.DeviceIO.ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.DeviceIO.DeviceEntity))]
        Syvoto.VideoSurveillance.Onvif.DeviceIO.SetAudioOutputConfigurationResponse SetAudioOutputConfiguration(Syvoto.VideoSurveillance.Onvif.DeviceIO.SetAudioOutputConfigurationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/deviceio/wsdl/SetAudioOutputConfiguration", ReplyAction="*")]
        System.IAsyncResult BeginSetAudioOutputConfiguration(Syvoto.VideoSurveillance.Onvif.DeviceIO.SetAudioOutputConfigurationRequest request, System.AsyncCallback callback, object asyncState);
        
        Syvoto.VideoSurveillance.Onvif.DeviceIO.SetAudioOutputConfigurationResponse EndSetAudioOutputConfiguration(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/GetVideoSourceConfigurationOptions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.DeviceIO.ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.DeviceIO.DeviceEntity))]
        Syvoto.VideoSurveillance.Onvif.DeviceIO.GetVideoSourceConfigurationOptionsResponse GetVideoSourceConfigurationOptions(Syvoto.VideoSurveillance.Onvif.DeviceIO.GetVideoSourceConfigurationOptionsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/deviceio/wsdl/GetVideoSourceConfigurationOptions", ReplyAction="*")]
        System.IAsyncResult BeginGetVideoSourceConfigurationOptions(Syvoto.VideoSurveillance.Onvif.DeviceIO.GetVideoSourceConfigurationOptionsRequest request, System.AsyncCallback callback, object asyncState);
        
        Syvoto.VideoSurveillance.Onvif.DeviceIO.GetVideoSourceConfigurationOptionsResponse EndGetVideoSourceConfigurationOptions(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/GetVideoOutputConfigurationOptions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.DeviceIO.ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.DeviceIO.DeviceEntity))]
        Syvoto.VideoSurveillance.Onvif.DeviceIO.GetVideoOutputConfigurationOptionsResponse GetVideoOutputConfigurationOptions(Syvoto.VideoSurveillance.Onvif.DeviceIO.GetVideoOutputConfigurationOptionsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/deviceio/wsdl/GetVideoOutputConfigurationOptions", ReplyAction="*")]
        System.IAsyncResult BeginGetVideoOutputConfigurationOptions(Syvoto.VideoSurveillance.Onvif.DeviceIO.GetVideoOutputConfigurationOptionsRequest request, System.AsyncCallback callback, object asyncState);
        
        Syvoto.VideoSurveillance.Onvif.DeviceIO.GetVideoOutputConfigurationOptionsResponse EndGetVideoOutputConfigurationOptions(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/GetAudioSourceConfigurationOptions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.DeviceIO.ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.DeviceIO.DeviceEntity))]
        Syvoto.VideoSurveillance.Onvif.DeviceIO.GetAudioSourceConfigurationOptionsResponse GetAudioSourceConfigurationOptions(Syvoto.VideoSurveillance.Onvif.DeviceIO.GetAudioSourceConfigurationOptionsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/deviceio/wsdl/GetAudioSourceConfigurationOptions", ReplyAction="*")]
        System.IAsyncResult BeginGetAudioSourceConfigurationOptions(Syvoto.VideoSurveillance.Onvif.DeviceIO.GetAudioSourceConfigurationOptionsRequest request, System.AsyncCallback callback, object asyncState);
        
        Syvoto.VideoSurveillance.Onvif.DeviceIO.GetAudioSourceConfigurationOptionsResponse EndGetAudioSourceConfigurationOptions(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/GetAudioOutputConfigurationOptions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.DeviceIO.ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.DeviceIO.DeviceEntity))]
        Syvoto.VideoSurveillance.Onvif.DeviceIO.GetAudioOutputConfigurationOptionsResponse GetAudioOutputConfigurationOptions(Syvoto.VideoSurveillance.Onvif.DeviceIO.GetAudioOutputConfigurationOptionsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/deviceio/wsdl/GetAudioOutputConfigurationOptions", ReplyAction="*")]
        System.IAsyncResult BeginGetAudioOutputConfigurationOptions(Syvoto.VideoSurveillance.Onvif.DeviceIO.GetAudioOutputConfigurationOptionsRequest request, System.AsyncCallback callback, object asyncState);
        
        Syvoto.VideoSurveillance.Onvif.DeviceIO.GetAudioOutputConfigurationOptionsResponse EndGetAudioOutputConfigurationOptions(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/GetRelayOutputs", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.DeviceIO.ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.DeviceIO.DeviceEntity))]
        Syvoto.VideoSurveillance.Onvif.DeviceIO.GetRelayOutputsResponse GetRelayOutputs(Syvoto.VideoSurveillance.Onvif.DeviceIO.GetRelayOutputsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/deviceio/wsdl/GetRelayOutputs", ReplyAction="*")]
        System.IAsyncResult BeginGetRelayOutputs(Syvoto.VideoSurveillance.Onvif.DeviceIO.GetRelayOutputsRequest request, System.AsyncCallback callback, object asyncState);
        
        Syvoto.VideoSurveillance.Onvif.DeviceIO.GetRelayOutputsResponse EndGetRelayOutputs(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/SetRelayOutputSettings", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.DeviceIO.ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.DeviceIO.DeviceEntity))]
        Syvoto.VideoSurveillance.Onvif.DeviceIO.SetRelayOutputSettingsResponse SetRelayOutputSettings(Syvoto.VideoSurveillance.Onvif.DeviceIO.SetRelayOutputSettingsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/deviceio/wsdl/SetRelayOutputSettings", ReplyAction="*")]
        System.IAsyncResult BeginSetRelayOutputSettings(Syvoto.VideoSurveillance.Onvif.DeviceIO.SetRelayOutputSettingsRequest request, System.AsyncCallback callback, object asyncState);
        
        Syvoto.VideoSurveillance.Onvif.DeviceIO.SetRelayOutputSettingsResponse EndSetRelayOutputSettings(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/SetRelayOutputState", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.DeviceIO.ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.DeviceIO.DeviceEntity))]
        Syvoto.VideoSurveillance.Onvif.DeviceIO.SetRelayOutputStateResponse SetRelayOutputState(Syvoto.VideoSurveillance.Onvif.DeviceIO.SetRelayOutputStateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/deviceio/wsdl/SetRelayOutputState", ReplyAction="*")]
        System.IAsyncResult BeginSetRelayOutputState(Syvoto.VideoSurveillance.Onvif.DeviceIO.SetRelayOutputStateRequest request, System.AsyncCallback callback, object asyncState);
        
        Syvoto.VideoSurveillance.Onvif.DeviceIO.SetRelayOutputStateResponse EndSetRelayOutputState(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/GetDigitalInputs", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.DeviceIO.ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.DeviceIO.DeviceEntity))]
        Syvoto.VideoSurveillance.Onvif.DeviceIO.GetDigitalInputsResponse GetDigitalInputs(Syvoto.VideoSurveillance.Onvif.DeviceIO.GetDigitalInputsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/deviceio/wsdl/GetDigitalInputs", ReplyAction="*")]
        System.IAsyncResult BeginGetDigitalInputs(Syvoto.VideoSurveillance.Onvif.DeviceIO.GetDigitalInputsRequest request, System.AsyncCallback callback, object asyncState);
        
        Syvoto.VideoSurveillance.Onvif.DeviceIO.GetDigitalInputsResponse EndGetDigitalInputs(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/GetSerialPorts", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.DeviceIO.ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.DeviceIO.DeviceEntity))]
        Syvoto.VideoSurveillance.Onvif.DeviceIO.GetSerialPortsResponse GetSerialPorts(Syvoto.VideoSurveillance.Onvif.DeviceIO.GetSerialPortsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/deviceio/wsdl/GetSerialPorts", ReplyAction="*")]
        System.IAsyncResult BeginGetSerialPorts(Syvoto.VideoSurveillance.Onvif.DeviceIO.GetSerialPortsRequest request, System.AsyncCallback callback, object asyncState);
        
        Syvoto.VideoSurveillance.Onvif.DeviceIO.GetSerialPortsResponse EndGetSerialPorts(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/GetSerialPortConfiguration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.DeviceIO.ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.DeviceIO.DeviceEntity))]
        Syvoto.VideoSurveillance.Onvif.DeviceIO.GetSerialPortConfigurationResponse GetSerialPortConfiguration(Syvoto.VideoSurveillance.Onvif.DeviceIO.GetSerialPortConfigurationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/deviceio/wsdl/GetSerialPortConfiguration", ReplyAction="*")]
        System.IAsyncResult BeginGetSerialPortConfiguration(Syvoto.VideoSurveillance.Onvif.DeviceIO.GetSerialPortConfigurationRequest request, System.AsyncCallback callback, object asyncState);
        
        Syvoto.VideoSurveillance.Onvif.DeviceIO.GetSerialPortConfigurationResponse EndGetSerialPortConfiguration(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/SetSerialPortConfiguration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.DeviceIO.ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.DeviceIO.DeviceEntity))]
        Syvoto.VideoSurveillance.Onvif.DeviceIO.SetSerialPortConfigurationResponse SetSerialPortConfiguration(Syvoto.VideoSurveillance.Onvif.DeviceIO.SetSerialPortConfigurationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/deviceio/wsdl/SetSerialPortConfiguration", ReplyAction="*")]
        System.IAsyncResult BeginSetSerialPortConfiguration(Syvoto.VideoSurveillance.Onvif.DeviceIO.SetSerialPortConfigurationRequest request, System.AsyncCallback callback, object asyncState);
        
        Syvoto.VideoSurveillance.Onvif.DeviceIO.SetSerialPortConfigurationResponse EndSetSerialPortConfiguration(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/GetSerialPortConfigurationOptions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.DeviceIO.ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.DeviceIO.DeviceEntity))]
        Syvoto.VideoSurveillance.Onvif.DeviceIO.GetSerialPortConfigurationOptionsResponse GetSerialPortConfigurationOptions(Syvoto.VideoSurveillance.Onvif.DeviceIO.GetSerialPortConfigurationOptionsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/deviceio/wsdl/GetSerialPortConfigurationOptions", ReplyAction="*")]
        System.IAsyncResult BeginGetSerialPortConfigurationOptions(Syvoto.VideoSurveillance.Onvif.DeviceIO.GetSerialPortConfigurationOptionsRequest request, System.AsyncCallback callback, object asyncState);
        
        Syvoto.VideoSurveillance.Onvif.DeviceIO.GetSerialPortConfigurationOptionsResponse EndGetSerialPortConfigurationOptions(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/SendReceiveSerialCommand", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.DeviceIO.ConfigurationEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Syvoto.VideoSurveillance.Onvif.DeviceIO.DeviceEntity))]
        Syvoto.VideoSurveillance.Onvif.DeviceIO.SendReceiveSerialCommandResponse SendReceiveSerialCommand(Syvoto.VideoSurveillance.Onvif.DeviceIO.SendReceiveSerialCommandRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/deviceio/wsdl/SendReceiveSerialCommand", ReplyAction="*")]
        System.IAsyncResult BeginSendReceiveSerialCommand(Syvoto.VideoSurveillance.Onvif.DeviceIO.SendReceiveSerialCommandRequest request, System.AsyncCallback callback, object asyncState);
        
        Syvoto.VideoSurveillance.Onvif.DeviceIO.SendReceiveSerialCommandResponse EndSendReceiveSerialCommand(System.IAsyncResult result);
    }
}
