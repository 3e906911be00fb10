namespace Syvoto.VideoSurveillance.Onvif.Events {
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://docs.oasis-open.org/wsn/bw-2", ConfigurationName="Onvif.Events.CreatePullPoint")]
    public interface CreatePullPoint {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://docs.oasis-open.org/wsn/bw-2/CreatePullPoint/CreatePullPointRequest", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnableToCreatePullPointFaultType), Action="http://docs.oasis-open.org/wsn/bw-2/CreatePullPoint/CreatePullPointRequest", Name="UnableToCreatePullPointFault", Namespace="http://docs.oasis-open.org/wsn/b-2")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ExtensibleDocumented))]
        CreatePullPointResponse1 CreatePullPoint(CreatePullPointRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://docs.oasis-open.org/wsn/bw-2/CreatePullPoint/CreatePullPointRequest", ReplyAction="*")]
        System.IAsyncResult BeginCreatePullPoint(CreatePullPointRequest request, System.AsyncCallback callback, object asyncState);
        
        CreatePullPointResponse1 EndCreatePullPoint(System.IAsyncResult result);
    }
}
