/*
 * Checks the key configuration of a control point: both flags go through BoolParse, and a custom
 * rule checks the maximum key count against them. With the expansion module on, the count must
 * equal one constant; with it off, its upper bound depends on whether PIN codes are enabled.
 * EqualWhenFormat builds the equality message, while range messages come from
 * InclBetweenWhenFormat in WebAPIUtilities.
 */
using FluentValidation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CusomResponses;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlpointDTOs.IdentificationDtos;
using static Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.WebAPIUtilities;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ControlpointValidators.IdentificationValidators
{
    public class KeyConfigurationDtoValidator : AbstractValidator<IKeyConfigurationDto>
    {
        public KeyConfigurationDtoValidator()
        {
            this.RuleFor(x => x.ExpansionModuleEnabled).BoolParse();
            this.RuleFor(x => x.PinCodeEnabled).BoolParse();
            this.RuleFor(x => x.MaxNumberOfKeys).Custom((val, context) =>
            {
                // The rule needs the sibling flags, so it reads the whole object; if the instance
                // is not the concrete KeyConfigurationDto, the cast gives null and no check runs.
                var model = context.ParentContext.InstanceToValidate as KeyConfigurationDto;
                if (model != null)
                {
                    // The flags select one of three cases; for example, with both flags false, a
                    // value below zero or above MaxNumberOfKeysWithoutPINEnabled fails.
                    if ((model.ExpansionModuleEnabled == true && val != Models.WebAPIConstants.MaxNumberOfKeysWithRamModule)
                        || (model.ExpansionModuleEnabled == false && model.PinCodeEnabled == false && (val < 0 || val > Models.WebAPIConstants.MaxNumberOfKeysWithoutPINEnabled))
                        || (model.ExpansionModuleEnabled == false && model.PinCodeEnabled == true && (val < 0 || val > Models.WebAPIConstants.MaxNumberOfKeysWithPINEnabled))
                        || val == null)
                    {
                        // On any failure all three case messages are added together, each tagged
                        // ValueOutOfRange through CustomState, so the caller sees every flag
                        // combination with its allowed value.
                        context.AddFailure(new FluentValidation.Results.ValidationFailure(context.PropertyName, EqualWhenFormat(context.DisplayName, val.ToString(), $"When [{nameof(model.ExpansionModuleEnabled)}] = true,", Models.WebAPIConstants.MaxNumberOfKeysWithRamModule.ToString())) { CustomState = ResponseContent.ErrorCodes.ValueOutOfRange });
                        context.AddFailure(new FluentValidation.Results.ValidationFailure(context.PropertyName, InclBetweenWhenFormat(context.DisplayName, val.ToString(), $"When [{nameof(model.ExpansionModuleEnabled)}] = false and [{nameof(model.PinCodeEnabled)}] = false,", "1", Models.WebAPIConstants.MaxNumberOfKeysWithoutPINEnabled.ToString())) { CustomState = ResponseContent.ErrorCodes.ValueOutOfRange });
                        context.AddFailure(new FluentValidation.Results.ValidationFailure(context.PropertyName, InclBetweenWhenFormat(context.DisplayName, val.ToString(), $"When [{nameof(model.ExpansionModuleEnabled)}] = false and [{nameof(model.PinCodeEnabled)}] = true,", "1", Models.WebAPIConstants.MaxNumberOfKeysWithPINEnabled.ToString())) { CustomState = ResponseContent.ErrorCodes.ValueOutOfRange });
                    }
                }
            });
        }

        /// <summary>
        /// A null, empty or whitespace when makes when plus a space all whitespace, so the message
        /// then starts with the property name instead of the when clause.
        /// </summary>
        public static string EqualWhenFormat(string propname, string propvalue, string when, string comparevalue)
        {
            return string.IsNullOrWhiteSpace(when + " ") ? $"{propname} has to be equal to {comparevalue}, Received value {propvalue}." : $"{when} {propname} has to be equal to {comparevalue}, Received value {propvalue}."; ;
        }
    }
}
