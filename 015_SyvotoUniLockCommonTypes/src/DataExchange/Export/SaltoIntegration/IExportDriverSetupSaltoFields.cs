using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataExchange.Export.Filter;

namespace Syvoto.UniLock.Common.Types.DataExchange.Export.SaltoIntegration
{
    /// <summary>
    /// A filter holding the list of Salto fields, with one check on how the fields are composed and
    /// one on their validity.
    /// </summary>
    public interface IExportDriverSetupSaltoFields : IFilterData
    {
        List<ExportDriverSetupSaltoFieldBase> Fields { get; set; }

        bool IsFieldsCompositionValid();

        bool IsFieldsValid();
    }
}
