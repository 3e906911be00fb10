/*
 * An operator account as a full root object: type, username, password, group references, language
 * and auto-logout settings. Apart from the inherited members, each field is nullable or a
 * reference, so any can be left out.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces
{
    public interface IOperatorDto : IFullRootDto
    {
        WebAPIOperatorType? OperatorType { get; set; }
        string Username { get; set; }
        string Password { get; set; }
        ObjectReferenceDto[] OperatorGroups { get; set; }
        WebAPILanguage? Language { get; set; }
        bool? AutoLogoutEnabled { get; set; }
        int? AutoLogoutTimeoutMinutes { get; set; }
    }
}
