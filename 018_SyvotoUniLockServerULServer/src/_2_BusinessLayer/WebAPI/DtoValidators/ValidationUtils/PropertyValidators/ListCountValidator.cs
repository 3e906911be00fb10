/*
 * Property validator that keeps the item count of a list property between an inclusive minimum and
 * maximum. When the check fails, it fills the message placeholders with both limits and the actual
 * count.
 */
using FluentValidation.Validators;
using System;
using System.Collections.Generic;
using System.Linq;
using NLog;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.PropertyValidators
{
    public class ListCountValidator<T> : PropertyValidator
    {
        static readonly Logger _logger = NLog.LogManager.GetCurrentClassLogger();

        int _max;
        int _min;
        /// <summary>
        /// min defaults to 0, so new ListCountValidator&lt;T&gt;(5) allows from 0 to 5 items.
        /// </summary>
        public ListCountValidator(int max, int min = 0) :
            base("{PropertyName} must contain between {MinElements} and {MaxElements} items. Recieved {TotalElements} items")
        {
            _max = max;
            _min = min;
        }
        protected override bool IsValid(PropertyValidatorContext context)
        {
            try
            {
                // A null value, or a value that does not implement IList<T>, becomes null here and
                // passes. Checking that the list is present is left to other rules.
                var list = context.PropertyValue as IList<T>;
                if (list == null)
                {
                    return true;
                }
                if (list.Count > _max || list.Count < _min)
                {
                    // The placeholders are filled only on failure, because only the error message
                    // uses them. With max 5 and 7 items, the message shows 0, 5 and 7.
                    context.MessageFormatter.AppendArgument("MaxElements", _max);
                    context.MessageFormatter.AppendArgument("MinElements", _min);
                    context.MessageFormatter.AppendArgument("TotalElements", list.Count);
                    return false;
                }
                return true;
            }
            catch(Exception e)
            {
                _logger.Error(e);
                return false;
            }
        }
    }
}
