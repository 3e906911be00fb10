using System.Security.Principal;
using System.Collections.Generic;
using System.Security.AccessControl;

namespace Syvoto.SharedLibrary.Security
{
    /// <summary>
    /// Adds an access rule to a folder's DACL, putting the DACL into canonical order first if
    /// needed.
    /// </summary>
    public class FileFolderSecurity
    {
        /// <summary>
        /// Changes folder permissions.
        /// </summary>
        /// <param name="folderName">Folder name.</param>
        /// <param name="SID">SID.</param>
        /// <returns>True on success.</returns>
        public static bool ChangeFolderPermission(
            string folderName,
            SecurityIdentifier SID,
            FileSystemRights FolderRights,
            AccessControlType RightType)
        {
            // Every failure, such as a missing folder, an untranslatable SID or denied access,
            // ends in false with no detail.
            bool result = false;

            try
            {
                // No existence check happens here. A missing folder makes GetAccessControl throw,
                // which ends in false.
                System.IO.DirectoryInfo Folder = new System.IO.DirectoryInfo(folderName);

                //
                // Access security
                //

                DirectorySecurity Access = Folder.GetAccessControl();

                //
                // If SID is null, by default will be WorldSid
                //

                if (SID == null)
                {
                    // A null SID grants the rule to Everyone, the world SID.
                    SID = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
                }

                //
                // Translate the security ID to a user name
                // 

                NTAccount ntAccount = (NTAccount)SID.Translate(typeof(NTAccount));

                //
                // Before any entries are added, verify that the DACL is in canonical
                // order.
                // 

                if (!Access.AreAccessRulesCanonical)
                {
                    //
                    // If the DACL is not canonical, canonicalize it now.
                    // 

                    CanonicalizeDacl(Access);
                }

                //
                // Add a new access rule
                // 

                Access.AddAccessRule(
                    new FileSystemAccessRule(
                        ntAccount,
                        FolderRights,
                        RightType
                        )
                    );

                // Nothing reaches the file system until this call. The rule has no inheritance
                // flags, so it applies to this folder only, not to its contents.
                Folder.SetAccessControl(Access);

                result = true;
            }
            catch { }

            return result;
        }

        /// <summary>
        /// Changes folder permissions.
        /// </summary>
        /// <param name="folderName">Folder name.</param>
        /// <param name="SID">SID.</param>
        /// <returns>True on success.</returns>
        public static bool ChangeFolderPermission(
            string folderName,
            SecurityIdentifier SID)
        {
            // By default, full control is allowed.
            return ChangeFolderPermission(
                folderName,
                SID,
                FileSystemRights.FullControl,
                AccessControlType.Allow
            );
        }

        /// <summary>
        /// Puts the access rules of the object security into canonical order.
        /// </summary>
        /// <param name="objectSecurity">The object security.</param>
        /// <exception cref="System.ArgumentNullException">Thrown when objectSecurity parameter is null.</exception>
        static void CanonicalizeDacl(NativeObjectSecurity objectSecurity)
        {
            if (objectSecurity == null)
                throw new System.ArgumentNullException("objectSecurity");

            // A DACL that is already canonical is left untouched.
            if (objectSecurity.AreAccessRulesCanonical)
            {
                return;
            }

            //
            // A canonical list sorted in the following order:
            // 
            // 1. Access-denied ACEs
            // 2. Access-denied object ACEs
            // 3. Access-allowed ACEs
            // 4. Access-allowed object-ACEs
            // 5. All inherited ACEs
            // 

            RawSecurityDescriptor descriptor = new RawSecurityDescriptor(objectSecurity.GetSecurityDescriptorSddlForm(AccessControlSections.Access));
            // Each list keeps its ACEs in their original relative order, so only the order between
            // categories changes.
            List<CommonAce> ordinaryDenied = new List<CommonAce>();
            List<CommonAce> objectDenied = new List<CommonAce>();
            List<CommonAce> inherited = new List<CommonAce>();
            List<CommonAce> ordinaryAllowed = new List<CommonAce>();
            List<CommonAce> objectAllowed = new List<CommonAce>();

            //
            // Split aces into sorted categories
            // 

            foreach (CommonAce ace in descriptor.DiscretionaryAcl)
            {
                // Inherited ACEs are taken first, whatever their type, and go last in the new
                // DACL.
                if ((ace.AceFlags & AceFlags.Inherited) == AceFlags.Inherited)
                {
                    inherited.Add(ace);
                    continue;
                }

                // An ACE of any other type goes into no list. The count check below then leaves
                // the DACL as it was.
                switch (ace.AceType)
                {
                    case AceType.AccessAllowed:
                        ordinaryAllowed.Add(ace);
                        break;
                    case AceType.AccessDenied:
                        ordinaryDenied.Add(ace);
                        break;
                    case AceType.AccessAllowedObject:
                        objectAllowed.Add(ace);
                        break;
                    case AceType.AccessDeniedObject:
                        objectDenied.Add(ace);
                        break;
                }
            }

            //
            // Construct a new sorted Dacl
            // 

            int newAceIndex = 0;
            // Keeps the old revision and uses the old ACE count as the capacity.
            RawAcl newDacl = new RawAcl(descriptor.DiscretionaryAcl.Revision, descriptor.DiscretionaryAcl.Count);

            // Every lambda shares newAceIndex, which keeps rising across all five lists. For
            // example, 2 denied and 3 allowed ACEs fill slots 0-1 and then 2-4.
            ordinaryDenied.ForEach(x => newDacl.InsertAce(newAceIndex++, x));
            objectDenied.ForEach(x => newDacl.InsertAce(newAceIndex++, x));
            ordinaryAllowed.ForEach(x => newDacl.InsertAce(newAceIndex++, x));
            objectAllowed.ForEach(x => newDacl.InsertAce(newAceIndex++, x));
            inherited.ForEach(x => newDacl.InsertAce(newAceIndex++, x));

            // A shortfall means some ACE was not placed. The DACL is then left as it was rather
            // than written with entries lost, and the caller still adds its rule.
            if (newAceIndex != descriptor.DiscretionaryAcl.Count)
            {
                // something went wrong, just bail.
                return;
            }

            //
            // Replace the sorted Dacl
            // 

            descriptor.DiscretionaryAcl = newDacl;
            // Only the in-memory security object changes here. The caller's SetAccessControl
            // writes it to disk.
            objectSecurity.SetSecurityDescriptorSddlForm(descriptor.GetSddlForm(AccessControlSections.Access), AccessControlSections.Access);
        }
    }
}
