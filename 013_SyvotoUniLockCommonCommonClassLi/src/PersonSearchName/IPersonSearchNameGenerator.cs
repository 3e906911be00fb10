/*
 * Builds one search name string from person master data keyed by MasterDataFieldNumber.
 */
using System.Collections.Generic;

using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.CommonClassLib.PersonSearchName
{
    public interface IPersonSearchNameGenerator
    {
        string GetSearchName(Dictionary<MasterDataFieldNumber, string> masterData);
    }
}
