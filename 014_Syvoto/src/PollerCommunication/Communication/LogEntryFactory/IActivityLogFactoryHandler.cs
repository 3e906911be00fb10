/*
 * Gives access to one activity log factory through its PCLog property.
 */
using Syvoto.UniLock.Common.PollerCommunication.Communication.LogEntryFactory;

namespace PollerCommunication.Communication.LogEntryFactory
{
		public interface IActivityLogFactoryHandler
		{
				IActivityLogPCFactory PCLog { get; }
		}
}
