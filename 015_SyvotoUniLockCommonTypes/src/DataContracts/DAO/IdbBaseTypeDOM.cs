/*
 * Combines an object id and an object name with created and updated timestamps.
 */
namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    using System;

    public interface IdbBaseTypeDOM : IObjectId, IdbBaseTypeName
    {
        #region Properties

        DateTime CreatedTime { get; set; }

        DateTime UpdatedTime { get; set; }

        #endregion Properties
    }
}
