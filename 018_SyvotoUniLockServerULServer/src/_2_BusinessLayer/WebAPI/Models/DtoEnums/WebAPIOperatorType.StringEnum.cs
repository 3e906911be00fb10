using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    /// <summary>
    /// Only Administrator has an explicit value. The others follow by position, so inserting a
    /// member renumbers every type after it.
    /// </summary>
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    [DataContract(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    public enum WebAPIOperatorType
    {
        /// <summary>
        /// UniLock Administrator - built-in operator, new administrators cannot be created
        /// </summary>
        [EnumMember]
        Administrator = 0,

        /// <summary>
        /// UniLock builtin operator - new operators of this kind cannot be created
        /// </summary>
        [EnumMember]
        BuiltIn,

        /// <summary>
        /// A regular Syvoto operator (using password-login)
        /// </summary>
        [EnumMember]
        UniLock,

        /// <summary>
        /// Mapped against Active Directory
        /// </summary>
        [EnumMember]
        ActiveDirectory
    }
}
