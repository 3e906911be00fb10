/*
 * Converts polling methods between the domain PollingMethod and the data-contract
 * WebAPIPollingMethod, and never throws. Both directions return null for values they do not list,
 * and MapToDomain passes a null input through as null.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    public class WebAPIPollingMethodMapper
    {
        public static WebAPIPollingMethod? MapToDto (PollingMethod type)
        {
            switch (type) {
                case PollingMethod.Continuous:
                    return WebAPIPollingMethod.Continuous;
                case PollingMethod.Timed:
                    return WebAPIPollingMethod.Timed;
                // Any domain polling method other than Continuous or Timed has no Web API
                // counterpart and yields null.
                default:
                    return null;
            }
        }

        public static PollingMethod? MapToDomain(WebAPIPollingMethod? type)
        {
            if (!type.HasValue) return null;

            switch (type.Value) {
                case WebAPIPollingMethod.Continuous:
                    return PollingMethod.Continuous;
                case WebAPIPollingMethod.Timed:
                    return PollingMethod.Timed;
                default:
                    return null;
            }
        }
}

    /// <summary>
    /// Represents the polling methods
    /// </summary>
    [Serializable]
    [DataContract]
    public enum WebAPIPollingMethod
    {
        /// <summary>
        /// DataContract on the enum and EnumMember on each member let DataContractSerializer write
        /// these values. A member without EnumMember would not serialize under that serializer.
        /// </summary>
        [Description("Continuous")]
        [EnumMember]
        Continuous,
        
        [Description("Timed")]
        [EnumMember]
        Timed
    }
}
