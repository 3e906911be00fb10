/*
 * Converts operator module settings to and from the generic element record. Name travels in
 * TextValue, Enabled in BoolValue and Timestamp in DateTimeValue.
 */
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters
{
	internal class OperatorModuleSetupMapper
	{
		/// <summary>
		/// A null element gives a default-constructed setup instead of null, so callers always get
		/// an object.
		/// </summary>
		public OperatorModuleSetup MapToOperatorModule(DomGeneralElement generalElement)
		{
		    if (null == generalElement)
		        return new OperatorModuleSetup();

            return new OperatorModuleSetup()
		    {
                Timestamp = generalElement.DateTimeValue,
                Name = generalElement.TextValue ?? string.Empty,
                Enabled = generalElement.BoolValue
            };
        }

        /// <summary>
        /// Returns null for null input. Otherwise it marks Text, Boolean and DateTime as valid, so
        /// GeneralElementMapper stores those three values and writes NumberValue as null.
        /// </summary>
        public DomGeneralElement MapToGeneralElement(OperatorModuleSetup domainObject)
		{
		    if (null == domainObject)
                return null;

            return new DomGeneralElement()
            {
                ElementType = GeneralElementType.OperatorModuleSetup,
                Description = GeneralElementType.OperatorModuleSetup.ToString(),
                ValidFields = GeneralElementValidField.Text |
                              GeneralElementValidField.Boolean |
                              GeneralElementValidField.DateTime,
                TextValue = domainObject.Name ?? string.Empty,
                BoolValue = domainObject.Enabled,
                DateTimeValue = domainObject.Timestamp
            };
        }
	}
}
