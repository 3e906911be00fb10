/*
 * Validates a key DTO: KeyType must be a defined enum member, and Data is then checked by rules
 * chosen by that type. Hex data may hold only hexadecimal digits in either case, CrossPoint data
 * only decimal digits up to 10 characters, and ASCII data up to 12 characters of any kind. Each
 * failing rule reports a message naming the key type and an ErrorCodes value.
 */
using FluentValidation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.PersonDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.PersonValidators
{
    public class KeyDtoValidator : WebAPIValidator<IKeyDto>
    {
        /// <summary>
        /// ASCII data is limited only by its length, from 0 to 12, so any characters pass; a
        /// 13-character value fails with InvalidLength and the message reports 13 as the received
        /// length.
        /// </summary>
        public KeyDtoValidator() : base()
        {
            // An undefined numeric KeyType fails here with InvalidArgument, and it equals none of
            // the types tested below, so its Data gets no check at all.
            RuleFor(x => x.KeyType)
                .IsInEnum()
                .WithErrorCode(ErrorCodes.InvalidArgument);

            /**************************************************************
             *******************     Hex Validation      ******************
             **************************************************************/
            RuleFor(x => x.Data)
                .Matches("^[0-9a-f]*$", System.Text.RegularExpressions.RegexOptions.IgnoreCase)
                .When(x => x.KeyType == WebAPIKeyType.Hex)
                .WithMessage($"[{nameof(IKeyDto.Data)}] must be a valid Hex value when [{nameof(IKeyDto.KeyType)}]={WebAPIKeyType.Hex}")
                .WithErrorCode(ErrorCodes.FormatError);

            /************************************************************
             *********      Card Cross Point   Validation      **********
             ************************************************************/
            When(x => x.KeyType == WebAPIKeyType.CrossPoint, () =>
            {
                // The pattern uses * so an empty Data passes; for example "0123" passes while
                // "12a" fails with FormatError.
                RuleFor(x => x.Data)
               .Matches("^[0-9]*$")
               .WithMessage($"[{nameof(IKeyDto.Data)}] must be a valid Integer value when [{nameof(IKeyDto.KeyType)}]={WebAPIKeyType.CrossPoint}")
               .WithErrorCode(ErrorCodes.FormatError);

                // Length is a separate rule from the digit pattern, so "12345678901" passes the
                // pattern but fails here, and FluentValidation fills the placeholders with 0, 10
                // and 11.
                RuleFor(x => x.Data)
                    .Length(0, 10)
                    .WithMessage($"{{PropertyName}} must be between {{MinLength}} and {{MaxLength}}" +
                    $" when [{nameof(IKeyDto.KeyType)}]={WebAPIKeyType.CrossPoint}." +
                    $" Received {{TotalLength}}.")
                    .WithErrorCode(ErrorCodes.InvalidLength);
            });

            /******************************************************
             **************      ASCII      ***********************
             ******************************************************/
            RuleFor(x => x.Data)
                .Length(0, 12)
                .When(x => x.KeyType == WebAPIKeyType.ASCII)
                .WithMessage($"{{PropertyName}} must be between {{MinLength}} and {{MaxLength}}" +
                $" when [{nameof(IKeyDto.KeyType)}]={WebAPIKeyType.ASCII}." +
                $" Received {{TotalLength}}.")
                .WithErrorCode(ErrorCodes.InvalidLength);
        }
    }
}
