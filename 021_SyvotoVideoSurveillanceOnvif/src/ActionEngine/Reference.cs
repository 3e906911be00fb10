namespace Syvoto.VideoSurveillance.Onvif.ActionEngine {
    using System.Xml;
    using System.Xml.Serialization;
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.onvif.org/ver10/schema")]
    public partial class ItemListDescriptionElementItemDescription {
        
        private string nameField;
        
        private System.Xml.XmlQualifiedName typeField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.Xml.XmlQualifiedName Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSupportedActionsResponse", WrapperNamespace="http://www.onvif.org/ver10/actionengine/wsdl", IsWrapped=true)]
    public partial class GetSupportedActionsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/actionengine/wsdl", Order=0)]
        public SupportedActions SupportedActions;

        public GetSupportedActionsResponse() {
        }
        
        public GetSupportedActionsResponse(SupportedActions SupportedActions) {
            this.SupportedActions = SupportedActions;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetActionsResponse", WrapperNamespace="http://www.onvif.org/ver10/actionengine/wsdl", IsWrapped=true)]
    public partial class GetActionsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/actionengine/wsdl", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Action")]
        public Action[] Action;

        public GetActionsResponse() {
        }
        
        public GetActionsResponse(Action[] Action) {
            this.Action = Action;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateActions", WrapperNamespace="http://www.onvif.org/ver10/actionengine/wsdl", IsWrapped=true)]
    public partial class CreateActionsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/actionengine/wsdl", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Action")]
        public ActionConfiguration[] Action;

        public CreateActionsRequest() {
        }
        
        public CreateActionsRequest(ActionConfiguration[] Action) {
            this.Action = Action;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateActionsResponse", WrapperNamespace="http://www.onvif.org/ver10/actionengine/wsdl", IsWrapped=true)]
    public partial class CreateActionsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/actionengine/wsdl", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Action")]
        public Action[] Action;

        public CreateActionsResponse() {
        }
        
        public CreateActionsResponse(Action[] Action) {
            this.Action = Action;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeleteActions", WrapperNamespace="http://www.onvif.org/ver10/actionengine/wsdl", IsWrapped=true)]
    public partial class DeleteActionsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/actionengine/wsdl", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Token")]
        public string[] Token;

        public DeleteActionsRequest() {
        }
        
        public DeleteActionsRequest(string[] Token) {
            this.Token = Token;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ModifyActions", WrapperNamespace="http://www.onvif.org/ver10/actionengine/wsdl", IsWrapped=true)]
    public partial class ModifyActionsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/actionengine/wsdl", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Action")]
        public Action[] Action;

        public ModifyActionsRequest() {
        }
        
        public ModifyActionsRequest(Action[] Action) {
            this.Action = Action;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetServiceCapabilitiesResponse", WrapperNamespace="http://www.onvif.org/ver10/actionengine/wsdl", IsWrapped=true)]
    public partial class GetServiceCapabilitiesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/actionengine/wsdl", Order=0)]
        public ActionEngineCapabilities Capabilities;

        public GetServiceCapabilitiesResponse() {
        }
        
        public GetServiceCapabilitiesResponse(ActionEngineCapabilities Capabilities) {
            this.Capabilities = Capabilities;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetActionTriggersResponse", WrapperNamespace="http://www.onvif.org/ver10/actionengine/wsdl", IsWrapped=true)]
    public partial class GetActionTriggersResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/actionengine/wsdl", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("ActionTrigger")]
        public ActionTrigger[] ActionTrigger;

        public GetActionTriggersResponse() {
        }
        
        public GetActionTriggersResponse(ActionTrigger[] ActionTrigger) {
            this.ActionTrigger = ActionTrigger;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateActionTriggers", WrapperNamespace="http://www.onvif.org/ver10/actionengine/wsdl", IsWrapped=true)]
    public partial class CreateActionTriggersRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/actionengine/wsdl", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("ActionTrigger")]
        public ActionTriggerConfiguration[] ActionTrigger;

        public CreateActionTriggersRequest() {
        }
        
        public CreateActionTriggersRequest(ActionTriggerConfiguration[] ActionTrigger) {
            this.ActionTrigger = ActionTrigger;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateActionTriggersResponse", WrapperNamespace="http://www.onvif.org/ver10/actionengine/wsdl", IsWrapped=true)]
    public partial class CreateActionTriggersResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/actionengine/wsdl", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("ActionTrigger")]
        public ActionTrigger[] ActionTrigger;

        public CreateActionTriggersResponse() {
        }
        
        public CreateActionTriggersResponse(ActionTrigger[] ActionTrigger) {
            this.ActionTrigger = ActionTrigger;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeleteActionTriggers", WrapperNamespace="http://www.onvif.org/ver10/actionengine/wsdl", IsWrapped=true)]
    public partial class DeleteActionTriggersRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/actionengine/wsdl", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Token")]
        public string[] Token;

        public DeleteActionTriggersRequest() {
        }
        
        public DeleteActionTriggersRequest(string[] Token) {
            this.Token = Token;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ModifyActionTriggers", WrapperNamespace="http://www.onvif.org/ver10/actionengine/wsdl", IsWrapped=true)]
    public partial class ModifyActionTriggersRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/actionengine/wsdl", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("ActionTrigger")]
        public ActionTrigger[] ActionTrigger;

        public ModifyActionTriggersRequest() {
        }
        
        public ModifyActionTriggersRequest(ActionTrigger[] ActionTrigger) {
            this.ActionTrigger = ActionTrigger;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class ActionEnginePortClient : System.ServiceModel.ClientBase<ActionEnginePort>, ActionEnginePort {

        public ActionEnginePortClient() {
        }
       
        public ActionEnginePortClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
       
        public ActionEnginePortClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
       
        public ActionEnginePortClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
       
        public ActionEnginePortClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public GetSupportedActionsResponse GetSupportedActions(GetSupportedActionsRequest request) {
            return base.Channel.GetSupportedActions(request);
        }
        
        public System.IAsyncResult BeginGetSupportedActions(GetSupportedActionsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetSupportedActions(request, callback, asyncState);
        }

        public GetSupportedActionsResponse EndGetSupportedActions(System.IAsyncResult result) {
            return base.Channel.EndGetSupportedActions(result);
        }

        public GetActionsResponse GetActions(GetActionsRequest request) {
            return base.Channel.GetActions(request);
        }

        public System.IAsyncResult BeginGetActions(GetActionsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetActions(request, callback, asyncState);
        }

        public GetActionsResponse EndGetActions(System.IAsyncResult result) {
            return base.Channel.EndGetActions(result);
        }

        public CreateActionsResponse CreateActions(CreateActionsRequest request) {
            return base.Channel.CreateActions(request);
        }

        public System.IAsyncResult BeginCreateActions(CreateActionsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCreateActions(request, callback, asyncState);
        }

        public CreateActionsResponse EndCreateActions(System.IAsyncResult result) {
            return base.Channel.EndCreateActions(result);
        }
        
        public DeleteActionsResponse DeleteActions(DeleteActionsRequest request) {
            return base.Channel.DeleteActions(request);
        }
        
        public System.IAsyncResult BeginDeleteActions(DeleteActionsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteActions(request, callback, asyncState);
        }
        
        public DeleteActionsResponse EndDeleteActions(System.IAsyncResult result) {
            return base.Channel.EndDeleteActions(result);
        }

        public ModifyActionsResponse ModifyActions(ModifyActionsRequest request) {
            return base.Channel.ModifyActions(request);
        }

        public System.IAsyncResult BeginModifyActions(ModifyActionsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginModifyActions(request, callback, asyncState);
        }

        public ModifyActionsResponse EndModifyActions(System.IAsyncResult result) {
            return base.Channel.EndModifyActions(result);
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

        public GetActionTriggersResponse GetActionTriggers(GetActionTriggersRequest request) {
            return base.Channel.GetActionTriggers(request);
        }

        public System.IAsyncResult BeginGetActionTriggers(GetActionTriggersRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetActionTriggers(request, callback, asyncState);
        }

        public GetActionTriggersResponse EndGetActionTriggers(System.IAsyncResult result) {
            return base.Channel.EndGetActionTriggers(result);
        }
        
        public CreateActionTriggersResponse CreateActionTriggers(CreateActionTriggersRequest request) {
            return base.Channel.CreateActionTriggers(request);
        }
        
        public System.IAsyncResult BeginCreateActionTriggers(CreateActionTriggersRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCreateActionTriggers(request, callback, asyncState);
        }
        
        public CreateActionTriggersResponse EndCreateActionTriggers(System.IAsyncResult result) {
            return base.Channel.EndCreateActionTriggers(result);
        }
        
        public DeleteActionTriggersResponse DeleteActionTriggers(DeleteActionTriggersRequest request) {
            return base.Channel.DeleteActionTriggers(request);
        }
        
        public System.IAsyncResult BeginDeleteActionTriggers(DeleteActionTriggersRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteActionTriggers(request, callback, asyncState);
        }
        
        public DeleteActionTriggersResponse EndDeleteActionTriggers(System.IAsyncResult result) {
            return base.Channel.EndDeleteActionTriggers(result);
        }
        
        public ModifyActionTriggersResponse ModifyActionTriggers(ModifyActionTriggersRequest request) {
            return base.Channel.ModifyActionTriggers(request);
        }
        
        public System.IAsyncResult BeginModifyActionTriggers(ModifyActionTriggersRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginModifyActionTriggers(request, callback, asyncState);
        }
        
        public ModifyActionTriggersResponse EndModifyActionTriggers(System.IAsyncResult result) {
            return base.Channel.EndModifyActionTriggers(result);
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.onvif.org/ver10/actionengine/wsdl", ConfigurationName="Onvif.ActionEngine.ActionEnginePort")]
    public interface ActionEnginePort {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/actionengine/wsdl/GetSupportedActions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetSupportedActionsResponse GetSupportedActions(GetSupportedActionsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/actionengine/wsdl/GetSupportedActions", ReplyAction="*")]
        System.IAsyncResult BeginGetSupportedActions(GetSupportedActionsRequest request, System.AsyncCallback callback, object asyncState);
        
        GetSupportedActionsResponse EndGetSupportedActions(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/actionengine/wsdl/GetActions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetActionsResponse GetActions(GetActionsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/actionengine/wsdl/GetActions", ReplyAction="*")]
        System.IAsyncResult BeginGetActions(GetActionsRequest request, System.AsyncCallback callback, object asyncState);
        
        GetActionsResponse EndGetActions(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/actionengine/wsdl/CreateActions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CreateActionsResponse CreateActions(CreateActionsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/actionengine/wsdl/CreateActions", ReplyAction="*")]
        System.IAsyncResult BeginCreateActions(CreateActionsRequest request, System.AsyncCallback callback, object asyncState);
        
        CreateActionsResponse EndCreateActions(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/actionengine/wsdl/DeleteActions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        DeleteActionsResponse DeleteActions(DeleteActionsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/actionengine/wsdl/DeleteActions", ReplyAction="*")]
        System.IAsyncResult BeginDeleteActions(DeleteActionsRequest request, System.AsyncCallback callback, object asyncState);
        
        DeleteActionsResponse EndDeleteActions(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/actionengine/wsdl/ModifyActions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        ModifyActionsResponse ModifyActions(ModifyActionsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/actionengine/wsdl/ModifyActions", ReplyAction="*")]
        System.IAsyncResult BeginModifyActions(ModifyActionsRequest request, System.AsyncCallback callback, object asyncState);
        
        ModifyActionsResponse EndModifyActions(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/actionengine/wsdl/GetServiceCapabilities", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetServiceCapabilitiesResponse GetServiceCapabilities(GetServiceCapabilitiesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/actionengine/wsdl/GetServiceCapabilities", ReplyAction="*")]
        System.IAsyncResult BeginGetServiceCapabilities(GetServiceCapabilitiesRequest request, System.AsyncCallback callback, object asyncState);
        
        GetServiceCapabilitiesResponse EndGetServiceCapabilities(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/actionengine/wsdl/GetActionTriggers", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetActionTriggersResponse GetActionTriggers(GetActionTriggersRequest request);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/actionengine/wsdl/GetActionTriggers", ReplyAction="*")]
        System.IAsyncResult BeginGetActionTriggers(GetActionTriggersRequest request, System.AsyncCallback callback, object asyncState);
        
        GetActionTriggersResponse EndGetActionTriggers(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/actionengine/wsdl/CreateActionTriggers", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CreateActionTriggersResponse CreateActionTriggers(CreateActionTriggersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/actionengine/wsdl/CreateActionTriggers", ReplyAction="*")]
        System.IAsyncResult BeginCreateActionTriggers(CreateActionTriggersRequest request, System.AsyncCallback callback, object asyncState);
        
        CreateActionTriggersResponse EndCreateActionTriggers(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/actionengine/wsdl/DeleteActionTriggers", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        DeleteActionTriggersResponse DeleteActionTriggers(DeleteActionTriggersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/actionengine/wsdl/DeleteActionTriggers", ReplyAction="*")]
        System.IAsyncResult BeginDeleteActionTriggers(DeleteActionTriggersRequest request, System.AsyncCallback callback, object asyncState);
        
        DeleteActionTriggersResponse EndDeleteActionTriggers(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/actionengine/wsdl/ModifyActionTriggers", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        ModifyActionTriggersResponse ModifyActionTriggers(ModifyActionTriggersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.onvif.org/ver10/actionengine/wsdl/ModifyActionTriggers", ReplyAction="*")]
        System.IAsyncResult BeginModifyActionTriggers(ModifyActionTriggersRequest request, System.AsyncCallback callback, object asyncState);
        
        ModifyActionTriggersResponse EndModifyActionTriggers(System.IAsyncResult result);
    }
}
