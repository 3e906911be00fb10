using System.Data;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.Logs
{
    /// <summary>
    /// Declares the GetDataTable method 
    /// that must be implemented by the class that 
    /// wish to use this interface to get a converted 
    /// data table structure.
    /// </summary>
    public interface IGetDataTable
    {
        /// <summary>
        /// Turns the implementing log data into a DataTable.
        /// </summary>
        DataTable GetDataTable();
    }
}
