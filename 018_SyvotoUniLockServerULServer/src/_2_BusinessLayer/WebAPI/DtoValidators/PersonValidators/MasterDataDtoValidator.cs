/*
 * Rejects a master data DTO whose Number is one of the reserved values in
 * PersonDtoMapper.ExcludedMasterDataFIelds, failing with InvalidArgument.
 */
using FluentValidation;
using System.Linq;
using Syvoto.SharedLibrary.TypeExtensions;
using Unity.Interception.Utilities;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.PersonDtoMapper;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.PersonDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.PersonValidators
{
    public class MasterDataDtoValidator : WebAPIValidator<IMasterDataDto>
    {
        public MasterDataDtoValidator() : base()
        {
            RuleFor(x => x.Number)
                .Must(x => !PersonDtoMapper.ExcludedMasterDataFIelds.Contains(x))
                .WithMessage(x =>
                {
                    // The message is built only when the rule fails, listing every excluded value
                    // as a string joined by "|".
                    var ExMasterDataVals = PersonDtoMapper.ExcludedMasterDataFIelds.Select(ex => ex.ToString())
                    .JoinStrings("|");

                    // Doubled braces keep {PropertyName} and {PropertyValue} as literal
                    // placeholders in the interpolated string, so FluentValidation fills them in.
                    return $"{{PropertyName}} must not be set to ({ExMasterDataVals}) since they are reserved. Recieved {{PropertyValue}}.";
                }).WithErrorCode(ErrorCodes.InvalidArgument);
        }
    }
}
