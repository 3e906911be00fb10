/*
 * Adds rule-builder shortcuts for the DTO validators: each attaches one property validator and
 * tags its failures with an ErrorCodes value. The tag goes through WithState, so the code travels
 * as the failure's custom state and not as FluentValidation's string error code.
 */
using FluentValidation;
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.PropertyValidators;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;


namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils
{
    static class ValidationExtensions
    {
        internal static IRuleBuilderOptions<T, TElement> DateTimeParse<T, TElement>(this IRuleBuilder<T, TElement> ruleBuilder)
        {
            return ruleBuilder.SetValidator(new DatetimeValidator()).WithErrorCode(ErrorCodes.InvalidDate);
        }

        internal static IRuleBuilderOptions<T, TElement> BoolParse<T, TElement>(this IRuleBuilder<T, TElement> ruleBuilder)
        {
            return ruleBuilder.SetValidator(new BoolValidator()).WithErrorCode(ErrorCodes.InvalidArgument);
        }

        // min is 0 by default
        internal static IRuleBuilderOptions<T, IList<TElement>> ListMustContainBetween<T, TElement>(this IRuleBuilder<T, IList<TElement>> ruleBuilder, int max, int min = 0)
        {
            // The arguments reach ListCountValidator in the order max, then min; for example,
            // ListMustContainBetween(10) passes max 10 and min 0.
            return ruleBuilder.SetValidator(new ListCountValidator<TElement>(max, min)).WithErrorCode(ErrorCodes.InvalidArgument);
        }

        internal static IRuleBuilderOptions<T, IList<TElement>> EnsureUniqueElements<T, TElement, TKey>(this IRuleBuilder<T, IList<TElement>> ruleBuilder, Func<TElement, string> keyNameSelector, Func<TElement, TKey> keySelector)
        {
            // Failures carry DuplicateKeys; grouping and the blank-string exemption follow
            // UniqueElementsValidator.
            return ruleBuilder.SetValidator(new UniqueElementsValidator<TElement, TKey>(keyNameSelector, keySelector)).WithErrorCode(ErrorCodes.DuplicateKeys);
        }

        /// <summary>
        /// Object references are unique by the Guid of the object they refer to.
        /// </summary>
        internal static IRuleBuilderOptions<T, ObjectReferenceDto[]> EnsureUniqueElements<T>(this IRuleBuilder<T, ObjectReferenceDto[]> ruleBuilder, Func<ObjectReferenceDto, string> keyNameSelector)
        {
            // The selector reads Guid through a null-conditional, so a null element yields a null
            // key instead of throwing. Two null elements, or two references without a Guid,
            // therefore share the null key and count as duplicates.
            return ruleBuilder.SetValidator(new UniqueElementsValidator<ObjectReferenceDto, Guid?>(keyNameSelector, element => element?.Guid)).WithErrorCode(ErrorCodes.DuplicateKeys);
        }

        internal static IRuleBuilderOptions<T, TProperty> WithErrorCode<T, TProperty>(this IRuleBuilderOptions<T, TProperty> ruleBuilder,ErrorCodes code)
        {
            // WithState attaches to the validator added last in the chain, so in a chain of
            // several validators only the final one carries this code. The lambda ignores the
            // validated object and always returns the same code.
            return ruleBuilder.WithState(x => code);
        }
    }
}
