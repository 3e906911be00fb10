/*
 * Validates operator DTOs for the web API: the constructor registers FluentValidation rules that
 * reject repeated operator group references and undefined operator type or language values.
 */
using FluentValidation;
using System;
using Syvoto.SharedLibrary;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators
{
    public class OperatorDtoValidator : WebAPIValidator<IOperatorDto>
    {
        public OperatorDtoValidator()
        {
            // Entries count as duplicates when GetElementKeyName gives them the same key, built
            // from each ObjectReferenceDto's Guid.
            RuleFor(x => x.OperatorGroups)
                .EnsureUniqueElements(dto => GetElementKeyName<ObjectReferenceDto>(dto, nameof(ObjectReferenceDto.Guid)))
                .WithErrorCode(ErrorCodes.EnumMemberNotValid);
            // IsInEnum fails for a numeric value that matches no declared enum member.
            RuleFor(x => x.OperatorType).IsInEnum().WithErrorCode(ErrorCodes.EnumMemberNotValid);
            RuleFor(x => x.Language).IsInEnum().WithErrorCode(ErrorCodes.EnumMemberNotValid);
        }
    }
}
