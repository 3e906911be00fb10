/*
 * Builds Xceed validation criteria and runs each one against a text box. The date-list case must
 * fail validation without throwing. The other two cases compare an Int64 value with a double
 * constant and a date with string range bounds, and in each the compared value must be judged, not
 * skipped.
 */
using System;
using System.Windows.Forms;
using Xceed.Validation;
using Xunit;

namespace UniLock.Tests.Validation
{
    public class CriterionTests
    {
        /// <summary>
        /// Attaches the criterion to a new text box that holds the text and returns what the
        /// provider's Validate reports for it. Both the provider and the box are disposed after
        /// each call.
        /// </summary>
        private static bool ValidateText(ValidationExpression criterion, string text)
        {
            using (var provider = new ValidationProvider())
            using (var box = new TextBox { Text = text })
            {
                provider.SetValidationExpression(box, criterion);
                return provider.Validate(box);
            }
        }

        [Fact]
        public void Date_list_of_date_strings_reports_a_failure_instead_of_throwing()
        {
            var messages = new CustomValidationMessages { Value = "Should be one of %value%" };
            // The list constant is a short-date string formatted in the current culture, not a
            // DateTime, while the data type is Date. 2021-06-01 is not in the list, so the result
            // must be false.
            var criterion = new ConstantListCriterion("Dato", ValidationLevel.AutomaticAndManual, CompareListOperator.InSet,
                new object[] { new DateTime(2020, 1, 1).ToString("d") }, ValidationDataType.Date, true, false, true, messages);

            Assert.False(ValidateText(criterion, new DateTime(2021, 6, 1).ToString("d")));
        }

        [Fact]
        public void Int64_criterion_with_a_double_constant_compares_the_value()
        {
            // The constant is the double 5.0 under an Int64 data type. "7" differs from it, so
            // validation must fail.
            var criterion = new ConstantValueCriterion("Kort", ValidationLevel.AutomaticAndManual, CompareValueOperator.Equal, 5.0,
                ValidationDataType.Int64, true, false, true, new CustomValidationMessages());

            Assert.False(ValidateText(criterion, "7"));
        }

        [Fact]
        public void Date_range_with_string_bounds_checks_the_range()
        {
            // Both bounds are short-date strings for 2020-01-01 and 2020-12-31. 2021-01-01 lies
            // one day past the upper bound, so validation must fail.
            var criterion = new RangeCriterion("Dato", ValidationLevel.AutomaticAndManual,
                new DateTime(2020, 1, 1).ToString("d"), new DateTime(2020, 12, 31).ToString("d"),
                ValidationDataType.Date, true, false, true, new CustomValidationMessages());

            Assert.False(ValidateText(criterion, new DateTime(2021, 1, 1).ToString("d")));
        }
    }
}
