/*
 * Validates a key configuration: both feature flags must parse as booleans, and MaxNumberOfKeys is
 * checked against a limit chosen by those flags. The key-count rule reads the sibling flags from
 * the whole object under validation, so it works only when that object is a concrete
 * KeyConfigurationDto. When any case fails, all three messages, one per flag combination, are
 * added with the ValueOutOfRange code. EqualWhenFormat builds the message for the expansion-module
 * case.
 */
using FluentValidation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlPointDTOs.IdentificationDtos;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent;


namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ControlPointValidators.IdentificationValidators
{
    public class KeyConfigurationDtoValidator : WebAPIValidator<IKeyConfigurationDto>
    {
        public KeyConfigurationDtoValidator()
        {
            RuleFor(x => x.ExpansionModuleEnabled).BoolParse();
            RuleFor(x => x.PinCodeEnabled).BoolParse();
            RuleFor(x => x.MaxNumberOfKeys).Custom((val, context) =>
            {
                // Any other implementation of the interface gets no key-count check at all.
                if (context.ParentContext.InstanceToValidate is KeyConfigurationDto castedObject)
                {
                    
                    // With the expansion module on, the value must equal
                    // MaxNumberOfKeysWithRamModule exactly. With it off, the value must lie from 0
                    // to the limit chosen by PinCodeEnabled, both ends inclusive. The last clause
                    // rejects a missing value.
                    if ((castedObject.ExpansionModuleEnabled == true && val != Models.WebAPIConstants.MaxNumberOfKeysWithRamModule)
                        || (castedObject.ExpansionModuleEnabled == false && castedObject.PinCodeEnabled == false && (val < 0 || val > Models.WebAPIConstants.MaxNumberOfKeysWithoutPINEnabled))
                        || (castedObject.ExpansionModuleEnabled == false && castedObject.PinCodeEnabled == true && (val < 0 || val > Models.WebAPIConstants.MaxNumberOfKeysWithPINEnabled))
                        || val == null)
                    {
                        // All three messages are added whichever case failed, so the client sees
                        // the rule for every flag combination at once.
                        context.AddFailure(new FluentValidation.Results.ValidationFailure(context.PropertyName, EqualWhenFormat(context.DisplayName, val.ToString(), "When [ExpansionModuleEnabled] = true,", Models.WebAPIConstants.MaxNumberOfKeysWithRamModule.ToString()))
                        {
                            CustomState = ErrorCodes.ValueOutOfRange
                        });
                        context.AddFailure(new FluentValidation.Results.ValidationFailure(context.PropertyName, "When [ExpansionModuleEnabled] = false and [PinCodeEnabled] = false," + " " + context.DisplayName + " must be between 1 and " + Models.WebAPIConstants.MaxNumberOfKeysWithoutPINEnabled.ToString() + ". Received value " + val.ToString() + ".")
                        {
                            CustomState = ErrorCodes.ValueOutOfRange
                        });
                        context.AddFailure(new FluentValidation.Results.ValidationFailure(context.PropertyName, "When [ExpansionModuleEnabled] = false and [PinCodeEnabled] = true," + " " + context.DisplayName + " must be between 1 and " + Models.WebAPIConstants.MaxNumberOfKeysWithPINEnabled.ToString() + ". Received value " + val.ToString() + ".")
                        {
                            CustomState = ErrorCodes.ValueOutOfRange
                        });
                    }
                    
                }
            });
        }

        /// <summary>
        /// Builds an equality message, prefixed by a condition phrase. For example, ("Max", "5",
        /// "When X,", "10") gives "When X, Max has to be equal to 10, Received value 5."
        /// </summary>
        public static string EqualWhenFormat(string propname, string propvalue, string when, string comparevalue)
        {
            // Appending a space turns a null, empty or blank condition into whitespace, so such a
            // condition yields the message without a prefix.
            if (string.IsNullOrWhiteSpace(when + " "))
                return $"{propname} has to be equal to {comparevalue}, Received value {propvalue}.";
            return
                $"{when} {propname} has to be equal to {comparevalue}, Received value {propvalue}.";
        }
    }
}
