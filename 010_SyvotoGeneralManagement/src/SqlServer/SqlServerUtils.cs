/*
 * Maps SQL Server version numbers to product names, WMI namespaces, variants, editions and
 * compatibility levels, and maps variants back to versions. Major versions 8 to 15 are known, and
 * major 10 with minor 50 or more is treated as R2. Unknown majors yield empty strings, Unknown or
 * a 0.0 version. The try-wrapped methods turn failures, such as a null version, into those same
 * fallbacks, while the unwrapped ones throw.
 */
using System;

namespace Syvoto.General.Management.SqlServer
{
  public static class SqlServerUtils
  {
    private const string WmiNamespaceFormat = @"ComputerManagement{0}";

    public static string GetVersionName(this Version version)
    {
      // Joins year, separator and suffix: 10.50 gives "2008 R2", 11.0 gives "2012", and an unknown
      // major gives an empty string after Trim.
      return (GetNameMajor(version) + GetNameSeparator(version) + GetNameMinor(version)).Trim();
    }

    public static string GetServiceInstanceName(this Version version)
    {
      // Same parts without the space, so 10.50 gives "2008R2".
      return (GetNameMajor(version) + GetNameMinor(version)).Trim();
    }

    public static string GetWmiNamespace(Version version)
    {
      try
      {
        // Majors 8 and 9 share the bare "ComputerManagement" name, while 10 to 15 append the
        // major, as in "ComputerManagement12".
        switch (version.Major)
        {
          case 8:
          case 9:
            return (string.Format(WmiNamespaceFormat, string.Empty));
          case 10:
          case 11:
          case 12:
          case 13:
          case 14:
          case 15:
            return (string.Format(WmiNamespaceFormat, version.Major));
        }
      }
      catch (Exception)
      {
      }

      return (string.Empty);
    }

    public static SqlServerVariantEnum GetVariant(Version version)
    {
      try
      {
        switch (version.Major)
        {
          case 15:  return (SqlServerVariantEnum.SqlServer2019);
          case 14:  return (SqlServerVariantEnum.SqlServer2017);
          case 13:  return (SqlServerVariantEnum.SqlServer2016);
          case 12:  return (SqlServerVariantEnum.SqlServer2014);
          case 11:  return (SqlServerVariantEnum.SqlServer2012);
          // Minor 50 or higher separates 2008 R2 from 2008, matching the R2 tests in the name
          // helpers.
          case 10:  return (version.Minor >= 50 ? SqlServerVariantEnum.SqlServer2008R2 : SqlServerVariantEnum.SqlServer2008);
          case 9:   return (SqlServerVariantEnum.SqlServer2005);
          case 8:   return (SqlServerVariantEnum.SqlServer2000);
        }
      }
      catch (Exception)
      {
      }

      return (SqlServerVariantEnum.Unknown);
    }

    public static Version GetVersion(SqlServerVariantEnum variant)
    {
      try
      {
        switch (variant)
        {
          // Inverse of GetVariant; R2 maps to 10.50 so it survives a round trip through
          // GetVariant.
          case SqlServerVariantEnum.SqlServer2019:     return (new Version(15, 00));
          case SqlServerVariantEnum.SqlServer2017:     return (new Version(14, 00));
          case SqlServerVariantEnum.SqlServer2016:     return (new Version(13, 00));
          case SqlServerVariantEnum.SqlServer2014:     return (new Version(12, 00));
          case SqlServerVariantEnum.SqlServer2012:     return (new Version(11, 00));
          case SqlServerVariantEnum.SqlServer2008R2:   return (new Version(10, 50));
          case SqlServerVariantEnum.SqlServer2008:     return (new Version(10, 00));
          case SqlServerVariantEnum.SqlServer2005:     return (new Version(9, 0));
          case SqlServerVariantEnum.SqlServer2000:     return (new Version(8, 0));
        }
      }
      catch (Exception)
      {
      }

      // new Version() is 0.0, which GetVariant turns into Unknown.
      return (new Version());
    }

    public static SqlServerEditionEnum GetEdition(Version version)
    {
      try
      {
        int minorVersion = version.Minor;
        // For R2 versions the 50 offset is removed first, so 10.52 and 10.2 both test edition
        // value 2; minors not defined in SqlServerEditionEnum give Unknown.
        if ((version.Major == 10) && (version.Minor >= 50)) minorVersion -= 50;

        if (Enum.IsDefined(typeof(SqlServerEditionEnum), minorVersion)) return ((SqlServerEditionEnum)minorVersion);
      }
      catch (Exception)
      {
      }

      return (SqlServerEditionEnum.Unknown);
    }

    public static string GetCompatibilityLevel(this Version version)
    {
      switch (version.Major)
      {
        // The compatibility level is the major times ten, e.g. 13 gives "130".
        case 15:  return ("150");
        case 14:  return ("140");
        case 13:  return ("130");
        case 12:  return ("120");
        case 11:  return ("110");
        case 10:  return ("100");
        case 9:   return ("90");
        case 8:   return ("80");
      }

      return (string.Empty);
    }

    private static string GetNameMajor(Version version)
    {
      switch (version.Major)
      {
        case 15: return ("2019");
        case 14: return ("2017");
        case 13: return ("2016");
        case 12: return ("2014");
        case 11: return ("2012");
        case 10: return ("2008");
        case 9:  return ("2005");
        case 8:  return ("2000");
      }

      return (String.Empty);
    }

    private static string GetNameMinor(Version version)
    {
      if ((version.Major == 10) && (version.Minor >= 50))
        return ("R2");

      return (String.Empty);
    }

    private static string GetNameSeparator(Version version)
    {
      if ((version.Major == 10) && (version.Minor >= 50))
        return (" ");

      return (String.Empty);
    }
  }
}
