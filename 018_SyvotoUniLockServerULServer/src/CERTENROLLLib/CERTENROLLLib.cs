namespace CERTENROLLLib
{
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// The TypeIdentifier scope and name let the runtime treat this enum as the same type as the
    /// one in the COM library, so member names and values must stay identical to it.
    /// </summary>
    [TypeIdentifierAttribute("728ab348-217d-11da-b2a4-000e7bbb2b09", "CERTENROLLLib.X509CertificateEnrollmentContext")]
    public enum X509CertificateEnrollmentContext
    {
        
        // Generated from constant: ContextUser
        ContextUser = 1,
        
        // Generated from constant: ContextMachine
        ContextMachine = 2,
        
        // Generated from constant: ContextAdministratorForceMachine
        ContextAdministratorForceMachine = 3,
    }
    
    [TypeIdentifierAttribute("728ab348-217d-11da-b2a4-000e7bbb2b09", "CERTENROLLLib.X509KeySpec")]
    public enum X509KeySpec
    {
        
        // Generated from constant: XCN_AT_NONE
        XCN_AT_NONE = 0,
        
        // Generated from constant: XCN_AT_KEYEXCHANGE
        XCN_AT_KEYEXCHANGE = 1,
        
        // Generated from constant: XCN_AT_SIGNATURE
        XCN_AT_SIGNATURE = 2,
    }
    
    /// <summary>
    /// These values go to the enrollment library unchanged, so renumbering them changes their
    /// meaning there.
    /// </summary>
    [TypeIdentifierAttribute("728ab348-217d-11da-b2a4-000e7bbb2b09", "CERTENROLLLib.X509PrivateKeyVerify")]
    public enum X509PrivateKeyVerify
    {
        
        // Generated from constant: VerifyNone
        VerifyNone = 0,
        
        // Generated from constant: VerifySilent
        VerifySilent = 1,
        
        // Generated from constant: VerifySmartCardNone
        VerifySmartCardNone = 2,
        
        // Generated from constant: VerifySmartCardSilent
        VerifySmartCardSilent = 3,
        
        // Generated from constant: VerifyAllowUI
        VerifyAllowUI = 4,
    }
}
