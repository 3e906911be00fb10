/*
 * Checks the polling identifier and enabled flag of a request. The identifier must be a
 * hexadecimal string of at most four characters: a custom rule left-pads it with zeros to four
 * characters and rejects it when it starts or ends with 00, is longer than four, or does not parse
 * as hex. A NotEmpty rule chained after it rejects null or empty input.
 */
using FluentValidation;
using System;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CusomResponses;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ControlpointValidators.IdentificationValidators
{
    public class PollingDtoValidator : AbstractValidator<IPollingDto>
    {
        public PollingDtoValidator()
        {
            this.RuleFor(x => x.IdNumber)
                 .Custom((id, context) =>
                 {
                     var a = 0;

                     // Null is left to the NotEmpty rule chained after this one, which reports it
                     // with InvalidArgument.
                     if (id == null)
                     {
                         return;
                     }

                     // The length is taken before padding, so the first message reports what the
                     // caller sent.
                     var numberOfChars = id.Length;

                     // Padding changes only the local string, not the DTO; for example ABC becomes
                     // 0ABC and passes, while 1A becomes 001A and fails the 00 check, as does an
                     // empty string, which becomes 0000.
                     while (id.Length < 4) { id = id.Insert(0, "0"); }
                     if (id.StartsWith("00") || id.EndsWith("00") || id.Length > 4
                         || !int.TryParse(id,
                                 System.Globalization.NumberStyles.HexNumber,
                                 System.Globalization.NumberFormatInfo.CurrentInfo,
                                 out a))
                     {
                         // Any failed check adds all five messages at once, each tagged
                         // InvalidArgument, rather than only the one that applies.
                         context.AddFailure(new FluentValidation.Results.ValidationFailure(context.PropertyName, $"The length of {context.DisplayName} must be 4 characters or fewer. Received value {numberOfChars} characters.")
                         { CustomState = ResponseContent.ErrorCodes.InvalidArgument });
                         context.AddFailure(new FluentValidation.Results.ValidationFailure(context.PropertyName, WebAPIUtilities.InclBetweenWhenFormat(context.DisplayName, id, string.Empty, "0101", "ffff"))
                         { CustomState = ResponseContent.ErrorCodes.InvalidArgument });
                         context.AddFailure(new FluentValidation.Results.ValidationFailure(context.PropertyName, $"{context.DisplayName} can not start with 00XX or end with XX00.")
                         { CustomState = ResponseContent.ErrorCodes.InvalidArgument });
                         context.AddFailure(new FluentValidation.Results.ValidationFailure(context.PropertyName, $"{context.DisplayName} must be a valid Hexadecimalnumber.")
                         { CustomState = ResponseContent.ErrorCodes.InvalidArgument });
                         context.AddFailure(new FluentValidation.Results.ValidationFailure(context.PropertyName, $"{context.DisplayName} must be unique!")
                         { CustomState = ResponseContent.ErrorCodes.InvalidArgument });
                     }
                 })
                 .NotEmpty().WithErrorCode(ResponseContent.ErrorCodes.InvalidArgument);

            this.RuleFor(x => x.Enabled).BoolParse();
        }
    }
}
