/*
 * Master data filter contracts. The base exposes a field list and an add-or-update by field
 * number. Two extensions add an active flag and a validity check.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataExchange.Export.Filter;

namespace Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup
{
    public interface IExportDriverSetupMasterData : IFilterData
    {
        List<MasterDataField> MasterDataFields { get; }

        /// <summary>
        /// The list property cannot be reassigned, so a field is added or replaced under its
        /// fieldNo through this method.
        /// </summary>
        void AddOrUpdateMasterDataField(int fieldNo, MasterDataField field);
    }

    public interface IExportDriverSetupMasterDataActive : IExportDriverSetupMasterData
    {
        bool MasterDataActive { get; set; }
    }

    public interface IExportDriverSetupMasterDataValid : IExportDriverSetupMasterData
    {
        bool MasterDataFieldValid();
    }
}
