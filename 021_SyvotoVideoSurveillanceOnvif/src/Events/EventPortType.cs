namespace Syvoto.VideoSurveillance.Onvif.Events {
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.onvif.org/ver10/events/wsdl", ConfigurationName="Onvif.Events.EventPortType")]
    public interface EventPortType {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/events/wsdl/EventPortType/GetServiceCapabilitiesRequest", ReplyAction="http://www.onvif.org/ver10/events/wsdl/EventPortType/GetServiceCapabilitiesResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ExtensibleDocumented))]
        GetServiceCapabilitiesResponse GetServiceCapabilities(GetServiceCapabilitiesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/events/wsdl/EventPortType/GetServiceCapabilitiesRequest", ReplyAction="http://www.onvif.org/ver10/events/wsdl/EventPortType/GetServiceCapabilitiesResponse")]
        System.IAsyncResult BeginGetServiceCapabilities(GetServiceCapabilitiesRequest request, System.AsyncCallback callback, object asyncState);
        
        GetServiceCapabilitiesResponse EndGetServiceCapabilities(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/events/wsdl/EventPortType/CreatePullPointSubscriptionRequest", ReplyAction="http://www.onvif.org/ver10/events/wsdl/EventPortType/CreatePullPointSubscriptionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ResourceUnknownFaultType), Action="http://www.onvif.org/ver10/events/wsdl/EventPortType/CreatePullPointSubscriptionRequest" +
            "", Name="ResourceUnknownFault", Namespace="http://docs.oasis-open.org/wsrf/r-2")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidFilterFaultType), Action="http://www.onvif.org/ver10/events/wsdl/EventPortType/CreatePullPointSubscriptionRequest", Name="InvalidFilterFault", Namespace="http://docs.oasis-open.org/wsn/b-2")]
        [System.ServiceModel.FaultContractAttribute(typeof(TopicExpressionDialectUnknownFaultType), Action="http://www.onvif.org/ver10/events/wsdl/EventPortType/CreatePullPointSubscriptionRequest", Name="TopicExpressionDialectUnknownFault", Namespace="http://docs.oasis-open.org/wsn/b-2")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidTopicExpressionFaultType), Action="http://www.onvif.org/ver10/events/wsdl/EventPortType/CreatePullPointSubscriptionRequest", Name="InvalidTopicExpressionFault", Namespace="http://docs.oasis-open.org/wsn/b-2")]
        [System.ServiceModel.FaultContractAttribute(typeof(TopicNotSupportedFaultType), Action="http://www.onvif.org/ver10/events/wsdl/EventPortType/CreatePullPointSubscriptionRequest", Name="TopicNotSupportedFault", Namespace="http://docs.oasis-open.org/wsn/b-2")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidProducerPropertiesExpressionFaultType), Action="http://www.onvif.org/ver10/events/wsdl/EventPortType/CreatePullPointSubscriptionRequest", Name="InvalidProducerPropertiesExpressionFault", Namespace="http://docs.oasis-open.org/wsn/b-2")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidMessageContentExpressionFaultType), Action="http://www.onvif.org/ver10/events/wsdl/EventPortType/CreatePullPointSubscriptionRequest", Name="InvalidMessageContentExpressionFault", Namespace="http://docs.oasis-open.org/wsn/b-2")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnacceptableInitialTerminationTimeFaultType), Action="http://www.onvif.org/ver10/events/wsdl/EventPortType/CreatePullPointSubscriptionRequest", Name="UnacceptableInitialTerminationTimeFault", Namespace="http://docs.oasis-open.org/wsn/b-2")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnrecognizedPolicyRequestFaultType), Action="http://www.onvif.org/ver10/events/wsdl/EventPortType/CreatePullPointSubscriptionRequest", Name="UnrecognizedPolicyRequestFault", Namespace="http://docs.oasis-open.org/wsn/b-2")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnsupportedPolicyRequestFaultType), Action="http://www.onvif.org/ver10/events/wsdl/EventPortType/CreatePullPointSubscriptionRequest", Name="UnsupportedPolicyRequestFault", Namespace="http://docs.oasis-open.org/wsn/b-2")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotifyMessageNotSupportedFaultType), Action="http://www.onvif.org/ver10/events/wsdl/EventPortType/CreatePullPointSubscriptionRequest", Name="NotifyMessageNotSupportedFault", Namespace="http://docs.oasis-open.org/wsn/b-2")]
        [System.ServiceModel.FaultContractAttribute(typeof(SubscribeCreationFailedFaultType), Action="http://www.onvif.org/ver10/events/wsdl/EventPortType/CreatePullPointSubscriptionRequest", Name="SubscribeCreationFailedFault", Namespace="http://docs.oasis-open.org/wsn/b-2")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ExtensibleDocumented))]
        CreatePullPointSubscriptionResponse CreatePullPointSubscription(CreatePullPointSubscriptionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/events/wsdl/EventPortType/CreatePullPointSubscriptionRequest", ReplyAction="http://www.onvif.org/ver10/events/wsdl/EventPortType/CreatePullPointSubscriptionResponse")]
        System.IAsyncResult BeginCreatePullPointSubscription(CreatePullPointSubscriptionRequest request, System.AsyncCallback callback, object asyncState);
        
        CreatePullPointSubscriptionResponse EndCreatePullPointSubscription(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/events/wsdl/EventPortType/GetEventPropertiesRequest", ReplyAction="http://www.onvif.org/ver10/events/wsdl/EventPortType/GetEventPropertiesResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ExtensibleDocumented))]
        GetEventPropertiesResponse GetEventProperties(GetEventPropertiesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/events/wsdl/EventPortType/GetEventPropertiesRequest", ReplyAction="http://www.onvif.org/ver10/events/wsdl/EventPortType/GetEventPropertiesResponse")]
        System.IAsyncResult BeginGetEventProperties(GetEventPropertiesRequest request, System.AsyncCallback callback, object asyncState);
        
        GetEventPropertiesResponse EndGetEventProperties(System.IAsyncResult result);
    }
}
