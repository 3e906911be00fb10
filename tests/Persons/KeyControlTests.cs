using System.Reflection;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor.Controls.Keys;
using Xunit;

namespace UniLock.Tests.Persons
{
    public class KeyControlTests
    {
        /// <summary>
        /// Hex key data typed into the person window's key control (empty at first) gives its key
        /// code: "12AB" is four digits, 0x12AB0000.
        /// </summary>
        [Fact]
        public void TypedHexKeyDataGivesItsKeyCode()
        {
            using (var key = new Key())
            {
                var keyData = (MaskedTextBox)key.Controls.Find("tbKeyData", true)[0];
                var onKeyPress = typeof(MaskedTextBox).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic);
                foreach (var c in "12ab")
                    onKeyPress.Invoke(keyData, new object[] { new KeyPressEventArgs(c) });

                var typed = key.GetKeyObject();
                Assert.Equal("12AB", typed.NoegleData);
                Assert.Equal(0x12AB0000, typed.NoegleKode);
            }
        }
    }
}
