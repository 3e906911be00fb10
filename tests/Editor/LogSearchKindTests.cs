/*
 * Checks that a LogGridControlInfo of the Poller kind sets up the general log columns on its
 * LogList: eleven columns, with the second headed "K-punkt tid".
 */
using System.Collections.Generic;
using Syvoto.UniLock.AdgangsEditor.RenbeRix;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.UnilockControls;
using Xunit;

namespace UniLock.Tests.Editor
{
    public class LogSearchKindTests
    {
        [Fact]
        public void PollerLogViewGetsTheGeneralLogColumns()
        {
            var list = new LogList();
            // The list is passed by ref, and the test reads the columns from that same list
            // afterwards.
            var view = new LogGridControlInfo(ref list, new List<long>()) { Kind = LogSearchKind.Poller };

            view.SetControlColumns();

            Assert.Equal(11, list.Columns.Count);
            Assert.Equal("K-punkt tid", list.Columns[1].HeaderText);
        }
    }
}
