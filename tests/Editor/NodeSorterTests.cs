/*
 * Checks that NodeSorter orders tree nodes whose tags are all longs by their text, comparing
 * ordinally rather than by culture.
 */
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor;
using Xunit;

namespace UniLock.Tests.Editor
{
    public class NodeSorterTests
    {
        [Fact]
        public void PollerTreeNodesOfOneKindSortByTextOrdinally()
        {
            var nodes = new ArrayList
            {
                new TreeNode("b") { Tag = 1L },
                new TreeNode("Z") { Tag = 2L },
                new TreeNode("a") { Tag = 3L }
            };

            nodes.Sort(new NodeSorter());

            // Ordinal order puts uppercase "Z" (0x5A) before lowercase "a" (0x61) and "b", and the
            // tags 1, 2 and 3 play no part.
            Assert.Equal(new[] { "Z", "a", "b" }, nodes.Cast<TreeNode>().Select(n => n.Text));
        }
    }
}
