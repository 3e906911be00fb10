/*
 * Wraps an IExceptionFunction and its display text as a combo box item, passing either the two
 * values or a ready key-value pair straight to the generic base.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil;

namespace Syvoto.UniLock.Common.UnilockControls.Exceptions
{
    public class ComboBoxItemExceptionFunction : ComboBoxItemData<IExceptionFunction>
    {
        public ComboBoxItemExceptionFunction(IExceptionFunction exceptionFunction, string text) 
            : base(exceptionFunction, text) { }
        public ComboBoxItemExceptionFunction(KeyValuePair<IExceptionFunction, string> kvp) 
            : base(kvp) { }
    }
}
