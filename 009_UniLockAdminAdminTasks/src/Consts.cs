/*
 * Holds two mutable static integer settings for the AdminTasks namespace.
 */
namespace UniLockAdmin.AdminTasks
{
	internal static class Consts
	{
		internal static int SERVICESTATE_WAITSTATE_CHANGE = 3000;
		internal static int SERVICESTATE_WAITSTATE_DEFAULT = 1500;
	}
}
