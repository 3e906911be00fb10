using Newtonsoft.Json;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.OperationAreaDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationAreaDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels
{
    /// <summary>
    /// OperationAreaPersonChangedDto implementacja.
    /// </summary>
    [DataContract(Namespace = "http://syvoto.example/datacontracts/2010/02/03", Name = "OperationAreaPersonChanged")]
    [KnownType(typeof(OperationAreaPersonChangedDto))]
    [XmlRoot(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    [XmlType("OperationAreaPersonChanged")]
    [JsonObject(Id = "OperationAreaPersonChanged", ItemRequired = Required.Default)]
    public class OperationAreaPersonChangedDto : IOperationAreaPersonChangedDto
    {
        #region Members

        /// <summary>
        /// The type of change that occured.
        /// </summary>
        [DataMember(Order = 0)]
        public WebAPIObjectChangedType ObjectChangedType { get; set; }

        /// <summary>
        /// Reference to the person.
        /// </summary>
        [DataMember(Order = 1)]
        public ObjectReferenceDto Person { get; set; }

        /// <summary>
        /// The new state of the person for the areas.
        /// </summary>
        [DataMember(Order = 2)]
        public AreaPersonStateDto[] AreaStates { get; set; }

        #endregion
    }
}
