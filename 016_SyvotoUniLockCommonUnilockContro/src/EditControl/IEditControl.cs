/*
 * Edit control contract: Populate and Collect each take any number of IBaseType objects through
 * params, and HasContentChanged and ContentChanged report edits.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.UnilockControls.EditControl {
    public interface IEditControl {
        void Populate<T>(params T[] content) where T : IBaseType;
        void Collect<T>(params T[] content) where T : IBaseType;
        bool HasContentChanged();
        event Action<object, EventArgs> ContentChanged;
    }
}
