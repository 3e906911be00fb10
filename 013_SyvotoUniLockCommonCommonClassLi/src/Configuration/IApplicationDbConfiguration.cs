namespace Syvoto.UniLock.Common.CommonClassLib.Configuration
{
    /// <summary>
    /// Where the database server keeps its data: the SQL Server instance and the data folder.
    /// </summary>
    public interface IApplicationDbConfiguration
    {
        string DataPath { get; }
        string DataInstance { get; }
    }
}
