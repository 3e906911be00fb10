using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor.ObjectPerson;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Xunit;

namespace UniLock.Tests.Persons
{
    public class ValidityPeriodsDialogTests
    {
        /// <summary>
        /// The add button of a group membership's validity periods dialog adds a period to the
        /// membership's own periods.
        /// </summary>
        [Fact]
        public void AddButtonAddsAValidityPeriod()
        {
            var membership = new PersonGroupMembership { ValidityPeriodType = ValidityPeriodType.Custom };

            using (var dialog = new Form_EditValidityPeriods())
            {
                dialog.Populate(ref membership);
                dialog.Show();
                ((Button)dialog.Controls.Find("bAdd", true)[0]).PerformClick();
            }

            Assert.Equal(1, membership.ExceptionContainer.Count);
        }
    }
}
