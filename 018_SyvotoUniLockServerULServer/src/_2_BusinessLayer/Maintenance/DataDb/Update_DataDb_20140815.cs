/*
 * Extends ModemOpsaetninger with IP connection columns, with hostname and access code as
 * NVarChar(50) and the port as SmallInt, all added through a single AddColumns call that takes the
 * list.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
	internal class Update_DataDb_20140815 : DataDbUpdate
	{
		#region Overrided methods

		public override void Execute()
		{
			var ipColumns = new List<ColumnSetup>
			{
				new ColumnSetup("IPHostname", ULDataType.NVarChar(50), true),
				new ColumnSetup("IPPort", ULDataType.SmallInt, true),
				new ColumnSetup("IPAccessCode", ULDataType.NVarChar(50), true)
			};

			SchemaManipulator.AddColumns(DatabaseType, "ModemOpsaetninger", ipColumns);
		}

		#endregion Overrided methods
	}
}
