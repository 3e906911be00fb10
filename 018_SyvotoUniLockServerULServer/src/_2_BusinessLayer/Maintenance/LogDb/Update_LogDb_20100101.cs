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
            // Large growth steps are set here. The step passes false to the base class and so runs
            // outside a transaction scope.
            SchemaManipulator.SetAutoGrowth(DatabaseType, ULFileGrowthType.Percent, 10000);
        }

        #endregion
    }
}
