/*
 * Tests validation criteria and the license key setter. Each criterion is given a value as text
 * and reports through Evaluate whether it passes, with a message as an out parameter. The tests
 * cover typed comparison, unparsable input, how the required flag treats empty text, and inclusive
 * range bounds. The last test checks that a rejected license key leaves the previous key in place.
 */
using System;
using System.ComponentModel;
using Xceed.Validation;
using Xunit;

namespace UniLock.Tests.Xceed
{
    public class ValidationTests
    {
        /// <summary>
        /// The flag passed as required decides whether empty text fails, as the second test shows.
        /// </summary>
        private static ConstantValueCriterion LessThanTen(bool required) =>
            new ConstantValueCriterion("Antal", ValidationLevel.AutomaticAndManual, CompareValueOperator.LessThan, 10,
                ValidationDataType.Int32, required, false, true, new CustomValidationMessages());

        [Fact]
        public void ConstantValueCriterion_compares_the_typed_value()
        {
            var provider = new ValidationProvider();
            // Spaces around the number are accepted.
            Assert.True(LessThanTen(true).Evaluate(provider, null, " 5 ", out _));
            Assert.False(LessThanTen(true).Evaluate(provider, null, "15", out string message));
            Assert.False(string.IsNullOrEmpty(message));
            // Text that is not an Int32 fails rather than throwing.
            Assert.False(LessThanTen(true).Evaluate(provider, null, "abc", out _));
        }

        [Fact]
        public void ConstantValueCriterion_empty_value_fails_only_when_required()
        {
            var provider = new ValidationProvider();
            Assert.True(LessThanTen(false).Evaluate(provider, null, "", out _));
            Assert.False(LessThanTen(true).Evaluate(provider, null, "", out _));
        }

        [Fact]
        public void RangeCriterion_accepts_the_bounds_and_refuses_outside()
        {
            var provider = new ValidationProvider();
            // Dates are passed in through ToString, so they are parsed back in the current
            // culture. The upper bound itself passes and the day after it fails.
            var range = new RangeCriterion("Dato", ValidationLevel.AutomaticAndManual, new DateTime(2020, 1, 1), new DateTime(2020, 12, 31),
                ValidationDataType.Date, true, false, true, new CustomValidationMessages());
            Assert.True(range.Evaluate(provider, null, new DateTime(2020, 12, 31).ToString(), out _));
            Assert.False(range.Evaluate(provider, null, new DateTime(2021, 1, 1).ToString(), out _));
        }

        [Fact]
        public void Licenser_refuses_a_key_it_cannot_validate_and_keeps_the_old_one()
        {
            // The key is static, so the test compares against whatever value was current when it
            // started.
            string before = Licenser.LicenseKey;
            Assert.Throws<LicenseException>(() => Licenser.LicenseKey = "NOT-A-KEY");
            Assert.Equal(before, Licenser.LicenseKey);
        }
    }
}
