using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.UnilockControls.Forms
{
    /// <summary>
    /// Helpers a workspace offers its forms for wiring up common controls: combo boxes bound to
    /// OID dictionaries, controls enabled by a check box, trees selected by OID.
    /// </summary>
    public class ULControlManager<TObjectTypeInfo>
    {
        private readonly IControlUtility<TObjectTypeInfo> m_Owner;

        public ULControlManager(IControlUtility<TObjectTypeInfo> owner)
        {
            m_Owner = owner;
        }

        /// <summary>
        /// The entry that stands for "no object" in a combo of the given object type: OID 0.
        /// </summary>
        public KeyValuePair<long, string> CreateDefaultPair(TObjectTypeInfo objectType)
        {
            return new KeyValuePair<long, string>(0, "<" + objectType + ">");
        }

        public void AutoSuggestForCombo(ComboBox comboBox, AutoCompleteMode mode)
        {
            comboBox.AutoCompleteMode = mode;
            comboBox.AutoCompleteSource = AutoCompleteSource.ListItems;
        }

        /// <summary>
        /// Binds the combo to the default entry followed by the dictionary's objects sorted by
        /// name; SelectedValue is the OID.
        /// </summary>
        public void DataBindCombo(ComboBox comboBox, dbOIDDictionary dictionary, KeyValuePair<long, string> defaultPair)
        {
            var items = new List<KeyValuePair<long, string>> { defaultPair };
            if (dictionary != null)
                items.AddRange(dictionary.Elements.Where(e => e.Key != defaultPair.Key).OrderBy(e => e.Value));
            comboBox.DataSource = null;
            comboBox.DisplayMember = "Value";
            comboBox.ValueMember = "Key";
            comboBox.DataSource = items;
        }

        /// <summary>Binds the combo to the dictionary's objects sorted by name; SelectedValue is the OID.</summary>
        public void DataBindCombo(ComboBox comboBox, dbOIDDictionary dictionary)
        {
            var items = dictionary?.Elements.OrderBy(e => e.Value).ToList() ?? new List<KeyValuePair<long, string>>();
            comboBox.DataSource = null;
            comboBox.DisplayMember = "Value";
            comboBox.ValueMember = "Key";
            comboBox.DataSource = items;
        }

        /// <summary>Keeps the control enabled exactly while the check box is checked.</summary>
        public void EnableControlByCheckBox(CheckBox checkBox, Control control)
        {
            checkBox.CheckedChanged += (sender, e) => UpdateControlByCheckBox(checkBox, control);
        }

        public void UpdateControlByCheckBox(CheckBox checkBox, Control control)
        {
            control.Enabled = checkBox.Checked;
        }

        /// <summary>Selects the first node whose Tag is the given OID; false when none is.</summary>
        public bool SelectNodeByOIDTag(TreeView treeView, long oid)
        {
            TreeNode node = FindNode(treeView.Nodes, oid);
            if (node == null)
                return false;
            treeView.SelectedNode = node;
            node.EnsureVisible();
            return true;
        }

        private static TreeNode FindNode(TreeNodeCollection nodes, long oid)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Tag is long && (long)node.Tag == oid)
                    return node;
                TreeNode found = FindNode(node.Nodes, oid);
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}
