using System;

using Xceed.Utils.Licensing;

namespace Xceed.Validation
{
  public static class Licenser
  {

    //******************************************************** PUBLIC PROPERTIES

    public static string LicenseKey
    {
      get
      {
        return _licenseKey;
      }
      set
      {
        // Only null is rejected here; an empty string is passed on to CreateLicense like any other
        // key.
        if( value == null )
        {
          throw new ArgumentNullException( "LicenseKey" );
        }

        // Once the current license has come from the registry, the key can no longer be replaced,
        // so it has to be set before InitializeComponent runs.
        if( ( _license != null ) && ( _license.IsFromRegistry ) )
        {
          Xceed.Utils.Exceptions.ThrowException.ThrowLicenseException(
            null as XceedLicense,
            null as string,
            typeof( Licenser ).FullName + ".LicenseKey must be set to a valid license key before InitializeComponent " +
            "is called.  Please refer to the Licensing topic in the documentation for specific instructions on how to " +
            "avoid this exception." );
        }

        // The license is created before the key is stored, so if creation throws, LicenseKey keeps
        // its previous value.
        _license = ValidationLicense.CreateLicense( value, typeof( Licenser ) );
        _licenseKey = value;
      }
    }

    //******************************************************** PUBLIC METHODS

    [System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never ) ]
    [System.ComponentModel.Browsable( false )]
    [System.Security.Permissions.StrongNameIdentityPermissionAttribute( System.Security.Permissions.SecurityAction.LinkDemand, PublicKey = "002400000480000094000000060200000024000052534131000400000100010071E9D3E8FB4B521B04EA8F76D94C5FE657793FF51E88DD9DD1AD6D056525454770A74B63478A1B63ED2AD979E65BEE25DE44BA686242CE430F0C7DF1475C18BEB5467555F740961A969E5E411CA4567C73B471F32815041356C9A106309D46EF9F232CB4BB0B0746475B5DB8CE1D4FCF17D99A80A0F7205DFD03D43B109583C2" )]
    [System.Security.Permissions.StrongNameIdentityPermissionAttribute( System.Security.Permissions.SecurityAction.InheritanceDemand, PublicKey = "002400000480000094000000060200000024000052534131000400000100010071E9D3E8FB4B521B04EA8F76D94C5FE657793FF51E88DD9DD1AD6D056525454770A74B63478A1B63ED2AD979E65BEE25DE44BA686242CE430F0C7DF1475C18BEB5467555F740961A969E5E411CA4567C73B471F32815041356C9A106309D46EF9F232CB4BB0B0746475B5DB8CE1D4FCF17D99A80A0F7205DFD03D43B109583C2" )]
    public static void Unlock()
    {
      // After this call every VerifyLicense overload returns at once. Only callers carrying the
      // strong name listed in the demands above can link to this method or override it.
      m_fullyUnlock = true;
    }

    internal static void VerifyLicense()
    {
      if( m_fullyUnlock )
        return;

      if( Licenser._license == null )
      {
        // Without a key, a license is built from an empty string. Once _license is non-null, later
        // calls skip creation entirely.
        Licenser._license = ValidationLicense.CreateLicense( string.Empty, typeof( Licenser ) );
      }
    }

    /// <summary>
    /// featureId does not change the outcome; this behaves exactly like the parameterless overload.
    /// </summary>
    internal static void VerifyLicense( FeatureID featureId )
    {
      if( m_fullyUnlock )
        return;

      VerifyLicense();
    }

    internal static void VerifyLicenseDesignMode()
    {
      // Nothing is attempted once a license exists. Any exception thrown during creation leaves
      // _license null, so the attempt is repeated on the next call.
      if( Licenser._license == null )
      {
        //During design-time(InitializeComponent in particular), the user will likely not be able to see the exception.
        //So instead of crashing the IDE, we silentily catch the exception there and let the user know about the lack of license
        //(validation etc.) during the normal runtime execution.
        try
        {
          VerifyLicense();
        }
        catch
        { }
      }
    }

    //this verify license should be used when Design Mode is true
    internal static void VerifyLicenseDesignMode( FeatureID featureID )
    {
      //During design-time(InitializeComponent in particular), the user will likely not be able to see the exception.
      //So instead of crashing the IDE, we silentily catch the exception there and let the user know about the lack of license
      //(validation etc.) during the normal runtime execution.
      try
      {
        // Unlike the parameterless design-mode overload, this one runs the check even when a
        // license already exists.
        VerifyLicense( featureID );
      }
      catch
      { }
    }

    //******************************************************** INTERNAL PROPERTIES

    internal static XceedLicense License
    {
      get
      {
        return _license;
      }
    }

    //******************************************************** PRIVATE 

    private static XceedLicense _license = null;
    private static bool m_fullyUnlock = false;
    /// <summary>
    /// The key starts empty rather than null, matching the empty string used when no key was set.
    /// </summary>
    private static string _licenseKey = string.Empty;
  }
}
