namespace Syvoto.VideoSurveillance.Onvif.Display {
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.onvif.org/ver10/display/wsdl", ConfigurationName="Onvif.Display.DisplayPort")]
    public interface DisplayPort {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/display/wsdl/GetServiceCapabilities", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        GetServiceCapabilitiesResponse GetServiceCapabilities(GetServiceCapabilitiesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/display/wsdl/GetServiceCapabilities", ReplyAction="*")]
        System.IAsyncResult BeginGetServiceCapabilities(GetServiceCapabilitiesRequest request, System.AsyncCallback callback, object asyncState);
        
        GetServiceCapabilitiesResponse EndGetServiceCapabilities(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/display/wsdl/GetLayout", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        GetLayoutResponse GetLayout(GetLayoutRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/display/wsdl/GetLayout", ReplyAction="*")]
        System.IAsyncResult BeginGetLayout(GetLayoutRequest request, System.AsyncCallback callback, object asyncState);
        
        GetLayoutResponse EndGetLayout(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/display/wsdl/SetLayout", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        SetLayoutResponse SetLayout(SetLayoutRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/display/wsdl/SetLayout", ReplyAction="*")]
        System.IAsyncResult BeginSetLayout(SetLayoutRequest request, System.AsyncCallback callback, object asyncState);
        
        SetLayoutResponse EndSetLayout(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/display/wsdl/GetDisplayOptions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        GetDisplayOptionsResponse GetDisplayOptions(GetDisplayOptionsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/display/wsdl/GetDisplayOptions", ReplyAction="*")]
        System.IAsyncResult BeginGetDisplayOptions(GetDisplayOptionsRequest request, System.AsyncCallback callback, object asyncState);
        
        GetDisplayOptionsResponse EndGetDisplayOptions(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/display/wsdl/GetPaneConfigurations", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        GetPaneConfigurationsResponse GetPaneConfigurations(GetPaneConfigurationsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/display/wsdl/GetPaneConfigurations", ReplyAction="*")]
        System.IAsyncResult BeginGetPaneConfigurations(GetPaneConfigurationsRequest request, System.AsyncCallback callback, object asyncState);
        
        GetPaneConfigurationsResponse EndGetPaneConfigurations(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/display/wsdl/GetPaneConfiguration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        GetPaneConfigurationResponse GetPaneConfiguration(GetPaneConfigurationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/display/wsdl/GetPaneConfiguration", ReplyAction="*")]
        System.IAsyncResult BeginGetPaneConfiguration(GetPaneConfigurationRequest request, System.AsyncCallback callback, object asyncState);
        
        GetPaneConfigurationResponse EndGetPaneConfiguration(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/display/wsdl/SetPaneConfigurations", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        SetPaneConfigurationsResponse SetPaneConfigurations(SetPaneConfigurationsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/display/wsdl/SetPaneConfigurations", ReplyAction="*")]
        System.IAsyncResult BeginSetPaneConfigurations(SetPaneConfigurationsRequest request, System.AsyncCallback callback, object asyncState);
        
        SetPaneConfigurationsResponse EndSetPaneConfigurations(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/display/wsdl/SetPaneConfiguration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        SetPaneConfigurationResponse SetPaneConfiguration(SetPaneConfigurationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/display/wsdl/SetPaneConfiguration", ReplyAction="*")]
        System.IAsyncResult BeginSetPaneConfiguration(SetPaneConfigurationRequest request, System.AsyncCallback callback, object asyncState);
        
        SetPaneConfigurationResponse EndSetPaneConfiguration(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/display/wsdl/CreatePaneConfiguration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        CreatePaneConfigurationResponse CreatePaneConfiguration(CreatePaneConfigurationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/display/wsdl/CreatePaneConfiguration", ReplyAction="*")]
        System.IAsyncResult BeginCreatePaneConfiguration(CreatePaneConfigurationRequest request, System.AsyncCallback callback, object asyncState);
        
        CreatePaneConfigurationResponse EndCreatePaneConfiguration(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/display/wsdl/DeletePaneConfiguration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationEntity))]
        DeletePaneConfigurationResponse DeletePaneConfiguration(DeletePaneConfigurationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/display/wsdl/DeletePaneConfiguration", ReplyAction="*")]
        System.IAsyncResult BeginDeletePaneConfiguration(DeletePaneConfigurationRequest request, System.AsyncCallback callback, object asyncState);
        
        DeletePaneConfigurationResponse EndDeletePaneConfiguration(System.IAsyncResult result);
    }
}
