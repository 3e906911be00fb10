using Newtonsoft.Json;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.OperationAreaDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels
{
    /// <summary>
    /// OperationAreaChangedDto implementacja.
    /// </summary>
    [DataContract(Namespace = "http://syvoto.example/datacontracts/2010/02/03", Name = "OperationAreaChanged")]
    [KnownType(typeof(OperationAreaChangedDto))]
    [XmlRoot(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    [XmlType("OperationAreaChanged")]
    [JsonObject(Id = "OperationAreaChanged", ItemRequired = Required.Default)]
    public class OperationAreaChangedDto : IOperationAreaChangedDto
    {
        #region Members

        /// <summary>
        /// The type of change that occured.
        /// </summary>
        [DataMember(Order = 0)]
        public WebAPIObjectChangedType ObjectChangedType { get; set; }

        /// <summary>
        /// Summary reference of the change.
        /// </summary>
        [DataMember(Order = 1)]
        public OperationAreaSummaryDto Area { get; set; }

        #endregion
    }
}
