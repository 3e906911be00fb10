// The parts of the DatPro2 service proxy (Nortec.FlexTouch.DatPro2 SOAP service) that DatPro2Api.cs and
// Robot.cs refer to: the tag id list, the request and response messages and the client, written in the
// form the service contract in DatPro2Api.cs gives them.
namespace Syvoto.UniLock.Server.ULServer.datpro2 {
    using System.Runtime.Serialization;
    using System.ServiceModel;

    /// <summary>
    /// Serializes as an element named ArrayOfLong in the Nortec.FlexTouch.DatPro2 namespace, each
    /// entry as an element named long, so a list holding 5 and 7 goes out as two long elements;
    /// UserNewWithLocationsAndTags carries its tag ids in this form.
    /// </summary>
    [CollectionDataContract(Name="ArrayOfLong", Namespace="Nortec.FlexTouch.DatPro2", ItemName="long")]
    public class ArrayOfLong : System.Collections.Generic.List<long> {
    }

    [DataContract(Namespace="Nortec.FlexTouch.DatPro2")]
    public partial class UserDeleteRequestBody {
        /// <summary>
        /// With EmitDefaultValue=false a null code is left out of the message rather than sent
        /// empty; Order=0 writes it before UserNumber, in the order the service reads the body's
        /// members.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string AuthenticationCode;
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string UserNumber;
        /// <summary>
        /// Leaves both fields null, and so left out of the message, until they are set.
        /// </summary>
        public UserDeleteRequestBody() {
        }
        /// <summary>
        /// The client's UserDelete builds its body through this constructor, with the arguments in
        /// the order the message writes them.
        /// </summary>
        public UserDeleteRequestBody(string AuthenticationCode, string UserNumber) {
            this.AuthenticationCode = AuthenticationCode;
            this.UserNumber = UserNumber;
        }
    }

    [MessageContract(IsWrapped=false)]
    public partial class UserNewWithLocationsAndTagsRequest {
        /// <summary>
        /// IsWrapped=false writes the body object directly as the SOAP body's element, so this Name
        /// is the operation element the service matches; renaming it changes the wire contract.
        /// </summary>
        [MessageBodyMember(Name="UserNewWithLocationsAndTags", Namespace="Nortec.FlexTouch.DatPro2", Order=0)]
        public UserNewWithLocationsAndTagsRequestBody Body;
        public UserNewWithLocationsAndTagsRequest() {
        }
        /// <summary>
        /// The client's flat overload wraps its arguments in a body and passes it in here.
        /// </summary>
        public UserNewWithLocationsAndTagsRequest(UserNewWithLocationsAndTagsRequestBody Body) {
            this.Body = Body;
        }
    }

    [DataContract(Namespace="Nortec.FlexTouch.DatPro2")]
    public partial class UserNewWithLocationsAndTagsResponseBody {
        /// <summary>
        /// Order=0 with the default EmitDefaultValue, so the result is always written; it is the
        /// value the client's overload returns.
        /// </summary>
        [DataMember(Order=0)]
        public ReturnCodesEnum UserNewWithLocationsAndTagsResult;
        /// <summary>
        /// Optional in the message: a response without this element leaves it null, and that null
        /// is what the caller's ref argument receives.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string ActivationCode;
    }

    [MessageContract(IsWrapped=false)]
    public partial class UserNewWithLocationsAndTagsResponse {
        /// <summary>
        /// The response element is matched by this name, the operation name followed by Response,
        /// as for every reply in this file.
        /// </summary>
        [MessageBodyMember(Name="UserNewWithLocationsAndTagsResponse", Namespace="Nortec.FlexTouch.DatPro2", Order=0)]
        public UserNewWithLocationsAndTagsResponseBody Body;
    }

    [MessageContract(IsWrapped=false)]
    public partial class UserDeleteRequest {
        /// <summary>
        /// Same unwrapped pattern: the body goes out as the UserDelete element.
        /// </summary>
        [MessageBodyMember(Name="UserDelete", Namespace="Nortec.FlexTouch.DatPro2", Order=0)]
        public UserDeleteRequestBody Body;
        public UserDeleteRequest() {
        }
        public UserDeleteRequest(UserDeleteRequestBody Body) {
            this.Body = Body;
        }
    }

    [DataContract(Namespace="Nortec.FlexTouch.DatPro2")]
    public partial class UserDeleteResponseBody {
        /// <summary>
        /// The service's code for the delete, passed straight back by the client's UserDelete.
        /// </summary>
        [DataMember(Order=0)]
        public ReturnCodesEnum UserDeleteResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class UserDeleteResponse {
        [MessageBodyMember(Name="UserDeleteResponse", Namespace="Nortec.FlexTouch.DatPro2", Order=0)]
        public UserDeleteResponseBody Body;
    }

    [MessageContract(IsWrapped=false)]
    public partial class UserAccessToLocationRequest {
        /// <summary>
        /// Sent as the UserAccessToLocation element; its body carries the user number and an int
        /// location id.
        /// </summary>
        [MessageBodyMember(Name="UserAccessToLocation", Namespace="Nortec.FlexTouch.DatPro2", Order=0)]
        public UserAccessToLocationRequestBody Body;
        public UserAccessToLocationRequest() {
        }
        public UserAccessToLocationRequest(UserAccessToLocationRequestBody Body) {
            this.Body = Body;
        }
    }

    [DataContract(Namespace="Nortec.FlexTouch.DatPro2")]
    public partial class UserAccessToLocationResponseBody {
        /// <summary>
        /// Read from the reply and returned unchanged by the client.
        /// </summary>
        [DataMember(Order=0)]
        public ReturnCodesEnum UserAccessToLocationResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class UserAccessToLocationResponse {
        [MessageBodyMember(Name="UserAccessToLocationResponse", Namespace="Nortec.FlexTouch.DatPro2", Order=0)]
        public UserAccessToLocationResponseBody Body;
    }

    [MessageContract(IsWrapped=false)]
    public partial class UserAccessDenideToLocationRequest {
        /// <summary>
        /// The element name is matched by the service exactly as written here, and the response
        /// element below follows the same spelling.
        /// </summary>
        [MessageBodyMember(Name="UserAccessDenideToLocation", Namespace="Nortec.FlexTouch.DatPro2", Order=0)]
        public UserAccessDenideToLocationRequestBody Body;
        public UserAccessDenideToLocationRequest() {
        }
        public UserAccessDenideToLocationRequest(UserAccessDenideToLocationRequestBody Body) {
            this.Body = Body;
        }
    }

    [DataContract(Namespace="Nortec.FlexTouch.DatPro2")]
    public partial class UserAccessDenideToLocationResponseBody {
        [DataMember(Order=0)]
        public ReturnCodesEnum UserAccessDenideToLocationResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class UserAccessDenideToLocationResponse {
        [MessageBodyMember(Name="UserAccessDenideToLocationResponse", Namespace="Nortec.FlexTouch.DatPro2", Order=0)]
        public UserAccessDenideToLocationResponseBody Body;
    }

    [MessageContract(IsWrapped=false)]
    public partial class UserTagNewRequest {
        /// <summary>
        /// The four tag operations, UserTagNew, UserTagDelete, UserTagLock and UserTagUnlock,
        /// differ only in their element names; each body carries the user number and a long tag id.
        /// </summary>
        [MessageBodyMember(Name="UserTagNew", Namespace="Nortec.FlexTouch.DatPro2", Order=0)]
        public UserTagNewRequestBody Body;
        public UserTagNewRequest() {
        }
        public UserTagNewRequest(UserTagNewRequestBody Body) {
            this.Body = Body;
        }
    }

    [DataContract(Namespace="Nortec.FlexTouch.DatPro2")]
    public partial class UserTagNewResponseBody {
        [DataMember(Order=0)]
        public ReturnCodesEnum UserTagNewResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class UserTagNewResponse {
        [MessageBodyMember(Name="UserTagNewResponse", Namespace="Nortec.FlexTouch.DatPro2", Order=0)]
        public UserTagNewResponseBody Body;
    }

    [MessageContract(IsWrapped=false)]
    public partial class UserTagDeleteRequest {
        /// <summary>
        /// Sent as the UserTagDelete element, unwrapped like the other requests.
        /// </summary>
        [MessageBodyMember(Name="UserTagDelete", Namespace="Nortec.FlexTouch.DatPro2", Order=0)]
        public UserTagDeleteRequestBody Body;
        public UserTagDeleteRequest() {
        }
        public UserTagDeleteRequest(UserTagDeleteRequestBody Body) {
            this.Body = Body;
        }
    }

    [DataContract(Namespace="Nortec.FlexTouch.DatPro2")]
    public partial class UserTagDeleteResponseBody {
        [DataMember(Order=0)]
        public ReturnCodesEnum UserTagDeleteResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class UserTagDeleteResponse {
        [MessageBodyMember(Name="UserTagDeleteResponse", Namespace="Nortec.FlexTouch.DatPro2", Order=0)]
        public UserTagDeleteResponseBody Body;
    }

    [MessageContract(IsWrapped=false)]
    public partial class UserTagLockRequest {
        /// <summary>
        /// Sent as the UserTagLock element.
        /// </summary>
        [MessageBodyMember(Name="UserTagLock", Namespace="Nortec.FlexTouch.DatPro2", Order=0)]
        public UserTagLockRequestBody Body;
        public UserTagLockRequest() {
        }
        public UserTagLockRequest(UserTagLockRequestBody Body) {
            this.Body = Body;
        }
    }

    [DataContract(Namespace="Nortec.FlexTouch.DatPro2")]
    public partial class UserTagLockResponseBody {
        [DataMember(Order=0)]
        public ReturnCodesEnum UserTagLockResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class UserTagLockResponse {
        [MessageBodyMember(Name="UserTagLockResponse", Namespace="Nortec.FlexTouch.DatPro2", Order=0)]
        public UserTagLockResponseBody Body;
    }

    [MessageContract(IsWrapped=false)]
    public partial class UserTagUnlockRequest {
        /// <summary>
        /// Sent as the UserTagUnlock element.
        /// </summary>
        [MessageBodyMember(Name="UserTagUnlock", Namespace="Nortec.FlexTouch.DatPro2", Order=0)]
        public UserTagUnlockRequestBody Body;
        public UserTagUnlockRequest() {
        }
        public UserTagUnlockRequest(UserTagUnlockRequestBody Body) {
            this.Body = Body;
        }
    }

    [DataContract(Namespace="Nortec.FlexTouch.DatPro2")]
    public partial class UserTagUnlockResponseBody {
        [DataMember(Order=0)]
        public ReturnCodesEnum UserTagUnlockResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class UserTagUnlockResponse {
        [MessageBodyMember(Name="UserTagUnlockResponse", Namespace="Nortec.FlexTouch.DatPro2", Order=0)]
        public UserTagUnlockResponseBody Body;
    }

    /// <summary>
    /// Client of the DatPro2 service over the binding and address the caller gives.
    /// </summary>
    public partial class DatPro2ApiSoapClient : ClientBase<DatPro2ApiSoap>, DatPro2ApiSoap {

        /// <summary>
        /// The only constructor, so every caller must supply both the binding and the endpoint
        /// address rather than relying on configuration.
        /// </summary>
        public DatPro2ApiSoapClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) :
                base(binding, remoteAddress) {
        }

        /// <summary>
        /// An explicit interface implementation that hands the message object to the channel; it
        /// can be reached only through a DatPro2ApiSoap reference, so the class's public surface
        /// shows only the flat overloads.
        /// </summary>
        UserNewWithLocationsAndTagsResponse DatPro2ApiSoap.UserNewWithLocationsAndTags(UserNewWithLocationsAndTagsRequest request) {
            return base.Channel.UserNewWithLocationsAndTags(request);
        }

        /// <summary>
        /// Builds the request from flat arguments, sends it through the message-level method and
        /// unpacks the reply; nothing here catches errors, so a channel failure or service fault is
        /// thrown to the caller.
        /// </summary>
        public ReturnCodesEnum UserNewWithLocationsAndTags(string AuthenticationCode, string NewUserId, string NewUserText, byte[] Locations, ArrayOfLong TagIds, ref string ActivationCode) {
            var request = new UserNewWithLocationsAndTagsRequest(new UserNewWithLocationsAndTagsRequestBody(AuthenticationCode, NewUserId, NewUserText, Locations, TagIds, ActivationCode));
            // The cast is needed because the message-level method is an explicit interface member
            // and cannot be called on this directly.
            UserNewWithLocationsAndTagsResponse response = ((DatPro2ApiSoap)this).UserNewWithLocationsAndTags(request);
            // ActivationCode is ref: the value passed in is sent with the request, then
            // overwritten with whatever the reply holds, which may be null.
            ActivationCode = response.Body.ActivationCode;
            return response.Body.UserNewWithLocationsAndTagsResult;
        }

        UserDeleteResponse DatPro2ApiSoap.UserDelete(UserDeleteRequest request) {
            return base.Channel.UserDelete(request);
        }

        /// <summary>
        /// Same wrap, send and unpack steps; only the return code comes back.
        /// </summary>
        public ReturnCodesEnum UserDelete(string AuthenticationCode, string UserNumber) {
            var request = new UserDeleteRequest(new UserDeleteRequestBody(AuthenticationCode, UserNumber));
            UserDeleteResponse response = ((DatPro2ApiSoap)this).UserDelete(request);
            return response.Body.UserDeleteResult;
        }

        UserAccessToLocationResponse DatPro2ApiSoap.UserAccessToLocation(UserAccessToLocationRequest request) {
            return base.Channel.UserAccessToLocation(request);
        }

        /// <summary>
        /// LocationId is an int here, whereas the tag operations below take a long TagId.
        /// </summary>
        public ReturnCodesEnum UserAccessToLocation(string AuthenticationCode, string UserNumber, int LocationId) {
            var request = new UserAccessToLocationRequest(new UserAccessToLocationRequestBody(AuthenticationCode, UserNumber, LocationId));
            UserAccessToLocationResponse response = ((DatPro2ApiSoap)this).UserAccessToLocation(request);
            return response.Body.UserAccessToLocationResult;
        }

        UserAccessDenideToLocationResponse DatPro2ApiSoap.UserAccessDenideToLocation(UserAccessDenideToLocationRequest request) {
            return base.Channel.UserAccessDenideToLocation(request);
        }

        /// <summary>
        /// Mirrors UserAccessToLocation with the same arguments, sent under the other operation
        /// name.
        /// </summary>
        public ReturnCodesEnum UserAccessDenideToLocation(string AuthenticationCode, string UserNumber, int LocationId) {
            var request = new UserAccessDenideToLocationRequest(new UserAccessDenideToLocationRequestBody(AuthenticationCode, UserNumber, LocationId));
            UserAccessDenideToLocationResponse response = ((DatPro2ApiSoap)this).UserAccessDenideToLocation(request);
            return response.Body.UserAccessDenideToLocationResult;
        }

        UserTagNewResponse DatPro2ApiSoap.UserTagNew(UserTagNewRequest request) {
            return base.Channel.UserTagNew(request);
        }

        /// <summary>
        /// Returns the service's code for adding the tag to the user; nothing else is read from the
        /// reply.
        /// </summary>
        public ReturnCodesEnum UserTagNew(string AuthenticationCode, string UserNumber, long TagId) {
            var request = new UserTagNewRequest(new UserTagNewRequestBody(AuthenticationCode, UserNumber, TagId));
            UserTagNewResponse response = ((DatPro2ApiSoap)this).UserTagNew(request);
            return response.Body.UserTagNewResult;
        }

        UserTagDeleteResponse DatPro2ApiSoap.UserTagDelete(UserTagDeleteRequest request) {
            return base.Channel.UserTagDelete(request);
        }

        /// <summary>
        /// Same pattern for removing a tag from a user.
        /// </summary>
        public ReturnCodesEnum UserTagDelete(string AuthenticationCode, string UserNumber, long TagId) {
            var request = new UserTagDeleteRequest(new UserTagDeleteRequestBody(AuthenticationCode, UserNumber, TagId));
            UserTagDeleteResponse response = ((DatPro2ApiSoap)this).UserTagDelete(request);
            return response.Body.UserTagDeleteResult;
        }

        UserTagLockResponse DatPro2ApiSoap.UserTagLock(UserTagLockRequest request) {
            return base.Channel.UserTagLock(request);
        }

        /// <summary>
        /// Same pattern, sent as UserTagLock.
        /// </summary>
        public ReturnCodesEnum UserTagLock(string AuthenticationCode, string UserNumber, long TagId) {
            var request = new UserTagLockRequest(new UserTagLockRequestBody(AuthenticationCode, UserNumber, TagId));
            UserTagLockResponse response = ((DatPro2ApiSoap)this).UserTagLock(request);
            return response.Body.UserTagLockResult;
        }

        UserTagUnlockResponse DatPro2ApiSoap.UserTagUnlock(UserTagUnlockRequest request) {
            return base.Channel.UserTagUnlock(request);
        }

        /// <summary>
        /// Same pattern, sent as UserTagUnlock.
        /// </summary>
        public ReturnCodesEnum UserTagUnlock(string AuthenticationCode, string UserNumber, long TagId) {
            var request = new UserTagUnlockRequest(new UserTagUnlockRequestBody(AuthenticationCode, UserNumber, TagId));
            UserTagUnlockResponse response = ((DatPro2ApiSoap)this).UserTagUnlock(request);
            return response.Body.UserTagUnlockResult;
        }
    }
}
