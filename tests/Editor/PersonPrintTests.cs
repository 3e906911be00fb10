/*
 * Index 0 prints as the normal key, and index 1 prints as key 2.
 */
using Syvoto.UniLock.AdgangsEditor.Print.Persons;
using Xunit;

namespace UniLock.Tests.Editor
{
    public class PersonPrintTests
    {
        [Fact]
        public void PrintedKeyNamesShowTheNormalKeyAndCountTheOthersFromTwo()
        {
            Assert.Equal("normalnøgle", PrintKeyUtil.GetKeyName(0));
            Assert.Equal("nøgle 2", PrintKeyUtil.GetKeyName(1));
        }
    }
}
