/*
 * Holds well-known SID strings and resolves identities: the local system account name through SID
 * translation, and a SecurityIdentifier picked by an enum value.
 */
using System.Security.Principal;



namespace Syvoto.General.Management.Security
{

	public class SID
	{
		public const string SID_LOCALSYSTEM = "S-1-5-18";
		public const string SID_ADMINISTRATORS_GROUP = "S-1-5-32-544";
		public const string SID_OWNER_RIGHTS = "S-1-3-4";
		public const string SID_USERS = "S-1-5-32-545";
		public const string SID_AUTHENTICATED_USERS = "S-1-5-11";

		public static string LocalSystemAccountName
		{
			get
			{
				// Translation returns the account name as the system reports it.
				return new SecurityIdentifier(SID_LOCALSYSTEM).Translate(typeof(NTAccount)).ToString();
			}
		}

		public SecurityIdentifier GetSID(SID_Numbers WantedSID)
		{
			// Stays null for None and any unhandled value, so callers must check.
			SecurityIdentifier sid = null;
			switch (WantedSID)
			{
				case SID_Numbers.All:
					// The World SID needs no domain SID, hence null.
					sid = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
					break;

				case SID_Numbers.CurrentlyLoggedIn:
					sid = WindowsIdentity.GetCurrent().User;
					break;

				case SID_Numbers.None:
					break;
			}

			return sid;
		}
	}

}
