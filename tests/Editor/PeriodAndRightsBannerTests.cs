/*
 * Checks two editor views without a server. The exception-periods view gives a period that ends
 * before it begins a status icon in its grid row. The alarm-management window shows a rights
 * banner whose text follows the access right it is given.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor;
using Syvoto.UniLock.AdgangsEditor.Controls.TimePeriods;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.ExceptionPeriods;
using Syvoto.UniLock.Common.UnilockControls;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid;
using UniLock.Tests.EditorWindows;
using Xunit;

namespace UniLock.Tests.Editor
{
    public class PeriodAndRightsBannerTests
    {
        /// <summary>An exception period that ends before it begins shows the warning icon in the periods table.</summary>
        [Fact]
        public void AnInvalidPeriodShowsTheWarningIcon()
        {
            var icons = new ImageList();
            for (int i = 0; i < 4; i++) icons.Images.Add(new Bitmap(16, 16));
            // Begins two days from now and ends one day from now, so its end precedes its start.
            var view = new ExceptionPeriodsView(UniLockObjectType.UndtagelsesPeriode, PeriodDateTimeUtils.ForSharedExceptionPeriods)
            {
                StatusIconsImageList = icons,
                PeriodsContainer = new ExceptionPeriodsContainer(new[] { new dbException(DateTime.Now.AddDays(2), DateTime.Now.AddDays(1)) })
            };
            view.PeriodsUlXceedGrid = new ULXceedGrid();

            // The grid's data source is a BindingSource, and its first row exposes StatusIcon
            // through TypeDescriptor.
            var row = ((BindingSource)view.PeriodsUlXceedGrid.DataSource)[0];
            Assert.NotNull(TypeDescriptor.GetProperties(row)["StatusIcon"].GetValue(row));
        }

        /// <summary>The rights banner of the alarm page when the operator may not see it, or may not change it.</summary>
        [Theory]
        [InlineData(AccessRight.None, "Du har ikke rettighed til at se denne side.")]
        [InlineData(AccessRight.Readonly, "Du har ikke rettighed til at ændre på denne side.")]
        public void TheRightsBannerSaysWhatTheOperatorMayNotDo(AccessRight right, string banner)
        {
            // A fake data service with no answers set up is installed before the window is
            // created.
            EditorHarness.UseData(EditorHarness.Data(new Dictionary<string, Func<object[], object>>()));
            using (var window = new ObjectAlarmManagement())
            {
                window.SetOperatorRights(right);

                // AllControls searches the whole control tree, so the banner is found however
                // deeply nested; both Single calls require exactly one banner with one text
                // control.
                var info = AllControls(window).OfType<PageRightsInfo>().Single();
                Assert.Equal(banner, info.Controls.Cast<Control>().Single().Text);
            }
        }

        /// <summary>
        /// Recursive and depth first: each control is followed by all of its descendants.
        /// </summary>
        private static IEnumerable<Control> AllControls(Control parent) => parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(AllControls(c)));
    }
}
