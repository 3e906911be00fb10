using System.Runtime.Serialization;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlPointDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlPointDTOs.IdentificationDtos
{
    /// <summary>
    ///     Represents a Polling for a control point
    /// </summary>
    [DataContract(Name = "Polling", Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    [KnownType(typeof(PollingDto))]
    [XmlRoot(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    [XmlType("Polling")]
    [JsonObject(Id = "Polling")]
    public class PollingDto : IPollingDto
    {
        /// <summary>
        /// Parameterless constructor kept for the data-contract, XML and JSON serialisers;
        /// XmlSerializer cannot build this type without it, and properties then stay null until
        /// set.
        /// </summary>
        public PollingDto()
        {
        }

        /// <summary>
        /// Every member set here becomes non-null, unlike a deserialised instance where any member
        /// may be absent.
        /// </summary>
        public PollingDto(int idNumber, bool enabled, ObjectReferenceDto location)
        {
            IdNumber = idNumber;
            Enabled = enabled;
            // The location argument is stored as the gateway that polls this control point, so
            // IdNumber is read within that gateway.
            Gateway = location;
        }

        /// <summary>
        ///     Is polling enabled for this control point
        /// </summary>
        [DataMember(Name = "Enabled", Order = 0)]
        public bool? Enabled { get; set; }

        /// <summary>
        ///     Gateway object that should poll this control point
        /// </summary>
        [DataMember(Name = "Gateway", Order = 1)]
        public ObjectReferenceDto Gateway { get; set; }

        /// <summary>
        ///     the polling id for this control point (scoped to the gateway)
        /// </summary>
        [DataMember(Name = "IdNumber", Order = 2)]
        [RangeWrap(0, 65535)]
        public int? IdNumber { get; set; }
    }
}
