using System;
using System.ServiceModel;
using Syvoto.VideoSurveillance.Onvif;


namespace Syvoto.VideoSurveillance.Onvif.Analytics
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.onvif.org/ver20/analytics/wsdl", ConfigurationName="Onvif.VideoAnalytics.RuleEnginePort")]
    public interface RuleEnginePort
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/analytics/wsdl/GetSupportedRules", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MessageDescription))]
        GetSupportedRulesResponse GetSupportedRules(GetSupportedRulesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver20/analytics/wsdl/GetSupportedRules", ReplyAction="*")]
        System.IAsyncResult BeginGetSupportedRules(GetSupportedRulesRequest request, System.AsyncCallback callback, object asyncState);
        
        GetSupportedRulesResponse EndGetSupportedRules(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/analytics/wsdl/CreateRules", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MessageDescription))]
        CreateRulesResponse CreateRules(CreateRulesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver20/analytics/wsdl/CreateRules", ReplyAction="*")]
        System.IAsyncResult BeginCreateRules(CreateRulesRequest request, System.AsyncCallback callback, object asyncState);
        
        CreateRulesResponse EndCreateRules(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/analytics/wsdl/DeleteRules", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MessageDescription))]
        DeleteRulesResponse DeleteRules(DeleteRulesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver20/analytics/wsdl/DeleteRules", ReplyAction="*")]
        System.IAsyncResult BeginDeleteRules(DeleteRulesRequest request, System.AsyncCallback callback, object asyncState);
        
        DeleteRulesResponse EndDeleteRules(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/analytics/wsdl/GetRules", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MessageDescription))]
        GetRulesResponse GetRules(GetRulesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver20/analytics/wsdl/GetRules", ReplyAction="*")]
        System.IAsyncResult BeginGetRules(GetRulesRequest request, System.AsyncCallback callback, object asyncState);
        
        GetRulesResponse EndGetRules(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/analytics/wsdl/ModifyRules", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MessageDescription))]
        ModifyRulesResponse ModifyRules(ModifyRulesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver20/analytics/wsdl/ModifyRules", ReplyAction="*")]
        System.IAsyncResult BeginModifyRules(ModifyRulesRequest request, System.AsyncCallback callback, object asyncState);
        
        ModifyRulesResponse EndModifyRules(System.IAsyncResult result);
    }
}
