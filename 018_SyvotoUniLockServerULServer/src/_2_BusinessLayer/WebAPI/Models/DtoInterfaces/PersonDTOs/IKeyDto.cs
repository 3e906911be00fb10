/*
 * One key of a person: enable switch, number, name, key type, and key content held both as a Data
 * string and as a long Code.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.PersonDTOs
{
    public interface IKeyDto
    {
        bool? Enabled { get; set; }
        int? Number { get; set; }
        string Name { get; set; }
        WebAPIKeyType? KeyType { get; set; }
        string Data { get; set; }
        long? Code { get; set; }
    }
}
