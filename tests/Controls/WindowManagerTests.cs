using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Syvoto.UniLock.Common.UnilockControls.Forms;
using UniLock.Tests.LogsFields;
using Xunit;

namespace UniLock.Tests.Controls
{
    /// <summary>
    /// Closing all child windows of the main window while one of them keeps its unsaved changes
    /// (its closing handler cancels, as when the user answers Cancel to the save prompt).
    /// </summary>
    public class WindowManagerTests
    {
        // A child that refuses the first closes; after 20 requests it gives in, so a loop that
        // keeps asking ends and shows up as a count instead of hanging the run.
        private static Form Child(Form main, string name, bool refuses, List<string> asked)
        {
            var child = new Form { Text = name, MdiParent = main };
            child.FormClosing += (s, e) =>
            {
                asked.Add(name);
                e.Cancel = refuses && asked.Count(n => n == name) < 20;
            };
            child.Show();
            return child;
        }

        private static ULWindowManager<object> Manager(Form main) =>
            new ULWindowManager<object>(InterfaceFake<IWindowController<object>>.Create((name, args) => name == "get_MainForm" ? main : null));

        [Fact]
        public void CloseAllAsksAChildThatCancelsOnlyOnce()
        {
            using (var main = new Form { IsMdiContainer = true })
            {
                main.Show();
                var asked = new List<string>();
                var editor = Child(main, "editor", true, asked);

                Manager(main).CloseAllChildForms();

                Assert.Equal(new[] { "editor" }, asked);
                Assert.Contains(editor, main.MdiChildren);
            }
        }

        [Fact]
        public void CloseAllButSomeClosesTheOthersPastAChildThatCancels()
        {
            using (var main = new Form { IsMdiContainer = true })
            {
                main.Show();
                var asked = new List<string>();
                var editor = Child(main, "editor", true, asked);
                var list = Child(main, "list", false, asked);

                Manager(main).CloseAllChildForms(new IULForm[0]);

                Assert.Equal(1, asked.Count(n => n == "editor"));
                Assert.Contains("list", asked);
                Assert.Contains(editor, main.MdiChildren);
                Assert.DoesNotContain(list, main.MdiChildren);
            }
        }
    }
}
