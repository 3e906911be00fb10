using System;
using System.IO;
using System.Security.Principal;
using System.Security.AccessControl;
using System.Collections.Generic;

namespace Syvoto.SharedLibrary.Security
{
    /// <summary>
    /// File and folder security permissions
    /// NOTE: This was a perfectly adequate way of protecting
    /// a shared folder used by the Syvoto applications to go against the
    /// ActiveDirectory custom user credentials but this solution is a worse
    /// security risk that changing user credentials.
    /// </summary>
    public class FileFolderSecurity
    {
        /// <summary>
        /// Change folder permissions
        /// </summary>
        /// <param name="folderName">Folder Name</param>
        /// <param name="SID">Identified target SID</param>
        /// <param name="FolderRights">Folder permission rights</param>
        /// <param name="RightType">Right type - allow or deny</param>
        /// <returns>bool (succes/failure)</returns>
        public static bool ChangeFolderPermission(string folderName, SecurityIdentifier SID,
            FileSystemRights FolderRights, AccessControlType RightType)
        {
            bool returnStatus = false;

            try
            {
                // Local Vars
                DirectoryInfo dInfo = new DirectoryInfo(folderName);
                DirectorySecurity dSecurity = dInfo.GetAccessControl();

                // If we don't have a SID passed in, use the Everyone group
                if (SID == null )
                {
                    // A null SID defaults to the Everyone group, so the rule then applies to all
                    // users.
                    SID = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
                }

                // Setup the NTAccount
                NTAccount account = (NTAccount)SID.Translate(typeof(NTAccount));

                // If the access rules are not in canonical order, reorder them
                if (dSecurity.AreAccessRulesCanonical == false)
                {
                    // AddAccessRule expects the rules to be in canonical order, so a non-canonical
                    // DACL is reordered before the new rule is added.
                    CanonicalizeDacl(dSecurity);
                }

                // Add the newly created rule with the security
                dSecurity.AddAccessRule(new FileSystemAccessRule(account, FolderRights, RightType));

                // Apply the changes to the Directory Info
                dInfo.SetAccessControl(dSecurity);
                // Success is reported only after SetAccessControl writes the DACL. Any exception,
                // such as a bad path, a failed SID translation or access denied, returns false
                // with no detail.
                returnStatus = true;
            }
            catch
            {
            }

            return returnStatus;
        } // ChangeFolderPermission(string folderName, SecurityIdentifier SID, FileSystemRights FolderRights, AccessControlType RightType)

        /// <summary>
        /// Change folder permissions for full control allow
        /// </summary>
        /// <param name="folderName">Folder Name</param>
        /// <param name="SID">Identified target SID</param>
        /// <returns>bool (succes/failure)</returns>
        public static bool ChangeFolderPermission(string folderName, SecurityIdentifier SID)
        {
            // Full-control Allow overload. With a null SID this grants full control to Everyone.
            return ChangeFolderPermission(folderName,
                    SID, FileSystemRights.FullControl, AccessControlType.Allow);

        } // ChangeFolderPermission(string folderName, SecurityIdentifier SID)

        /// <summary>
        /// Reorder the ACEs into canonical order so that all
        /// explicit denials are first, explicit allows are next
        /// and inherited entries come last.
        /// </summary>
        /// <param name="objectSecurity">Directory Security Object</param>
        private static void CanonicalizeDacl(NativeObjectSecurity objectSecurity)
        {
            if (objectSecurity == null)
            {
                throw new ArgumentNullException("objectSecurity");
            }
            // Returns early when the rules are already canonical, so calling this again is
            // harmless.
            if (objectSecurity.AreAccessRulesCanonical)
            {
                return;
            }

            // Local Variables
            RawSecurityDescriptor descriptor = new RawSecurityDescriptor(objectSecurity.GetSecurityDescriptorSddlForm(AccessControlSections.Access));
            // These lists hold non-inherited entries, which Windows calls explicit. Only the four
            // access-allowed and access-denied types are collected.
            List<CommonAce> implicitDenyDacl = new List<CommonAce>();
            List<CommonAce> implicitDenyObjectDacl = new List<CommonAce>();
            List<CommonAce> inheritedDacl = new List<CommonAce>();
            List<CommonAce> implicitAllowDacl = new List<CommonAce>();
            List<CommonAce> implicitAllowObjectDacl = new List<CommonAce>();

            // Go through the Discretionary Access Control List
            foreach (CommonAce ace in descriptor.DiscretionaryAcl)
            {
                // If the ACE is Inherited, lets put it away for now.
                if ((ace.AceFlags & AceFlags.Inherited) == AceFlags.Inherited)
                {
                    // Inherited entries keep their relative order and are placed after every
                    // explicit entry.
                    inheritedDacl.Add(ace);
                }
                else
                {
                    // Switch on the Ace Type
                    switch (ace.AceType)
                    {
                        // Explicit Deny Access ace goes onto the end of the list
                        case AceType.AccessDenied:
                            implicitDenyDacl.Add(ace);
                            break;
                        // Explicit Deny this object - goes on the end of the list
                        case AceType.AccessDeniedObject:
                            implicitDenyObjectDacl.Add(ace);
                            break;
                        // Explicit Allow Access - goes on the end of the list
                        case AceType.AccessAllowed:
                            implicitAllowDacl.Add(ace);
                            break;
                        // Explicit Allow this Object - goes on the end of the list
                        case AceType.AccessAllowedObject:
                            implicitAllowObjectDacl.Add(ace);
                            // An entry of any other type, such as an audit entry, is dropped here.
                            // The count check below then blocks the write instead of losing it.
                            break;
                    }
                }
            }

            // Local vars
            int aceIndex = 0;
            // aceIndex counts the entries placed. The new DACL keeps the original revision.
            RawAcl newDacl = new RawAcl(descriptor.DiscretionaryAcl.Revision, descriptor.DiscretionaryAcl.Count);

            // Going in Canonical order, first Deny ace for all access
            implicitDenyDacl.ForEach(x => { newDacl.InsertAce(aceIndex++, x); });

            // Going in Canonical order, next Deny ace for this object
            implicitDenyObjectDacl.ForEach(x => { newDacl.InsertAce(aceIndex++, x); });

            // Going in Canonical order, next Allow Access 
            implicitAllowDacl.ForEach(x => { newDacl.InsertAce(aceIndex++, x); });

            // Going in Canonical order, next Allow Access this object
            implicitAllowObjectDacl.ForEach(x => { newDacl.InsertAce(aceIndex++, x); });

            // Lastly, put inherited rights
            inheritedDacl.ForEach(x => { newDacl.InsertAce(aceIndex++, x); });

            // We have a success, so reset the DACL
            if (aceIndex == descriptor.DiscretionaryAcl.Count)
            {
                // The DACL is replaced only when every original entry was placed, so a partial
                // reorder never overwrites the DACL.
                descriptor.DiscretionaryAcl = newDacl;
                // Only the Access section is written back, so owner, group and audit settings in
                // the security object stay as they were.
                objectSecurity.SetSecurityDescriptorSddlForm(descriptor.GetSddlForm(AccessControlSections.Access),AccessControlSections.Access);
            }
        } // CanonicalizeDacl
    } // FileFolderSecurity
} // Syvoto.SharedLibrary.Security
