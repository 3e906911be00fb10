using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Syvoto.UniLock.Server.ULServer.datpro2
{
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough]
    [DataContract(Namespace = "Nortec.FlexTouch.DatPro2")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class UserTagLockRequestBody{
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string AuthenticationCode;
        
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string UserNumber;
        
        [DataMember(Order=2)]
        public long TagId;
        
        public UserTagLockRequestBody() {
        }
        
        public UserTagLockRequestBody(string AuthenticationCode, string UserNumber, long TagId) {
            this.AuthenticationCode = AuthenticationCode;
            this.UserNumber = UserNumber;
            this.TagId = TagId;
        }
    }
}
