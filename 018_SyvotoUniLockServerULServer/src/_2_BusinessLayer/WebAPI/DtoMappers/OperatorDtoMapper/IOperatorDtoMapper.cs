/*
 * Maps operators between database types and IOperatorDto: MapToDto merges a DomOperator with its
 * DomLanguage, while MapToDomain and MapToDomLanguage split one dto back into both.
 */
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces;


namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.OperatorDtoMapper
{
    public interface IOperatorDtoMapper
    {
        IOperatorDto MapToDto(DomOperator dbOperator, DomLanguage dbLang);

        DomOperator MapToDomain(IOperatorDto dto, DomOperator domain, bool newObject = false);

        DomLanguage MapToDomLanguage(IOperatorDto dto, DomLanguage domain, long operatorId);

    }
}
