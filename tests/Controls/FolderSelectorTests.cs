/*
 * Checks that ULFolderSelector keeps a folder the user typed when the default option is checked
 * and then unchecked. The selector is filled with a default and a stored path, the text box is
 * edited, and Folder is read in each mode.
 */
using System.Windows.Forms;
using Syvoto.UniLock.Common.UnilockControls;
using Xunit;

namespace UniLock.Tests.Controls
{
    /// <summary>
    /// The folder selector of the setup panels (backup folders, exchange file paths).
    /// </summary>
    public class FolderSelectorTests
    {
        [Fact]
        public void ATypedCustomFolderIsKeptAcrossALookAtTheDefault()
        {
            using (var form = new Form())
            {
                var selector = new ULFolderSelector();
                form.Controls.Add(selector);
                form.Show();
                // The typed /srv/new differs from both populated paths, so the last assertion only
                // passes if the edit itself survived the switch.
                selector.Populate(false, "/srv/unilock/backup", "/srv/old");
                var folder = (TextBox)selector.Controls.Find("tb_Folder", true)[0];
                var useDefault = (RadioButton)selector.Controls.Find("rb_UseDefaultFolder", true)[0];
                var useCustom = (RadioButton)selector.Controls.Find("rb_UseCustomFolder", true)[0];

                folder.Text = "/srv/new";
                useDefault.Checked = true;
                Assert.Equal("/srv/unilock/backup", selector.Folder);
                useCustom.Checked = true;

                Assert.Equal("/srv/new", selector.Folder);
            }
        }
    }
}
