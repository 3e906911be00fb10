/*
 * Fails a list property when two or more elements map to the same key under a caller-supplied
 * selector, and puts a key name into the message's PropertyKeyName placeholder. Values that are
 * not an IList of T pass; arrays count as such lists. Any exception thrown by a selector is logged
 * and reported as a failed check instead of propagating.
 */
using FluentValidation.Validators;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.PropertyValidators {
    public class UniqueElementsValidator<T, TKey> : PropertyValidator {
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        public UniqueElementsValidator(
            Func<T, string> keyNameSelector,
            Func<T, TKey> keySelector) : base("{PropertyName} contains dublicate keys ({PropertyKeyName})") {
            KeyNameSelector = keyNameSelector;
            KeySelector = keySelector;
        }

        public Func<T, string> KeyNameSelector { get; }
        public Func<T, TKey> KeySelector { get; }

        protected override bool IsValid(PropertyValidatorContext context) {
            try {
                // neither null not empty lists are considered dublicates, because .Single() would throw exceptions on null values anyways
                var castedForm = context.PropertyValue as IList<T>;
                if(castedForm == null) return true;

                // Groups by key and keeps groups with more than one element; for example, keys a,
                // b, a leave one group for a. For non-string keys, elements whose key is null
                // group together as well.
                var dublicateGroups = castedForm.GroupBy(KeySelector).Where(g => g.Count() > 1).ToList();
                // Null, empty or whitespace string keys are dropped from the duplicates, so
                // several unnamed elements do not fail the check.
                if(typeof(TKey) == typeof(string))
                    dublicateGroups.RemoveAll(x => string.IsNullOrWhiteSpace(x.Key as string));

                var anyDublicates = dublicateGroups.Any();

                // The reported name comes from the first element whose key is not null, passed
                // through KeyNameSelector.
                if(anyDublicates)
                    context.MessageFormatter.AppendArgument("PropertyKeyName", KeyNameSelector(castedForm.FirstOrDefault(x => KeySelector(x) != null)));

                return !anyDublicates;
            } catch(Exception e) {
                _logger.Error(e);
                return false;
            }
        }
    }
}
