/*
 * Validates a collection of validity periods by running the single-period validator on each entry
 * of Periods, so every period's Start must come before its End.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.PersonDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.PersonDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.PersonValidators
{
    public class ValidityPeriodsDtoValidator : WebAPIValidator<IValidityPeriodsDto>
    {
        public ValidityPeriodsDtoValidator()
        {
            RuleForEach(x => x.Periods).SetValidator(new ValidityPeriodDtoValidator());
        }
    }
}
