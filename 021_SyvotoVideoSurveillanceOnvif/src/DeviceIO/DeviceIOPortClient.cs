#pragma warning disable 1591

namespace Syvoto.VideoSurveillance.Onvif.DeviceIO {

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class DeviceIOPortClient : System.ServiceModel.ClientBase<DeviceIOPort>, DeviceIOPort {

        public DeviceIOPortClient() {
        }

        public DeviceIOPortClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }

        public DeviceIOPortClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        public DeviceIOPortClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        public DeviceIOPortClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        public GetServiceCapabilitiesResponse GetServiceCapabilities(GetServiceCapabilitiesRequest request) {
            return base.Channel.GetServiceCapabilities(request);
        }

        public System.IAsyncResult BeginGetServiceCapabilities(GetServiceCapabilitiesRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetServiceCapabilities(request, callback, asyncState);
        }

        public GetServiceCapabilitiesResponse EndGetServiceCapabilities(System.IAsyncResult result) {
            return base.Channel.EndGetServiceCapabilities(result);
        }

        public GetRelayOutputOptionsResponse GetRelayOutputOptions(GetRelayOutputOptionsRequest request) {
            return base.Channel.GetRelayOutputOptions(request);
        }

        public System.IAsyncResult BeginGetRelayOutputOptions(GetRelayOutputOptionsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetRelayOutputOptions(request, callback, asyncState);
        }

        public GetRelayOutputOptionsResponse EndGetRelayOutputOptions(System.IAsyncResult result) {
            return base.Channel.EndGetRelayOutputOptions(result);
        }

        public GetAudioSourcesResponse GetAudioSources(GetAudioSourcesRequest request) {
            return base.Channel.GetAudioSources(request);
        }

        public System.IAsyncResult BeginGetAudioSources(GetAudioSourcesRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAudioSources(request, callback, asyncState);
        }

        public GetAudioSourcesResponse EndGetAudioSources(System.IAsyncResult result) {
            return base.Channel.EndGetAudioSources(result);
        }

        public GetAudioOutputsResponse GetAudioOutputs(GetAudioOutputsRequest request) {
            return base.Channel.GetAudioOutputs(request);
        }

        public System.IAsyncResult BeginGetAudioOutputs(GetAudioOutputsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAudioOutputs(request, callback, asyncState);
        }

        public GetAudioOutputsResponse EndGetAudioOutputs(System.IAsyncResult result) {
            return base.Channel.EndGetAudioOutputs(result);
        }

        public GetVideoSourcesResponse GetVideoSources(GetVideoSourcesRequest request) {
            return base.Channel.GetVideoSources(request);
        }

        public System.IAsyncResult BeginGetVideoSources(GetVideoSourcesRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetVideoSources(request, callback, asyncState);
        }

        public GetVideoSourcesResponse EndGetVideoSources(System.IAsyncResult result) {
            return base.Channel.EndGetVideoSources(result);
        }

        public GetVideoOutputsResponse GetVideoOutputs(GetVideoOutputsRequest request) {
            return base.Channel.GetVideoOutputs(request);
        }

        public System.IAsyncResult BeginGetVideoOutputs(GetVideoOutputsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetVideoOutputs(request, callback, asyncState);
        }

        public GetVideoOutputsResponse EndGetVideoOutputs(System.IAsyncResult result) {
            return base.Channel.EndGetVideoOutputs(result);
        }

        public GetVideoSourceConfigurationResponse GetVideoSourceConfiguration(GetVideoSourceConfigurationRequest request) {
            return base.Channel.GetVideoSourceConfiguration(request);
        }

        public System.IAsyncResult BeginGetVideoSourceConfiguration(GetVideoSourceConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetVideoSourceConfiguration(request, callback, asyncState);
        }

        public GetVideoSourceConfigurationResponse EndGetVideoSourceConfiguration(System.IAsyncResult result) {
            return base.Channel.EndGetVideoSourceConfiguration(result);
        }

        public GetVideoOutputConfigurationResponse GetVideoOutputConfiguration(GetVideoOutputConfigurationRequest request) {
            return base.Channel.GetVideoOutputConfiguration(request);
        }

        public System.IAsyncResult BeginGetVideoOutputConfiguration(GetVideoOutputConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetVideoOutputConfiguration(request, callback, asyncState);
        }

        public GetVideoOutputConfigurationResponse EndGetVideoOutputConfiguration(System.IAsyncResult result) {
            return base.Channel.EndGetVideoOutputConfiguration(result);
        }

        public GetAudioSourceConfigurationResponse GetAudioSourceConfiguration(GetAudioSourceConfigurationRequest request) {
            return base.Channel.GetAudioSourceConfiguration(request);
        }

        public System.IAsyncResult BeginGetAudioSourceConfiguration(GetAudioSourceConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAudioSourceConfiguration(request, callback, asyncState);
        }

        public GetAudioSourceConfigurationResponse EndGetAudioSourceConfiguration(System.IAsyncResult result) {
            return base.Channel.EndGetAudioSourceConfiguration(result);
        }

        public GetAudioOutputConfigurationResponse GetAudioOutputConfiguration(GetAudioOutputConfigurationRequest request) {
            return base.Channel.GetAudioOutputConfiguration(request);
        }

        public System.IAsyncResult BeginGetAudioOutputConfiguration(GetAudioOutputConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAudioOutputConfiguration(request, callback, asyncState);
        }

        public GetAudioOutputConfigurationResponse EndGetAudioOutputConfiguration(System.IAsyncResult result) {
            return base.Channel.EndGetAudioOutputConfiguration(result);
        }

        public SetVideoSourceConfigurationResponse SetVideoSourceConfiguration(SetVideoSourceConfigurationRequest request) {
            return base.Channel.SetVideoSourceConfiguration(request);
        }

        public System.IAsyncResult BeginSetVideoSourceConfiguration(SetVideoSourceConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetVideoSourceConfiguration(request, callback, asyncState);
        }

        public SetVideoSourceConfigurationResponse EndSetVideoSourceConfiguration(System.IAsyncResult result) {
            return base.Channel.EndSetVideoSourceConfiguration(result);
        }

        public SetVideoOutputConfigurationResponse SetVideoOutputConfiguration(SetVideoOutputConfigurationRequest request) {
            return base.Channel.SetVideoOutputConfiguration(request);
        }

        public System.IAsyncResult BeginSetVideoOutputConfiguration(SetVideoOutputConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetVideoOutputConfiguration(request, callback, asyncState);
        }

        public SetVideoOutputConfigurationResponse EndSetVideoOutputConfiguration(System.IAsyncResult result) {
            return base.Channel.EndSetVideoOutputConfiguration(result);
        }

        public SetAudioSourceConfigurationResponse SetAudioSourceConfiguration(SetAudioSourceConfigurationRequest request) {
            return base.Channel.SetAudioSourceConfiguration(request);
        }

        public System.IAsyncResult BeginSetAudioSourceConfiguration(SetAudioSourceConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetAudioSourceConfiguration(request, callback, asyncState);
        }

        public SetAudioSourceConfigurationResponse EndSetAudioSourceConfiguration(System.IAsyncResult result) {
            return base.Channel.EndSetAudioSourceConfiguration(result);
        }

        public SetAudioOutputConfigurationResponse SetAudioOutputConfiguration(SetAudioOutputConfigurationRequest request) {
            return base.Channel.SetAudioOutputConfiguration(request);
        }

        public System.IAsyncResult BeginSetAudioOutputConfiguration(SetAudioOutputConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetAudioOutputConfiguration(request, callback, asyncState);
        }

        public SetAudioOutputConfigurationResponse EndSetAudioOutputConfiguration(System.IAsyncResult result) {
            return base.Channel.EndSetAudioOutputConfiguration(result);
        }

        public GetVideoSourceConfigurationOptionsResponse GetVideoSourceConfigurationOptions(GetVideoSourceConfigurationOptionsRequest request) {
            return base.Channel.GetVideoSourceConfigurationOptions(request);
        }

        public System.IAsyncResult BeginGetVideoSourceConfigurationOptions(GetVideoSourceConfigurationOptionsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetVideoSourceConfigurationOptions(request, callback, asyncState);
        }

        public GetVideoSourceConfigurationOptionsResponse EndGetVideoSourceConfigurationOptions(System.IAsyncResult result) {
            return base.Channel.EndGetVideoSourceConfigurationOptions(result);
        }

        public GetVideoOutputConfigurationOptionsResponse GetVideoOutputConfigurationOptions(GetVideoOutputConfigurationOptionsRequest request) {
            return base.Channel.GetVideoOutputConfigurationOptions(request);
        }

        public System.IAsyncResult BeginGetVideoOutputConfigurationOptions(GetVideoOutputConfigurationOptionsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetVideoOutputConfigurationOptions(request, callback, asyncState);
        }

        public GetVideoOutputConfigurationOptionsResponse EndGetVideoOutputConfigurationOptions(System.IAsyncResult result) {
            return base.Channel.EndGetVideoOutputConfigurationOptions(result);
        }

        public GetAudioSourceConfigurationOptionsResponse GetAudioSourceConfigurationOptions(GetAudioSourceConfigurationOptionsRequest request) {
            return base.Channel.GetAudioSourceConfigurationOptions(request);
        }

        public System.IAsyncResult BeginGetAudioSourceConfigurationOptions(GetAudioSourceConfigurationOptionsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAudioSourceConfigurationOptions(request, callback, asyncState);
        }

        public GetAudioSourceConfigurationOptionsResponse EndGetAudioSourceConfigurationOptions(System.IAsyncResult result) {
            return base.Channel.EndGetAudioSourceConfigurationOptions(result);
        }

        public GetAudioOutputConfigurationOptionsResponse GetAudioOutputConfigurationOptions(GetAudioOutputConfigurationOptionsRequest request) {
            return base.Channel.GetAudioOutputConfigurationOptions(request);
        }

        public System.IAsyncResult BeginGetAudioOutputConfigurationOptions(GetAudioOutputConfigurationOptionsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAudioOutputConfigurationOptions(request, callback, asyncState);
        }

        public GetAudioOutputConfigurationOptionsResponse EndGetAudioOutputConfigurationOptions(System.IAsyncResult result) {
            return base.Channel.EndGetAudioOutputConfigurationOptions(result);
        }

        public GetRelayOutputsResponse GetRelayOutputs(GetRelayOutputsRequest request) {
            return base.Channel.GetRelayOutputs(request);
        }

        public System.IAsyncResult BeginGetRelayOutputs(GetRelayOutputsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetRelayOutputs(request, callback, asyncState);
        }

        public GetRelayOutputsResponse EndGetRelayOutputs(System.IAsyncResult result) {
            return base.Channel.EndGetRelayOutputs(result);
        }

        public SetRelayOutputSettingsResponse SetRelayOutputSettings(SetRelayOutputSettingsRequest request) {
            return base.Channel.SetRelayOutputSettings(request);
        }

        public System.IAsyncResult BeginSetRelayOutputSettings(SetRelayOutputSettingsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetRelayOutputSettings(request, callback, asyncState);
        }

        public SetRelayOutputSettingsResponse EndSetRelayOutputSettings(System.IAsyncResult result) {
            return base.Channel.EndSetRelayOutputSettings(result);
        }

        public SetRelayOutputStateResponse SetRelayOutputState(SetRelayOutputStateRequest request) {
            return base.Channel.SetRelayOutputState(request);
        }

        public System.IAsyncResult BeginSetRelayOutputState(SetRelayOutputStateRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetRelayOutputState(request, callback, asyncState);
        }

        public SetRelayOutputStateResponse EndSetRelayOutputState(System.IAsyncResult result) {
            return base.Channel.EndSetRelayOutputState(result);
        }

        public GetDigitalInputsResponse GetDigitalInputs(GetDigitalInputsRequest request) {
            return base.Channel.GetDigitalInputs(request);
        }

        public System.IAsyncResult BeginGetDigitalInputs(GetDigitalInputsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetDigitalInputs(request, callback, asyncState);
        }

        public GetDigitalInputsResponse EndGetDigitalInputs(System.IAsyncResult result) {
            return base.Channel.EndGetDigitalInputs(result);
        }

        public GetSerialPortsResponse GetSerialPorts(GetSerialPortsRequest request) {
            return base.Channel.GetSerialPorts(request);
        }

        public System.IAsyncResult BeginGetSerialPorts(GetSerialPortsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetSerialPorts(request, callback, asyncState);
        }

        public GetSerialPortsResponse EndGetSerialPorts(System.IAsyncResult result) {
            return base.Channel.EndGetSerialPorts(result);
        }

        public GetSerialPortConfigurationResponse GetSerialPortConfiguration(GetSerialPortConfigurationRequest request) {
            return base.Channel.GetSerialPortConfiguration(request);
        }

        public System.IAsyncResult BeginGetSerialPortConfiguration(GetSerialPortConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetSerialPortConfiguration(request, callback, asyncState);
        }

        public GetSerialPortConfigurationResponse EndGetSerialPortConfiguration(System.IAsyncResult result) {
            return base.Channel.EndGetSerialPortConfiguration(result);
        }

        public SetSerialPortConfigurationResponse SetSerialPortConfiguration(SetSerialPortConfigurationRequest request) {
            return base.Channel.SetSerialPortConfiguration(request);
        }

        public System.IAsyncResult BeginSetSerialPortConfiguration(SetSerialPortConfigurationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetSerialPortConfiguration(request, callback, asyncState);
        }

        public SetSerialPortConfigurationResponse EndSetSerialPortConfiguration(System.IAsyncResult result) {
            return base.Channel.EndSetSerialPortConfiguration(result);
        }

        public GetSerialPortConfigurationOptionsResponse GetSerialPortConfigurationOptions(GetSerialPortConfigurationOptionsRequest request) {
            return base.Channel.GetSerialPortConfigurationOptions(request);
        }

        public System.IAsyncResult BeginGetSerialPortConfigurationOptions(GetSerialPortConfigurationOptionsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetSerialPortConfigurationOptions(request, callback, asyncState);
        }

        public GetSerialPortConfigurationOptionsResponse EndGetSerialPortConfigurationOptions(System.IAsyncResult result) {
            return base.Channel.EndGetSerialPortConfigurationOptions(result);
        }

        public SendReceiveSerialCommandResponse SendReceiveSerialCommand(SendReceiveSerialCommandRequest request) {
            return base.Channel.SendReceiveSerialCommand(request);
        }

        public System.IAsyncResult BeginSendReceiveSerialCommand(SendReceiveSerialCommandRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSendReceiveSerialCommand(request, callback, asyncState);
        }

        public SendReceiveSerialCommandResponse EndSendReceiveSerialCommand(System.IAsyncResult result) {
            return base.Channel.EndSendReceiveSerialCommand(result);
        }
    }
}

#pragma warning restore 1591
