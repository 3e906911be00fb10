namespace Syvoto.UniLock.Server.ULServer.datpro2 {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="Nortec.FlexTouch.DatPro2")]
    public partial class UserNewWithLocationsAndTagsRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string AuthenticationCode;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string NewUserId;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string NewUserText;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public byte[] Locations;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public Syvoto.UniLock.Server.ULServer.datpro2.ArrayOfLong TagIds;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string ActivationCode;
        
        public UserNewWithLocationsAndTagsRequestBody() {
        }
        
        public UserNewWithLocationsAndTagsRequestBody(string AuthenticationCode, string NewUserId, string NewUserText, byte[] Locations, Syvoto.UniLock.Server.ULServer.datpro2.ArrayOfLong TagIds, string ActivationCode) {
            this.AuthenticationCode = AuthenticationCode;
            this.NewUserId = NewUserId;
            this.NewUserText = NewUserText;
            this.Locations = Locations;
            this.TagIds = TagIds;
            this.ActivationCode = ActivationCode;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="Nortec.FlexTouch.DatPro2")]
    public partial class UserAccessToLocationRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string AuthenticationCode;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string UserNumber;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int LocationId;
        
        public UserAccessToLocationRequestBody() {
        }
        
        public UserAccessToLocationRequestBody(string AuthenticationCode, string UserNumber, int LocationId) {
            this.AuthenticationCode = AuthenticationCode;
            this.UserNumber = UserNumber;
            this.LocationId = LocationId;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="Nortec.FlexTouch.DatPro2")]
    public partial class UserAccessDenideToLocationRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string AuthenticationCode;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string UserNumber;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int LocationId;
        
        public UserAccessDenideToLocationRequestBody() {
        }
        
        public UserAccessDenideToLocationRequestBody(string AuthenticationCode, string UserNumber, int LocationId) {
            this.AuthenticationCode = AuthenticationCode;
            this.UserNumber = UserNumber;
            this.LocationId = LocationId;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="Nortec.FlexTouch.DatPro2")]
    public partial class UserTagNewRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string AuthenticationCode;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string UserNumber;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public long TagId;
        
        public UserTagNewRequestBody() {
        }
        
        public UserTagNewRequestBody(string AuthenticationCode, string UserNumber, long TagId) {
            this.AuthenticationCode = AuthenticationCode;
            this.UserNumber = UserNumber;
            this.TagId = TagId;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="Nortec.FlexTouch.DatPro2")]
    public partial class UserTagDeleteRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string AuthenticationCode;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string UserNumber;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public long TagId;
        
        public UserTagDeleteRequestBody() {
        }
        
        public UserTagDeleteRequestBody(string AuthenticationCode, string UserNumber, long TagId) {
            this.AuthenticationCode = AuthenticationCode;
            this.UserNumber = UserNumber;
            this.TagId = TagId;
        }
    }
}
