using Syvoto.UniLock.AdgangsEditor.RenbeRix;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Xunit;

namespace UniLock.Tests.Editor
{
    /// <summary>
    /// The log viewer sorts its rows with these comparers; rows without times (the key reports)
    /// must compare equal to each other, or List.Sort gets an inconsistent comparer.
    /// </summary>
    public class LogSortComparerTests
    {
        private static readonly IPrintableLog First = new PrintableUnusedKeysLog(new dbLogEntry());
        private static readonly IPrintableLog Second = new PrintableUnusedKeysLog(new dbLogEntry());

        [Fact]
        public void DoorTimeOrderTreatsTwoRowsWithoutTimesAsEqual()
        {
            var comparer = new KPunktDateTimeComparer();

            Assert.Equal(0, comparer.Compare(First, Second));
            Assert.Equal(0, comparer.Compare(First, First));
        }

        [Fact]
        public void PcTimeOrderTreatsTwoRowsWithoutTimesAsEqual()
        {
            var comparer = new PCDateTimeComparer();

            Assert.Equal(0, comparer.Compare(First, Second));
            Assert.Equal(0, comparer.Compare(First, First));
        }
    }
}
