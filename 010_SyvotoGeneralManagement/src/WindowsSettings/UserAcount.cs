/*
 * Manages local Windows users and groups through the WinNT directory provider bound to this
 * machine. Each public method opens its own machine entry with GetLocalMachineEntry and checks
 * existence with UserExist or GroupExist, which open and close entries of their own. It then finds
 * child entries, invokes ADSI methods on them, commits, and releases the machine entry in a
 * finally block. Results are UserAcountOperation flag values: Failed, possibly with a reason flag,
 * or Success, possibly with an already-exists flag. CreateUser, ModifyUser and
 * CreateGroupAndAddUserToGroup chain the simpler methods and stop once a result lacks the Success
 * bit.
 */
namespace Syvoto.General.Management.WindowsSettings 
{
    using System;
    using System.Collections.Generic;

    using System.DirectoryServices;
    using System.Management;

    /// <summary>
    /// All members are static and keep no state between calls; every directory entry is created and
    /// released within one method.
    /// </summary>
    public class UserAcount
    {
        /// <summary>
        /// Gets the local machine entry.
        /// </summary>
        public static DirectoryEntry GetLocalMachineEntry()
        {
            DirectoryEntry localMachine = null;
            try
            {
                // The DirectoryEntry constructor only records the WinNT path of the local
                // computer. Binding to the directory happens on first use, so binding errors
                // appear in the callers rather than in this catch. Callers must close and dispose
                // the returned entry.
                localMachine = new DirectoryEntry("WinNT://" + Environment.MachineName + ",computer");
            }
            catch 
            {
                localMachine = null;
            }

            return localMachine;
        }
        /// <summary>
        /// Determines whether the specified user is local to theis machine.
        /// </summary>
        /// <param name="userIdentity">The user identity.</param>
        /// <returns>
        /// 	<c>true</c> if the specified user is local; otherwise, <c>false</c>.
        /// </returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static Boolean UserExist(string userIdentity)
        {
            DirectoryEntry localMachine = GetLocalMachineEntry();
            Boolean exist = false;
            if (localMachine != null)
            {
                try
                {
                    // Find reports a missing child by throwing, so the catch turns a missing user,
                    // like any other lookup failure, into false.
                    if (localMachine.Children.Find(userIdentity, "user") != null)
                        exist = true;
                }
                catch (Exception) { exist = false; }
                finally
                {
                    // The machine entry is released on every path, including the one where Find
                    // throws.
                    localMachine.Close();
                    localMachine.Dispose();
                }
            }
            return exist;
        }


        /// <summary>
        /// Determines whether the specified group exists at this machine.
        /// </summary>
        /// <param name="groupIdentity">The user identity.</param>
        /// <returns>
        /// 	<c>true</c> if the specified group exist; otherwise, <c>false</c>.
        /// </returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static bool GroupExist(string groupIdentity)
        {
            DirectoryEntry localMachine = GetLocalMachineEntry();
            Boolean exist = false;
            if (localMachine != null)
            {	// Check if group do narmaly exist
                try
                {
                    // The "group" class argument restricts the lookup to groups. A missing group
                    // throws, and the catch returns false.
                    DirectoryEntry lmGroupEntry = localMachine.Children.Find(groupIdentity, "group");
                    if (lmGroupEntry != null)
                        exist = true;
                }
                catch { exist = false; }
                finally
                {
                    localMachine.Close();
                    localMachine.Dispose();
                }
            }
            return exist;
        }


        /// <summary>
        /// Creates the group and adds the user to group.
        /// </summary>
        /// <param name="groupIdentity">The group identity.</param>
        /// <param name="groupDescription">The group description.</param>
        /// <param name="userIdentity">The user identity.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static UserAcountOperation CreateGroupAndAddUserToGroup(string groupIdentity, string groupDescription, string userIdentity)
        {
            DirectoryEntry localMachine = GetLocalMachineEntry();
            // Failed is returned alone when the machine entry cannot be created; the missing-user
            // and missing-group cases add a reason flag to it.
            UserAcountOperation status = UserAcountOperation.Failed;
            if (localMachine != null)
            {

                try
                {
                    if (UserExist(userIdentity))
                    {
                        // CreateGroup reports an existing group as Success plus
                        // GroupAlreadyExists, so an existing group does not stop the method. Only
                        // a result without the Success bit is returned here, and the finally block
                        // still releases the machine entry.
                        status = CreateGroup(groupIdentity, groupDescription);
                        if ((status & UserAcountOperation.Success) == 0)
                            return status;

                        // The group is looked up again through this method's own machine entry,
                        // because CreateGroup worked with an entry of its own.
                        if (GroupExist(groupIdentity))
                        {
                            // Get the group...
                            DirectoryEntry lmGroupEntry = localMachine.Children.Find(groupIdentity, "group");

                            // Get the user as a directory entry.
                            DirectoryEntry lmUserEntry = localMachine.Children.Find(userIdentity, "user");

                            // ADD the user to the group...
                            lmGroupEntry.Invoke("Add", new object[] { lmUserEntry.Path.ToString() });
                            // Add takes the user's ADsPath, and CommitChanges writes the
                            // membership. An exception from either call skips the rest of this
                            // block and reaches the caller once the finally block has run.
                            lmGroupEntry.CommitChanges();

                            // Plain Success replaces any GroupAlreadyExists flag from CreateGroup,
                            // so the result does not show whether the group was new.
                            status = UserAcountOperation.Success;

                            // Clean up.
                            lmGroupEntry.Close();
                            lmGroupEntry.Dispose();
                            lmUserEntry.Close();
                            lmUserEntry.Dispose();
                        }
                        else
                            status = UserAcountOperation.Failed | UserAcountOperation.GroupDontExist;
                    }
                    else
                        status = UserAcountOperation.Failed | UserAcountOperation.UserDontExist;
                }
                finally
                {
                    localMachine.Close();
                    localMachine.Dispose();
                }
            }
            return status;
        }



        /// <summary>
        /// Creates the user group.
        /// </summary>
        /// <param name="groupIdentity">The user identity.</param>
        /// <param name="groupDescription">The user description.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static UserAcountOperation CreateGroup(string groupIdentity, string groupDescription)
        {
            DirectoryEntry localMachine = GetLocalMachineEntry();
            UserAcountOperation status = UserAcountOperation.Failed;
            if (localMachine != null)
            {

                try
                {	// Check if group do anymore exist
                    // An existing group is left untouched, including its description, and is
                    // reported as Success plus GroupAlreadyExists.
                    if (!GroupExist(groupIdentity))
                    {	// Go ahead and create the group.
                        DirectoryEntry NewGroup = localMachine.Children.Add(groupIdentity, "group");
                        // The group is committed before the description is written, so it already
                        // exists if writing the description later throws.
                        NewGroup.CommitChanges();

                        // A null description throws here.
                        if (groupDescription.Trim() != "")
                        {	// Add description to group.
                            // The description is written through the ADSI Put method and needs its
                            // own commit. A blank or whitespace-only description skips both.
                            NewGroup.Invoke("Put", new object[] { "Description", groupDescription });
                            NewGroup.CommitChanges();
                        }
                        status = UserAcountOperation.Success;

                        NewGroup.Close();
                        NewGroup.Dispose();
                    }
                    else
                        status = UserAcountOperation.Success | UserAcountOperation.GroupAlreadyExists;
                }
                finally
                {
                    localMachine.Close();
                    localMachine.Dispose();
                }
            }
            return status;
        }


        /// <summary>
        /// Adds the user to group.
        /// </summary>
        /// <param name="userIdentity">The user identity.</param>
        /// <param name="groupIdentity">The group identity.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static UserAcountOperation AddUserToGroup(string userIdentity, string groupIdentity)
        {
            DirectoryEntry localMachine = GetLocalMachineEntry();
            UserAcountOperation status = UserAcountOperation.Failed;
            if (localMachine != null)
            {

                try
                {
                    // The user is checked before the group, so when both are missing the result is
                    // Failed plus UserDontExist only.
                    if (UserExist(userIdentity))
                    {
                        if (GroupExist(groupIdentity))
                        {
                            // Find group and user drirectory entryes.
                            DirectoryEntry lmGroupEntry = localMachine.Children.Find(groupIdentity, "group");
                            DirectoryEntry lmUserEntry = localMachine.Children.Find(userIdentity, "user");

                            // ADD the user to the group...
                            lmGroupEntry.Invoke("Add", new object[] { lmUserEntry.Path.ToString() });
                            lmGroupEntry.CommitChanges();

                            status = UserAcountOperation.Success;

                            // Clean up.
                            lmGroupEntry.Close();
                            lmGroupEntry.Dispose();
                            lmUserEntry.Close();
                            lmUserEntry.Dispose();
                        }
                        else
                            status |= UserAcountOperation.GroupDontExist;
                    }
                    else
                        status |= UserAcountOperation.UserDontExist;
                }
                finally 
                {
                    localMachine.Close();
                    localMachine.Dispose();
                }
            }
            return status;
        }


        /// <summary>
        /// Removes the user from group.
        /// </summary>
        /// <param name="userIdentity">The user identity.</param>
        /// <param name="groupIdentity">The group identity.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static UserAcountOperation RemoveUserFromGroup(string userIdentity, string groupIdentity)
        {
            DirectoryEntry localMachine = GetLocalMachineEntry();
            UserAcountOperation status = UserAcountOperation.Failed;
            if (localMachine != null)
            {

                try
                {
                    if (UserExist(userIdentity))
                    {
                        if (GroupExist(groupIdentity))
                        {
                            // Find group and user drirectory entryes.
                            DirectoryEntry lmUserEntry = localMachine.Children.Find(userIdentity, "user");
                            DirectoryEntry lmGroupEntry = localMachine.Children.Find(groupIdentity, "group");

                            // Remove the user to the group...
                            lmGroupEntry.Invoke("Remove", new object[] { lmUserEntry.Path });
                            // Remove takes the user's ADsPath, as Add does in AddUserToGroup, and
                            // the change is written by this commit.
                            lmGroupEntry.CommitChanges();

                            status = UserAcountOperation.Success;

                            // Clean up.
                            lmGroupEntry.Close();
                            lmGroupEntry.Dispose();
                            lmUserEntry.Close();
                            lmUserEntry.Dispose();
                        }
                        else
                            status |= UserAcountOperation.GroupDontExist;
                    }
                    else
                        status |= UserAcountOperation.UserDontExist;
                }
                finally
                {
                    localMachine.Close();
                    localMachine.Dispose();
                }
            }
            return status;
        }


        /// <summary>
        /// Deletes the group.
        /// </summary>
        /// <param name="groupIdentity">The group identity.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static UserAcountOperation DeleteGroup(string groupIdentity)
        {
            DirectoryEntry localMachine = GetLocalMachineEntry();
            UserAcountOperation status = UserAcountOperation.Failed;
            if (localMachine != null)
            {

                try
                {
                    if (GroupExist(groupIdentity))
                    {
                        // Find group and user drirectory entryes.	
                        DirectoryEntry lmGroupEntry = localMachine.Children.Find(groupIdentity, "group");

                        // Remove the group
                        localMachine.Children.Remove(lmGroupEntry);
                        // The group is removed from the machine's children collection, and the
                        // commit is made on the machine entry that owns that collection.
                        localMachine.CommitChanges();

                        status = UserAcountOperation.Success;

                        // Clean up.
                        lmGroupEntry.Close();
                        // The removed group's entry is still closed and disposed, because Find
                        // created it.
                        lmGroupEntry.Dispose();
                    }
                    else
                        status |= UserAcountOperation.GroupDontExist;
                }
                finally
                {
                    localMachine.Close();
                    localMachine.Dispose();
                }
            }

            return status;
        }
        /// <summary>
        /// Gets the group members.
        /// </summary>
        /// <param name="groupIdentity">The group identity.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static UserAcountOperation GetGroupMembers(string groupIdentity, out String groupMembers)
        {
            // The out value is set first, so it is defined even when the machine entry is missing
            // or the group does not exist.
            groupMembers = String.Empty;
            UserAcountOperation status = UserAcountOperation.Failed;
            DirectoryEntry localMachine = GetLocalMachineEntry();

            if (localMachine != null)
            {
                try
                {
                    if (GroupExist(groupIdentity))
                    {
                        // Find the group.
                        DirectoryEntry lmGroupEntry = localMachine.Children.Find(groupIdentity, "group");

                        // The ADSI members method returns the native member objects as an
                        // enumerable. Each one is wrapped in a temporary DirectoryEntry to read
                        // its Name and is released right away.
                        foreach (Object member in (System.Collections.IEnumerable)lmGroupEntry.Invoke("members", null))
                        {
                            DirectoryEntry mem = new DirectoryEntry(member);
                            // Each name is followed by a semicolon, so members Administrator and
                            // Backup give "Administrator;Backup;". An empty group gives an empty
                            // string with Success.
                            groupMembers = groupMembers + mem.Name + ";";
                            mem.Close();
                            mem.Dispose();
                        }
                        status = UserAcountOperation.Success;

                        // Clean up.
                        lmGroupEntry.Close();
                        lmGroupEntry.Dispose();
                    }
                    else
                        status |= UserAcountOperation.GroupDontExist;
                }
                finally
                {
                    localMachine.Close();
                    localMachine.Dispose();
                }
            }
            return status;
        }

        /// <summary>
        /// Creates the user.
        /// </summary>
        /// <param name="userIdentity">The user identity.</param>
        /// <param name="userPassword">The password.</param>
        /// <param name="userDescription">The user description.</param>
        /// <param name="accountActive">if set to <c>true</c> [account active].</param>
        /// <param name="cannotChangePassword">if set to <c>true</c> [cannot change password].</param>
        /// <param name="passwordNeverExpires">if set to <c>true</c> [password never expires].</param>
        /// <param name="defaultGroup">The default group.</param>
        public static UserAcountOperation CreateUser(String userIdentity, String userPassword, String userDescription, 
            bool accountActive, bool cannotChangePassword, bool passwordNeverExpires, string defaultGroup)
        {
            // createLog records how far creation got and is written out only in the exception
            // trace below.
            String createLog = "Start" + Environment.NewLine;
            DirectoryEntry localMachine = GetLocalMachineEntry();
            UserAcountOperation status = UserAcountOperation.Failed;

            try
            {
				if (localMachine != null)
				{
					createLog += "localMachine OK." + Environment.NewLine;
					// An existing user is not changed at all: password, description, flags and
					// group stay as they are, and the result is Success plus UserAlreadyExists.
					if (!UserExist(userIdentity))
					{
						createLog += "User dosnt Exist." + Environment.NewLine;
						// Create a new user. 
						DirectoryEntry NewUser = localMachine.Children.Add(userIdentity, "user");
						// The password is set on the new entry before its first commit, so the
						// account is created with that password.
						NewUser.Invoke("SetPassword", new object[] { userPassword });
						NewUser.CommitChanges();

						// Clean up.
						NewUser.Close();
						NewUser.Dispose();
						createLog += "User & Password added." + Environment.NewLine;

						// From here each step opens its own machine entry and finds the user by
						// name, and each step runs only if the previous result has the Success
						// bit. The last result reached is returned; for example, a failure in
						// SetUserFlags is returned while the user already exists with its password
						// and description.
						status = SetUserDescription(userIdentity, userDescription);
						createLog += "User Description added." + Environment.NewLine;

						if ((status & UserAcountOperation.Success) == UserAcountOperation.Success)
						{
							status = SetUserFlags(userIdentity, cannotChangePassword, passwordNeverExpires, accountActive);
							createLog += "User Flags added." + Environment.NewLine;

							if ((status & UserAcountOperation.Success) == UserAcountOperation.Success)
							{
								// A blank or whitespace-only default group skips membership, and
								// the SetUserFlags result is returned. defaultGroup must not be
								// null here.
								if (defaultGroup.Trim() != "")
								{
									status = AddUserToGroup(userIdentity, defaultGroup);
									createLog += "User added to user Group" + Environment.NewLine;
								}
							}
						}

					}
					else
					{
						createLog += "User Exists." + Environment.NewLine;
						status = UserAcountOperation.Success | UserAcountOperation.UserAlreadyExists;
					}

				}
				else
					createLog += "localMachine = null" + Environment.NewLine;
            }
            catch (Exception e)
            {
                // The trace includes the steps reached so far. The exception is then thrown again,
                // and the finally block still releases the machine entry.
                Syvoto.SharedLibrary.Tracing.SyvotoTrace.Tracer.TraceError("UserAccount::CreateUser  Exception  {0}  createLog={1}", e.ToString(), createLog);
                throw e;
            }
			finally
			{
                // Here the try block also covers the case where the machine entry is null, so the
                // finally block needs its own null check before closing.
                if (localMachine != null)
                {
                    localMachine.Close();
                    localMachine.Dispose();
                }
			}
            return status;
        }


        /// <summary>
        /// Enables or disables the specified user.
        /// </summary>
        /// <param name="userIdentity">The user identity.</param>
        /// <param name="accountActive">if set to <c>true</c> [account active].</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static UserAcountOperation EnableDisableUser(String userIdentity, bool accountActive)
        {
            DirectoryEntry localMachine = GetLocalMachineEntry();
            UserAcountOperation status = UserAcountOperation.Failed;
            if (localMachine != null)
            {

                try
                {
                    if (UserExist(userIdentity))
                    {
                        DirectoryEntry lmUserEntry = localMachine.Children.Find(userIdentity, "user");

                        // The current flags are kept and only the disabled flag (2) is changed.
                        int UserFlags = (int)lmUserEntry.Properties["userFlags"].Value;
                        // Clearing the value 2 and setting it again only for an inactive account
                        // keeps every other flag. For userFlags 0x10203 and accountActive true the
                        // result is 0x10201; with accountActive false it stays 0x10203.
                        int newUserFlags = UserFlags & ~2;

                        if (!accountActive)
                            newUserFlags |= 2;

                        lmUserEntry.Invoke("Put", new object[] { "userFlags", newUserFlags });
                        lmUserEntry.CommitChanges();
                        status = UserAcountOperation.Success;

                        // Clean up.
                        lmUserEntry.Close();
                        lmUserEntry.Dispose();
                    }
                    else
                        status |= UserAcountOperation.UserDontExist;
                }
                finally
                {
                    localMachine.Close();
                    localMachine.Dispose();
                }
            }
            return status;
        }

        /// <summary>
        /// Sets the user password.
        /// </summary>
        /// <param name="userIdentity">The user identity.</param>
        /// <param name="newPassword">The new password.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static UserAcountOperation SetUserPassword(String userIdentity, String newPassword)
        {
            DirectoryEntry localMachine = GetLocalMachineEntry();
            UserAcountOperation status = UserAcountOperation.Failed;
            if (localMachine != null)
            {

                try
                {
                    // As in the other single-user setters, a missing user gives Failed plus
                    // UserDontExist and nothing is written.
                    if (UserExist(userIdentity))
                    {
                        DirectoryEntry lmUserEntry = localMachine.Children.Find(userIdentity, "user");

                        // Set password
                        lmUserEntry.Invoke("SetPassword", new object[] { newPassword });
                        lmUserEntry.CommitChanges();
                        status = UserAcountOperation.Success;

                        // Clean up.
                        lmUserEntry.Close();
                        lmUserEntry.Dispose();
                    }
                    else
                        status |= UserAcountOperation.UserDontExist;
                }
                finally
                {
                    localMachine.Close();
                    localMachine.Dispose();
                }
            }
            return status;
        }

        /// <summary>
        /// Sets the user description.
        /// </summary>
        /// <param name="userIdentity">The user identity.</param>
        /// <param name="userDescription">The user description.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static UserAcountOperation SetUserDescription(String userIdentity, String userDescription)
        {
            // Set a new description.
            DirectoryEntry localMachine = GetLocalMachineEntry();

            UserAcountOperation status = UserAcountOperation.Failed;
            if (localMachine != null)
            {
                try
                {
                    if (UserExist(userIdentity))
                    {
                        DirectoryEntry lmUserEntry = localMachine.Children.Find(userIdentity, "user");

                        // Set discription
                        lmUserEntry.Invoke("Put", new object[] { "Description", userDescription });
                        // The new description replaces the old one. CreateUser and ModifyUser both
                        // pass their description through here, including an empty string.
                        lmUserEntry.CommitChanges();
                        status = UserAcountOperation.Success;

                        // Clean up.
                        lmUserEntry.Close();
                        lmUserEntry.Dispose();
                    }
                    else
                        status |= UserAcountOperation.UserDontExist;
                }
                finally
                {
                    localMachine.Close();
                    localMachine.Dispose();
                }
            }
            return status;
        }


        /// <summary>
        /// Modifys the user.
        /// </summary>
        /// <param name="userIdentity">The user identity.</param>
        /// <param name="changeUserPassword">if set to <c>true</c> [change user password].</param>
        /// <param name="newUserPassword">The new user password.</param>
        /// <param name="userDescription">The user description.</param>
        /// <param name="accountActive">if set to <c>true</c> [account active].</param>
        /// <param name="cannotChangePassword">if set to <c>true</c> [cannot change password].</param>
        /// <param name="passwordNeverExpires">if set to <c>true</c> [password never expires].</param>
        /// <param name="isGroupChanged">if set to <c>true</c> [is group changed].</param>
        /// <param name="newGroup">The new group.</param>
        /// <param name="oldGroup">The old group.</param>
        public static UserAcountOperation ModifyUser(String userIdentity, bool changeUserPassword, String newUserPassword, String userDescription,     
            bool accountActive, bool cannotChangePassword, bool passwordNeverExpires, bool isGroupChanged, string newGroup, string oldGroup)
        {
            // This machine entry is only opened and closed; each step below opens its own entry.
            DirectoryEntry localMachine = GetLocalMachineEntry();
            UserAcountOperation status = UserAcountOperation.Failed;

            if (localMachine != null)
            {
                try
                {

                    // The password is changed only when changeUserPassword is true; the other
                    // changes follow when that step succeeds or is skipped.
                    {
                        // With changeUserPassword false, the password step counts as Success and
                        // newUserPassword is ignored, so the remaining steps still run.
                        status = changeUserPassword ? SetUserPassword(userIdentity, newUserPassword) : UserAcountOperation.Success;
                        if ((status & UserAcountOperation.Success) != 0)
                        {
                            // Fix group and user.
                            if (isGroupChanged && (oldGroup != newGroup))
                            {
                                // The user is added to the new group before leaving the old one.
                                // Removal happens only when AddUserToGroup returns exactly
                                // Success; otherwise its result becomes the status that is checked
                                // below.
                                status = AddUserToGroup(userIdentity, newGroup);
                                if (status == UserAcountOperation.Success) status = RemoveUserFromGroup(userIdentity, oldGroup);
                            }


                                // If the removal fails, the user stays in both groups and neither
                                // the description nor the flags are written. oldGroup and newGroup
                                // are compared as ordinal, case-sensitive strings, so names that
                                // differ only in case still count as a change.
                                if ((status & UserAcountOperation.Success) != 0)
                                {
                                    status = SetUserDescription(userIdentity, userDescription);
                                    // Flags are written last, and only when the description was
                                    // set.
                                    if ((status & UserAcountOperation.Success) != 0)
                                    status = SetUserFlags(userIdentity, cannotChangePassword, passwordNeverExpires, accountActive);
                                }
                        }
                    }
                }
                finally
                {
                    localMachine.Close();
                    localMachine.Dispose();
                }
            }
            return status;
        }


        /// <summary>
        /// Sets the user flags.
        /// </summary>
        /// <param name="userIdentity">The user identity.</param>
        /// <param name="cannotChangePassword">if set to <c>true</c> [cannot change password].</param>
        /// <param name="passwordNeverExpires">if set to <c>true</c> [password never expires].</param>
        /// <param name="accountActive">if set to <c>true</c> [account active].</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static UserAcountOperation SetUserFlags(String userIdentity, bool cannotChangePassword, bool passwordNeverExpires, bool accountActive)
        {
            UserAcountOperation status = UserAcountOperation.Failed;
            DirectoryEntry localMachine = GetLocalMachineEntry();

            if (localMachine != null)
            {
                try
                {
                    if (UserExist(userIdentity))
                    {
                        DirectoryEntry lmUserEntry = localMachine.Children.Find(userIdentity, "user");

                        // The flags are built from the fixed base 0x200 rather than the user's
                        // current flags, so any bit not covered by the three arguments is cleared.
                        // For example, cannotChangePassword true, passwordNeverExpires false and
                        // accountActive false give 0x200 | 0x0040 | 2 = 0x242.
                        int UserFlags = 0x200;
                        int newUserFlags = UserFlags;
                        if (cannotChangePassword && passwordNeverExpires)
                            newUserFlags = UserFlags | 0x10000 | 0x0040; 
                        // ADS_UF_DONT_EXPIRE_PASSWD | ADS_UF_PASSWD_CANT_CHANGE;
                        else if (cannotChangePassword)
                            newUserFlags = UserFlags | 0x0040; // ADS_UF_PASSWD_CANT_CHANGE;
                        else if (passwordNeverExpires)
                            newUserFlags = UserFlags | 0x10000; // ADS_UF_DONT_EXPIRE_PASSWD;

                        if (!accountActive)
                            newUserFlags |= 2;

                        lmUserEntry.Invoke("Put", new object[] { "userFlags", newUserFlags });
                        lmUserEntry.CommitChanges();
                        status = UserAcountOperation.Success;

                        // Clean up.
                        lmUserEntry.Close();
                        lmUserEntry.Dispose();
                    }
                    else
                        status |= UserAcountOperation.UserDontExist;
                }
                finally
                {
                    localMachine.Close();
                    localMachine.Dispose();
                }
            }
            return status;
        }


        /// <summary>
        /// Deletes the user.
        /// </summary>
        /// <param name="userIdentity">The user identity.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static UserAcountOperation DeleteUser(String userIdentity)
        {
            UserAcountOperation status = UserAcountOperation.Failed;
            DirectoryEntry localMachine = GetLocalMachineEntry();

            if (localMachine != null)
            {
                try
                {
                    if (UserExist(userIdentity))
                    {
                        DirectoryEntry lmUserEntry = localMachine.Children.Find(userIdentity, "user");

                        // Delete the user.
                        localMachine.Children.Remove(lmUserEntry);
                        // Status becomes Success as soon as Remove returns.
                        status = UserAcountOperation.Success;

                        // Clean up.
                        lmUserEntry.Close();
                        lmUserEntry.Dispose();
                    }
                    else
                        status |= UserAcountOperation.UserDontExist;
                }
                finally
                {
                    localMachine.Close();
                    localMachine.Dispose();
                }
            }
            return status;
        }



    }
}
