using Syvoto.General.Management.SqlServer;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.LogDb
{
    internal class Update_LogDb_20100101 : LogDbUpdate
    {
        #region Constructors

        public Update_LogDb_20100101()
            : base(false)
        {
        }

        #endregion

        #region Methods

        public override void Execute()
        {
            // The files grow in steps of 10000 KB, the log database growth of SQLFactory. The step
            // passes false to the base class and so runs outside a transaction scope.
            SchemaManipulator.SetAutoGrowth(DatabaseType, ULFileGrowthType.KB, 10000);
        }

        #endregion
    }
}
