/*
 * Holds the logged-in operator's rights, read from the session, together with a default rights
 * tree, and checks whether a requested set of rights may be granted. Admin sessions and operators
 * with admin rights pass without checks. Everyone else has the requested list trimmed and is
 * refused any right they hold only as View, or do not hold at all.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;


namespace Syvoto.UniLock.AdgangsEditor.Operators
{
    public class CurrentOperatorRights
    {
        public CurrentOperatorRights()
        {
            IList<DomOperatorRight> nRights;
            // The session is read only here, so Rights reflects the session as it was when this
            // object was built.
            OperatorSession.GetClonedRightsList(out nRights);
            Rights = nRights;
            DefaultRightsTree = OperatorRightsTree.CreateDefaultTree();
        }

        public IList<DomOperatorRight> Rights { get; private set; }
        public OperatorRightsTree DefaultRightsTree { get; private set; }

        /// <summary>
        /// This changes the caller's list. When the check runs, entries are removed, and on return
        /// the list holds only pairs the operator does not hold. An empty list returns true.
        /// </summary>
        public bool CompareRights(List<DomOperatorRight> selectedRights)
        {
            bool allAllowed = true;
            // For admins the list is left unchanged and the result stays true.
            if (!OperatorSession.IsAdminSession && !OperatorSession.HasAdminRights)
            {
                List<OperatorTreeRight> possibleRights = DefaultRightsTree.GetAllRightsList();
                //Removes Rights that can't be found in the RightTree, as they can't be used anyway.
                selectedRights.RemoveAll(selectedRight => !possibleRights.Any(possibleRight =>
                            possibleRight.Parent.ObjectType == selectedRight.RightObjectType
                            && possibleRight.ObjectType == selectedRight.SubRightObjectType));

                //Checks whether user is trying to set Rights that he doesn't currently have.
                if (selectedRights.Where(selectedRight => Rights.Any(currentRight => currentRight.RightObjectType == selectedRight.RightObjectType
                                                    && currentRight.SubRightObjectType == selectedRight.SubRightObjectType
                                                    && selectedRight.AccessRight == AccessRight.Do
                                                    && currentRight.AccessRight == AccessRight.View))
                                                    .Any())
                {
                    // The flag must be set before the next removal. That removal drops every pair
                    // the operator holds, including a View-only pair requested as Do, so the
                    // escalation would otherwise go unnoticed.
                    allAllowed = false;
                }

                //Removes Rights that are currently possessed by the logged in Operator; any left are not allowed.
                selectedRights.RemoveAll(selectedRight => Rights.Any(currentRight => currentRight.RightObjectType == selectedRight.RightObjectType
                                                    && currentRight.SubRightObjectType == selectedRight.SubRightObjectType));

                // Any entry left here is a valid tree pair that the operator has no right for at
                // all.
                if (selectedRights.Any())
                {
                    allAllowed = false;
                }
            }
            return allAllowed;
        }
    }
}
