using FluentValidation;
using System;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ControlPointValidators.IdentificationValidators
{
    public class PollingDtoValidator : WebAPIValidator<IPollingDto>
    {

        /// <summary>
        /// A validator for validating the posting off <see cref="PollingDto"/>.
        /// </summary>
        public PollingDtoValidator()
        {
            // A null IdNumber skips the hex check and is reported by NotEmpty instead; zero also
            // fails NotEmpty. Example: 257 becomes "101", padded to "0101", which passes; 255
            // becomes "FF", padded to "00FF", which fails.
            RuleFor(x => x.IdNumber)
                .Custom((idint, context) =>
                {
                    // If the int isnt null parse it as hex.
                    if (idint != null)
                    {
                        // Take the value from the poller, Initally it will be an int.
                        // First we want to parse it as a hex.
                        string Hex = idint.Value.ToString("X");
                        // Kept before padding so the failure message shows the hex exactly as
                        // converted from the received value.
                        string OriginalHex = Hex;

                        // then we need to add leading 0's
                        for (; Hex.Length < 4; Hex = Hex.Insert(0, "0")) ;

                        // Next we need to check 00XX and XX00.
                        if (Hex.StartsWith("00") || Hex.EndsWith("00") || Hex.Length > 4)
                        {
                            // One failure is added per message, so a single bad value yields six
                            // failures on IdNumber, all with the InvalidArgument code.
                            Action<string> fail = msg =>
                            {
                                context.AddFailure(new FluentValidation.Results.ValidationFailure(context.PropertyName, msg)
                                {
                                    CustomState = ErrorCodes.InvalidArgument
                                });
                            };

                            fail($"Recieved value {idint} which is equal to {OriginalHex} as Hex.");
                            fail($"The converted hex value is validated against the following list of requirements.");
                            fail($"The length must be 4 characters or fewer. Received {Hex.Length} characters.");
                            fail($"Can not start with 00XX or end with XX00.");
                            fail($"Must be between 0101 and ffff.");
                            fail($"Must be unique!");
                        }
                    }
                })
                .NotEmpty()
                .WithErrorCode(ErrorCodes.InvalidArgument);

            RuleFor(x => x.Enabled)
                .BoolParse();
        }
    }
}
