/*
 * Data contract enums that describe a Salto field. They give its category, a function within that
 * category, and value enums for the expiration and enabling choices. Category values step by 0x100
 * and every function value is below 0x100. A category and a function can therefore share one int,
 * with the function in the low byte and no bits overlapping.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.Export.SaltoIntegration
{
    #region CategoryTypes

    /// <summary>
    /// For example, category 0x0200 with function 2 gives 0x0202. Then 0x0202 &amp; 0xFF00 yields
    /// 0x0200 again, and 0x0202 &amp; 0xFF yields 2.
    /// </summary>
    [DataContract(Namespace = Globals.XmlNamespace)]
    public enum SaltoCategoryType
    {
        [EnumMember]
        Empty                	= 0x0000,
        [EnumMember]
        UserExpiration		 	= 0x0100,
        [EnumMember]
        MasterData			 	= 0x0200,
        [EnumMember]
        Enabling				= 0x0300,
        [EnumMember]
        Numeric				    = 0x0400,
    }

    #endregion

    #region FunctionTypes

    /// <summary>
    /// Has a single function, 1, for the expiration date.
    /// </summary>
    [DataContract(Namespace = Globals.XmlNamespace)]
    public enum SaltoFunctionTypeUserExpiration
    {
        [EnumMember]
        UserExpirationExpDate      = 1,        
    }
    
    [DataContract(Namespace = Globals.XmlNamespace)]
    public enum SaltoFunctionTypeMasterData
    {
        [EnumMember]
        FirstName            = 1,
        [EnumMember]
        LastName             = 2,
        [EnumMember]
        Title                = 3,
        [EnumMember]
        GeneralPurposeFieldA = 4,
        [EnumMember]
        GeneralPurposeFieldB = 5,
        [EnumMember]
        GeneralPurposeFieldC = 6,        
        // Values that callers use and the list above lacks.
        [EnumMember]
        GenericProperty1 = 7,
        [EnumMember]
        GenericProperty2 = 8,
        [EnumMember]
        GenericProperty3 = 9,
    }
    
    [DataContract(Namespace = Globals.XmlNamespace)]
    public enum SaltoFunctionTypeEnabling
    {
        [EnumMember]
        AuditOpenings       = 1,
        [EnumMember]
        Office              = 2,
        [EnumMember]
        Privacy             = 3,        
    }
    
    [DataContract(Namespace = Globals.XmlNamespace)]
    public enum SaltoFunctionTypeNumeric
    {
        [EnumMember]
        ShortTermKeyExpirationPeriod          = 1,
        [EnumMember]
        ShortTermKeyExpirationUnitOfPeriod    = 2,
        // Values that callers use and the list above lacks.
        [EnumMember]
        Period = 3,
        [EnumMember]
        UnitOfPeriod = 4,
    }
    
    /// <summary>
    /// None is 0, the same as the Empty category's 0, so an int of 0 reads as both Empty and None.
    /// </summary>
    [DataContract(Namespace = Globals.XmlNamespace)]
    public enum SaltoFunctionTypeBase
    {
        [EnumMember]
        None       = 0x0000,
    }
    #endregion

    #region ValueTypes

    /// <summary>
    /// Standard is 0, which is also the default of an unset field of this type, and KeyEditor
    /// follows Deactivated at 2.
    /// </summary>
    [DataContract(Namespace = Globals.XmlNamespace)]
    public enum SaltoUserExpirationType
    {
        /// <summary>
        /// Standard user – Follows standard period
        /// </summary>
        [EnumMember]
        Standard					  = 0x0000,
        /// <summary>
        /// Deactivated user - no access during this period
        /// </summary>
        [EnumMember]
        Deactivated				  = 0x0001,
        // Values that callers use and the list above lacks.
        [EnumMember]
        KeyEditor = 2,
    }

    /// <summary>
    /// Disabled is 0, so an unassigned value of this type reads as Disabled.
    /// </summary>
    [DataContract(Namespace = Globals.XmlNamespace)]
    public enum SaltoEnablingType
    {
        /// <summary>
        /// None
        /// </summary>
        [EnumMember]
        Disabled					  = 0x0000,
        /// <summary>
        /// User enabled for this key for this channel
        /// </summary>
        [EnumMember]
        Enabled					  = 0x0001,
    }

    #endregion
    }
