/*
 * A node in the operator rights hierarchy. It holds fixed identity fields, a back link to its
 * parent, and a child list that stays null until AddItem is first called. The null child list is
 * what marks a node as a leaf for every traversal.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;

namespace Syvoto.UniLock.AdgangsEditor.Operators
{
    public class OperatorTreeRight
    {
        public OperatorTreeRight(string name, Common.Types.DataContracts.Enums.UniLockObjectType objectType, AccessRightTreeElement treeElement,
            OperatorTreeRight parent)
        {
            this.Name = name;
            TreeElement = treeElement;
            ObjectType = objectType;
            Parent = parent;
        }

        /// <summary>
        /// Copies the four identity fields, including the Parent reference, but not Items, so the
        /// copy behaves as a leaf.
        /// </summary>
        public OperatorTreeRight(OperatorTreeRight other)
        {
            this.Name = other.Name;
            TreeElement = other.TreeElement;
            ObjectType = other.ObjectType;
            Parent = other.Parent;
        }

        public Common.Types.DataContracts.Enums.UniLockObjectType ObjectType { get; }

        public AccessRightTreeElement TreeElement { get; }

        public string Name { get; }

        public OperatorTreeRight Parent { get; }

        public List<OperatorTreeRight> Items { get; private set; }

        /// <summary>
        /// Adds detached copies of every descendant of leaf, each child's own subtree before the
        /// child itself. The node leaf is not added. The rightsList is created if it arrives null.
        /// </summary>
        public void GetAllItemsList(ref List<OperatorTreeRight> rightsList, OperatorTreeRight leaf)
        {
            if (rightsList == null)
            {
                rightsList = new List<OperatorTreeRight>();
            }

            if (leaf?.Items != null)
            {
                foreach (OperatorTreeRight item in leaf.Items)
                {
                    GetAllItemsList(ref rightsList, item);
                    rightsList.Add(new OperatorTreeRight(item));
                }
            }
        }


        /// <summary>
        /// Appends the node without setting its Parent; OperatorRightsTree.AddSubItem sets that
        /// through the constructor.
        /// </summary>
        public OperatorTreeRight AddItem(OperatorTreeRight right)
        {
            if (this.Items == null)
            {
                this.Items = new List<OperatorTreeRight>();
            }

            this.Items.Add(right);
            return right;
        }
    }
}
