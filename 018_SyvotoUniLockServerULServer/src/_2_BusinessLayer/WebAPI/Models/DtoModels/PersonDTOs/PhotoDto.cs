/*
 * Refers to a photo by a relative path and a name. Neither string carries a length or required
 * attribute, so either may be null or empty, and no format is checked here.
 */
using Newtonsoft.Json;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.PersonDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.PersonDTOs
{
    [DataContract(Namespace = "http://datacontracts.example/2010/02/03", Name = "Photo")]
    [KnownType(typeof (PhotoDto))]
    [XmlRoot(Namespace = "http://datacontracts.example/2010/02/03")]
    [XmlType("Photo")]
    [JsonObject(Id = "Photo")]
    public class PhotoDto : IPhotoDto
    {
        [DataMember(Order = 0)]
        public string RelativePath { get; set; }
        [DataMember(Order = 1)]
        public string Name { get; set; }
        
    }
}
