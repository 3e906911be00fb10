namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask
{
    /// <summary>
    /// Constants shared by the export task data contracts.
    /// </summary>
    public static class GlobalConstants
    {
        /// <summary>
        /// Data contract namespace of the export tasks (as ExportTaskLog and ExportTaskNortecUser spell it out).
        /// </summary>
        public const string SYVOTO_DATACONTRACT_NAMESPACE_2010_02_03 = "http://syvoto.dk/datacontracts/2010/02/03";
    }
}
