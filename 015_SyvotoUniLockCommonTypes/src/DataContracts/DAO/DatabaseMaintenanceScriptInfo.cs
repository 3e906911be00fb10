namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
	using System;
	/// <summary>
	/// Database maintenance script info
	/// </summary>
	public class DatabaseMaintenanceScriptInfo : DomainBase
	{
		/// <summary>
		/// The date the script is from
		/// </summary>
		public DateTime ScriptDate { get; set; }
		/// <summary>
		/// The date the script executed
		/// </summary>
		public DateTime ExecutionDate { get; set; }
		/// <summary>
		/// The program build number on the exectuing
		/// </summary>
		public int ProgramBuildNumber { get; set; }
		/// <summary>
		/// The program revision date on execution
		/// </summary>
		public DateTime ProgramRevisionDate { get; set; }
	}
}
