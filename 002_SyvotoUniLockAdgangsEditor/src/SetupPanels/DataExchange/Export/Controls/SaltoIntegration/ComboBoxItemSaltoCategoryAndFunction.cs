/*
 * A combo box entry that pairs display text with an integer obtained from
 * SaltoUtils.GetCategoryAndFunction. Each constructor passes the text to the base ComboBoxItem and
 * then stores the integer for one of four Salto function enum types, or for no function at all.
 */
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.Types.DataExchange.Export.SaltoIntegration;
using Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Export.Controls.SaltoIntegration
{
    public class ComboBoxItemSaltoCategoryAndFunction : ComboBoxItem
    {
        #region Constructor

        /// <summary>
        /// With no function given, the value comes from the parameterless GetCategoryAndFunction
        /// overload.
        /// </summary>
        public ComboBoxItemSaltoCategoryAndFunction(string text)
            : base(text)
        {
            CategoryAndFunction = SaltoUtils.GetCategoryAndFunction();
        }

        /// <summary>
        /// The overloads differ only in the enum type, and the compiler picks the matching
        /// GetCategoryAndFunction overload from it.
        /// </summary>
        public ComboBoxItemSaltoCategoryAndFunction(SaltoFunctionTypeMasterData function, string text)
            : base(text)
        {
            CategoryAndFunction = SaltoUtils.GetCategoryAndFunction(function);
        }

        public ComboBoxItemSaltoCategoryAndFunction(SaltoFunctionTypeNumeric function, string text)
            : base(text)
        {
            CategoryAndFunction = SaltoUtils.GetCategoryAndFunction(function);
        }

        public ComboBoxItemSaltoCategoryAndFunction(SaltoFunctionTypeEnabling function, string text)
            : base(text)
        {
            CategoryAndFunction = SaltoUtils.GetCategoryAndFunction(function);
        }

        public ComboBoxItemSaltoCategoryAndFunction(SaltoFunctionTypeUserExpiration function, string text)
            : base(text)
        {
            CategoryAndFunction = SaltoUtils.GetCategoryAndFunction(function);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Only the constructors assign this, so it cannot change after construction.
        /// </summary>
        public int CategoryAndFunction { get; private set; }

        #endregion

    }
}
