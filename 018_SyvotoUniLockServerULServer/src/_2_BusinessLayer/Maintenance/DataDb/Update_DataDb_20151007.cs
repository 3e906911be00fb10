/*
 * Adds a nullable PeriodName column of up to 50 characters to ExceptionList, the table that
 * Update_DataDb_20150909 creates.
 */
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
	// ReSharper disable once InconsistentNaming
	class Update_DataDb_20151007 : DataDbUpdate
	{
		public override void Execute()
		{
			var periodNameColumn = new ColumnSetup("PeriodName", ULDataType.NVarChar(50), true);
			SchemaManipulator.AddColumns(DatabaseType, "ExceptionList", periodNameColumn);
		}
	}
}
