using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor;
using Syvoto.UniLock.AdgangsEditor.SetupPanels;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Xunit;

namespace UniLock.Tests.EditorWindows
{
    public class SetupPagesTests
    {
        /// <summary>
        /// The Setup window's own page lookup (type -> tree tag -> node -> page), over its tree nodes of
        /// the two pages, with the two pages registered as Setup.InitializeSetupPanels registers them.
        /// </summary>
        [Fact]
        public void TheOnvifAndWebControlPagesAreShownWhenAskedFor()
        {
            EditorHarness.UseData(EditorHarness.Data(new Dictionary<string, Func<object[], object>>()));
            var flags = BindingFlags.NonPublic | BindingFlags.Instance;
            var setup = (Setup)FormatterServices.GetUninitializedObject(typeof(Setup));
            GC.SuppressFinalize(setup);
            var pages = new Dictionary<UniLockObjectType, SetupPanelBase>();
            typeof(Setup).GetField("m_SetupPanels", flags).SetValue(setup, pages);
            var onvif = new SPExternalComponentsOnvif(setup);
            var web = new SPWebControl(setup);
            pages[onvif.ObjectType] = onvif;
            pages[web.ObjectType] = web;
            var root = new TreeNode { Tag = "1" };
            root.Nodes.Add(new TreeNode { Tag = "171" });
            root.Nodes.Add(new TreeNode { Tag = "361" });
            var tree = new TreeView();
            tree.Nodes.Add(root);
            typeof(Setup).GetField("treeView_Setup1", flags).SetValue(setup, tree);
            typeof(Setup).GetField("panel1", flags).SetValue(setup, Activator.CreateInstance(typeof(Setup).GetField("panel1", flags).FieldType));

            foreach (var asked in new[] { UniLockObjectType.ExternalComponentOnvif, UniLockObjectType.WebControl })
            {
                int tag = (int)typeof(Setup).GetMethod("ObjectTypeToTagNumber", flags).Invoke(setup, new object[] { asked });
                var node = (TreeNode)typeof(Setup).GetMethod("GetTreeNode", flags).Invoke(setup, new object[] { root, tag });
                tree.SelectedNode = node;
                typeof(Setup).GetMethod("UiOnAfterSelect", flags).Invoke(setup, new object[] { tree, new TreeViewEventArgs(node) });
                Assert.Same(asked == UniLockObjectType.WebControl ? (SetupPanelBase)web : onvif, typeof(Setup).GetField("m_SelectedPanel", flags).GetValue(setup));
            }
        }
    }
}
