/*
 * Rejects a person group whose member list repeats a Guid or whose access-rights list repeats a
 * control point Guid, labelling the offending element by the given property names.
 */
using FluentValidation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.PersonGroupDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators
{
    public class PersonGroupDtoValidator : WebAPIValidator<IPersonGroupDto>
    {
        public PersonGroupDtoValidator()
        {
            this.RuleFor(x => x.Members).EnsureUniqueElements(dto => this.GetElementKeyName(dto, nameof(dto.Guid)), dto => dto.Guid);
            // The key is the nested control point's Guid, so two rights entries for the same
            // control point count as duplicates.
            this.RuleFor(x => x.ControlPointAccessRights).EnsureUniqueElements(dto => this.GetElementKeyName(dto, nameof(dto.ControlPoint), nameof(dto.ControlPoint.Guid)),
                dto => dto.ControlPoint.Guid);
        }
    }
}
