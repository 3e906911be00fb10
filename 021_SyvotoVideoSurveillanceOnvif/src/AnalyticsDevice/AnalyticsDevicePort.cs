using System;
using System.ServiceModel;
using Syvoto.VideoSurveillance.Onvif;


namespace Syvoto.VideoSurveillance.Onvif.AnalyticsDevice
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", ConfigurationName="Onvif.VideoAnalyticsDevice.AnalyticsDevicePort")]
    public interface AnalyticsDevicePort
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/analyticsdevice/wsdl/GetServiceCapabilities", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        GetServiceCapabilitiesResponse GetServiceCapabilities(GetServiceCapabilitiesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/analyticsdevice/wsdl/GetServiceCapabilities", ReplyAction="*")]
        System.IAsyncResult BeginGetServiceCapabilities(GetServiceCapabilitiesRequest request, System.AsyncCallback callback, object asyncState);
        
        GetServiceCapabilitiesResponse EndGetServiceCapabilities(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/analyticsdevice/wsdl/DeleteAnalyticsEngineControl", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        DeleteAnalyticsEngineControlResponse DeleteAnalyticsEngineControl(DeleteAnalyticsEngineControlRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/analyticsdevice/wsdl/DeleteAnalyticsEngineControl", ReplyAction="*")]
        System.IAsyncResult BeginDeleteAnalyticsEngineControl(DeleteAnalyticsEngineControlRequest request, System.AsyncCallback callback, object asyncState);
        
        DeleteAnalyticsEngineControlResponse EndDeleteAnalyticsEngineControl(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/analyticsdevice/wsdl/CreateAnalyticsEngineControl", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        CreateAnalyticsEngineControlResponse CreateAnalyticsEngineControl(CreateAnalyticsEngineControlRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/analyticsdevice/wsdl/CreateAnalyticsEngineControl", ReplyAction="*")]
        System.IAsyncResult BeginCreateAnalyticsEngineControl(CreateAnalyticsEngineControlRequest request, System.AsyncCallback callback, object asyncState);
        
        CreateAnalyticsEngineControlResponse EndCreateAnalyticsEngineControl(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/analyticsdevice/wsdl/SetAnalyticsEngineControl", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        SetAnalyticsEngineControlResponse SetAnalyticsEngineControl(SetAnalyticsEngineControlRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/analyticsdevice/wsdl/SetAnalyticsEngineControl", ReplyAction="*")]
        System.IAsyncResult BeginSetAnalyticsEngineControl(SetAnalyticsEngineControlRequest request, System.AsyncCallback callback, object asyncState);
        
        SetAnalyticsEngineControlResponse EndSetAnalyticsEngineControl(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/analyticsdevice/wsdl/GetAnalyticsEngineControl", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        GetAnalyticsEngineControlResponse GetAnalyticsEngineControl(GetAnalyticsEngineControlRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/analyticsdevice/wsdl/GetAnalyticsEngineControl", ReplyAction="*")]
        System.IAsyncResult BeginGetAnalyticsEngineControl(GetAnalyticsEngineControlRequest request, System.AsyncCallback callback, object asyncState);
        
        GetAnalyticsEngineControlResponse EndGetAnalyticsEngineControl(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/analyticsdevice/wsdl/GetAnalyticsEngineControls", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        GetAnalyticsEngineControlsResponse GetAnalyticsEngineControls(GetAnalyticsEngineControlsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/analyticsdevice/wsdl/GetAnalyticsEngineControls", ReplyAction="*")]
        System.IAsyncResult BeginGetAnalyticsEngineControls(GetAnalyticsEngineControlsRequest request, System.AsyncCallback callback, object asyncState);
        
        GetAnalyticsEngineControlsResponse EndGetAnalyticsEngineControls(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/analyticsdevice/wsdl/GetAnalyticsEngine", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        GetAnalyticsEngineResponse GetAnalyticsEngine(GetAnalyticsEngineRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/analyticsdevice/wsdl/GetAnalyticsEngine", ReplyAction="*")]
        System.IAsyncResult BeginGetAnalyticsEngine(GetAnalyticsEngineRequest request, System.AsyncCallback callback, object asyncState);
        
        GetAnalyticsEngineResponse EndGetAnalyticsEngine(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/analyticsdevice/wsdl/GetAnalyticsEngines", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        GetAnalyticsEnginesResponse GetAnalyticsEngines(GetAnalyticsEnginesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/analyticsdevice/wsdl/GetAnalyticsEngines", ReplyAction="*")]
        System.IAsyncResult BeginGetAnalyticsEngines(GetAnalyticsEnginesRequest request, System.AsyncCallback callback, object asyncState);
        
        GetAnalyticsEnginesResponse EndGetAnalyticsEngines(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/analyticsdevice/wsdl/SetVideoAnalyticsConfiguration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        SetVideoAnalyticsConfigurationResponse SetVideoAnalyticsConfiguration(SetVideoAnalyticsConfigurationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/analyticsdevice/wsdl/SetVideoAnalyticsConfiguration", ReplyAction="*")]
        System.IAsyncResult BeginSetVideoAnalyticsConfiguration(SetVideoAnalyticsConfigurationRequest request, System.AsyncCallback callback, object asyncState);
        
        SetVideoAnalyticsConfigurationResponse EndSetVideoAnalyticsConfiguration(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/analyticsdevice/wsdl/SetAnalyticsEngineInput", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        SetAnalyticsEngineInputResponse SetAnalyticsEngineInput(SetAnalyticsEngineInputRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/analyticsdevice/wsdl/SetAnalyticsEngineInput", ReplyAction="*")]
        System.IAsyncResult BeginSetAnalyticsEngineInput(SetAnalyticsEngineInputRequest request, System.AsyncCallback callback, object asyncState);
        
        SetAnalyticsEngineInputResponse EndSetAnalyticsEngineInput(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/analyticsdevice/wsdl/GetAnalyticsEngineInput", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        GetAnalyticsEngineInputResponse GetAnalyticsEngineInput(GetAnalyticsEngineInputRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/analyticsdevice/wsdl/GetAnalyticsEngineInput", ReplyAction="*")]
        System.IAsyncResult BeginGetAnalyticsEngineInput(GetAnalyticsEngineInputRequest request, System.AsyncCallback callback, object asyncState);
        
        GetAnalyticsEngineInputResponse EndGetAnalyticsEngineInput(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/analyticsdevice/wsdl/GetAnalyticsEngineInputs", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        GetAnalyticsEngineInputsResponse GetAnalyticsEngineInputs(GetAnalyticsEngineInputsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/analyticsdevice/wsdl/GetAnalyticsEngineInputs", ReplyAction="*")]
        System.IAsyncResult BeginGetAnalyticsEngineInputs(GetAnalyticsEngineInputsRequest request, System.AsyncCallback callback, object asyncState);
        
        GetAnalyticsEngineInputsResponse EndGetAnalyticsEngineInputs(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/analyticsdevice/wsdl/GetAnalyticsDeviceStreamUri", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        GetAnalyticsDeviceStreamUriResponse GetAnalyticsDeviceStreamUri(GetAnalyticsDeviceStreamUriRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/analyticsdevice/wsdl/GetAnalyticsDeviceStreamUri", ReplyAction="*")]
        System.IAsyncResult BeginGetAnalyticsDeviceStreamUri(GetAnalyticsDeviceStreamUriRequest request, System.AsyncCallback callback, object asyncState);
        
        GetAnalyticsDeviceStreamUriResponse EndGetAnalyticsDeviceStreamUri(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/analyticsdevice/wsdl/GetVideoAnalyticsConfiguration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        GetVideoAnalyticsConfigurationResponse GetVideoAnalyticsConfiguration(GetVideoAnalyticsConfigurationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/analyticsdevice/wsdl/GetVideoAnalyticsConfiguration", ReplyAction="*")]
        System.IAsyncResult BeginGetVideoAnalyticsConfiguration(GetVideoAnalyticsConfigurationRequest request, System.AsyncCallback callback, object asyncState);
        
        GetVideoAnalyticsConfigurationResponse EndGetVideoAnalyticsConfiguration(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/analyticsdevice/wsdl/CreateAnalyticsEngineInputs", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        CreateAnalyticsEngineInputsResponse CreateAnalyticsEngineInputs(CreateAnalyticsEngineInputsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/analyticsdevice/wsdl/CreateAnalyticsEngineInputs", ReplyAction="*")]
        System.IAsyncResult BeginCreateAnalyticsEngineInputs(CreateAnalyticsEngineInputsRequest request, System.AsyncCallback callback, object asyncState);
        
        CreateAnalyticsEngineInputsResponse EndCreateAnalyticsEngineInputs(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/analyticsdevice/wsdl/DeleteAnalyticsEngineInputs", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        DeleteAnalyticsEngineInputsResponse DeleteAnalyticsEngineInputs(DeleteAnalyticsEngineInputsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/analyticsdevice/wsdl/DeleteAnalyticsEngineInputs", ReplyAction="*")]
        System.IAsyncResult BeginDeleteAnalyticsEngineInputs(DeleteAnalyticsEngineInputsRequest request, System.AsyncCallback callback, object asyncState);
        
        DeleteAnalyticsEngineInputsResponse EndDeleteAnalyticsEngineInputs(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/analyticsdevice/wsdl/GetAnalyticsState", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        GetAnalyticsStateResponse GetAnalyticsState(GetAnalyticsStateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/analyticsdevice/wsdl/GetAnalyticsState", ReplyAction="*")]
        System.IAsyncResult BeginGetAnalyticsState(GetAnalyticsStateRequest request, System.AsyncCallback callback, object asyncState);
        
        GetAnalyticsStateResponse EndGetAnalyticsState(System.IAsyncResult result);
    }
}
