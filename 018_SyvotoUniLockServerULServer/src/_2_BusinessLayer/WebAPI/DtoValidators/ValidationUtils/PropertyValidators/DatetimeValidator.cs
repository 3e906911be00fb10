/*
 * Property validator that accepts a value whose string form parses as a date, or a boxed
 * DateTime.MinValue. Any exception is logged and counts as invalid.
 */
using FluentValidation.Validators;
using System;
using NLog;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.PropertyValidators
{
    public class DatetimeValidator : PropertyValidator
    {
        static readonly Logger _logger = NLog.LogManager.GetCurrentClassLogger();

        public DatetimeValidator() :
            base("{PropertyName} Must be parseable to a date following the ISO standart")
        {
        }
        protected override bool IsValid(PropertyValidatorContext context)
        {
            try
            {
                DateTime date;
                // The cast runs only when parsing fails. An unparseable string makes the cast
                // throw InvalidCastException, and a null value throws on ToString. Both cases end
                // in the catch blocks and return false.
                if(DateTime.TryParse(context.PropertyValue.ToString(),out date) 
                        || (DateTime)context.PropertyValue == DateTime.MinValue)
                {
                    return true;
                }
            
                return false;
            }
            catch (NullReferenceException e)
            {
                _logger.Error(e);
                return false;
            }
            catch (Exception e)
            {
                _logger.Error(e);
                return false;
            }
        }
    }
}
