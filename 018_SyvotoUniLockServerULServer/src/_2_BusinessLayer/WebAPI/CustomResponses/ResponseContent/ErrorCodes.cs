/*
 * Lists the error codes sent to API clients. StringEnumConverter writes each one as its member
 * name in JSON, and DataContract serialization marks each one with EnumMember. Renaming a member
 * therefore changes what clients receive on the wire.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent
{
    /// <summary>
    ///     indicates an error that is presented on the wire, to an API client
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    [DataContract(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    public enum ErrorCodes
    {
        /// <summary>
        /// Members count up from 0 here, so ReadOnlyViolation is 33. Inserting a member anywhere
        /// above UsernameAlreadyInUse shifts the numbers of the members after it, which matters to
        /// any code that keeps the numeric value.
        /// </summary>
        [EnumMember] NotImplemented,
        [EnumMember] MissingRights,
        [EnumMember] InvalidCredentials,
        [EnumMember] RequireHttps,
        [EnumMember] EmptyRequest,
        [EnumMember] InvalidMediaType,
        [EnumMember] NotFound,
        [EnumMember] UnknownError,
        [EnumMember] ValidationError,
        [EnumMember] InvalidGuid,
        [EnumMember] GuidAlreadyInUse,
        [EnumMember] IdNumberAlreadyInUse,
        [EnumMember] NameAlreadyInUse,
        [EnumMember] InvalidLength,
        [EnumMember] ValueOutOfRange,
        [EnumMember] InvalidDate,
        [EnumMember] RequiredValueNull,
        [EnumMember] InvalidIdNumber,
        [EnumMember] PinAlreadyInUse,
        [EnumMember] KeyAlreadyInUse,
        [EnumMember] ExistingRessource,
        [EnumMember] NameEmpty,
        [EnumMember] EnumMemberNotValid,
        [EnumMember] SerializationError,
        [EnumMember] FormatError,
        [EnumMember] InvalidArgument,
        [EnumMember] PeriodOverlap,
        [EnumMember] ObjectInUse,
        [EnumMember] DuplicateKeys,
        [EnumMember] TooManyKeys,
        [EnumMember] TooManyEffectiveChanges,
        [EnumMember] CannotDeleteGroupWithKeys,
        [EnumMember] RequestCancelled,
        [EnumMember] ReadOnlyViolation,
        /// <summary>
        /// The explicit 35 leaves 34 unused, and the two members after it become 36 and 37.
        /// </summary>
        [EnumMember] UsernameAlreadyInUse = 35,
        [EnumMember] MissingOperatorGroupMembership,
        [EnumMember] DeleteStaticOperator
    }
}
