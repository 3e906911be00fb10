/*
 * Property validator that accepts null, or any value whose text form parses as a Boolean.
 * Exceptions raised during the check are logged rather than thrown.
 */
using System;
using FluentValidation.Validators;
using FluentValidation.Results;
using NLog;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.PropertyValidators
{
    public class BoolValidator : PropertyValidator
    {
        /// <summary>
        /// All instances share this logger, and it records only exceptions caught during
        /// validation.
        /// </summary>
        static readonly Logger _logger = NLog.LogManager.GetCurrentClassLogger();

        public BoolValidator() :
            base("{PropertyName} must be a Boolean or null. Recieved {PropertyValue}.")
        {
        }
        protected override bool IsValid(PropertyValidatorContext context)
        {
            bool result;
            try
            {
                // bool.TryParse ignores case and surrounding whitespace. A boxed true (text
                // "True") or the string " false " passes, while 1 or "yes" fails.
                if (context?.PropertyValue == null || bool.TryParse(context.PropertyValue?.ToString(), out result))
                {
                    return true;
                }
                return false;
            }
            catch (NullReferenceException e)
            {
                _logger.Error(e);
                return true;
            }
            catch (Exception e)
            {
                _logger.Error(e);
                return false;
            }
        }
    }
}
