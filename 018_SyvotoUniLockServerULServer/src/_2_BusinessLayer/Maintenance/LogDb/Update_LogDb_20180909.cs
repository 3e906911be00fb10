using System;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.LogDb
{
    class Update_LogDb_20180909 : LogDbUpdate
    {
        public Update_LogDb_20180909() : base(TimeSpan.FromMinutes(120))
        {
            
        }

		public override void Execute()
		{
			// Makes Value a non-nullable NVARCHAR(260) with raw SQL. The ALTER can only succeed if
			// no existing row holds NULL in Value. The constructor gives the base a 120-minute
			// span.
			SchemaManipulator.ExecuteNonQuery(DatabaseType, "ALTER TABLE [LogEntryTextElements] ALTER COLUMN [Value] NVARCHAR(260) NOT NULL");
		}
	}
}
