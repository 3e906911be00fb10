/*
 * Gathers fixed limits for name length, control point PIN codes, person validity periods and
 * timetable and security timetable exceptions. The limits are nested by area, so callers write
 * paths such as GlobalDefinitions.Timetables.Periods.MaxNumber.
 */
namespace Syvoto.UniLock.Common.Types
{
  public static class GlobalDefinitions
  {
    public const int MaxNameLength = 50;

    public static class ControlPoints
    {
      public static class PinCodes
      {
        public const int Lowest = 0;
        /// <summary>
        /// 65535 is the largest ushort, so every PIN from 0 to 65535 fits in 16 bits.
        /// </summary>
        public const int Highest = 65535;
      }
    }

    public static class Persons
    {
      public static class GroupAccessRights
      {
        public static class ValidityPeriods
        {
          /// <summary>
          /// Group access rights allow 50 validity periods, while a person's own periods below
          /// allow only 8.
          /// </summary>
          public const int MaxNumber = 50;
        }
      }

      public static class ValidityPeriods
      {
        public const int MaxNumber = 8;
      }
    }

    public static class SecurityTimetables
    {
      public static class Exceptions
      {
        /// <summary>
        /// Exception priorities range from 1 to 8, with 1 to 4 periods each. Plain timetables
        /// repeat the same bounds.
        /// </summary>
        public const int MinPriority = 1;
        public const int MaxPriority = 8;

        public static class Periods
        {
          public const int MinNumber = 1;
          public const int MaxNumber = 4;
        }
      }

      public static class Levels
      {
        public const int MaxNumber = 32;
      }


    }

    public static class Timetables
    {
      public static class Exceptions
      {
        public const int MinPriority = 1;
        public const int MaxPriority = 8;

        public static class Periods
        {
          public const int MinNumber = 1;
          public const int MaxNumber = 4;
        }
      }

      public static class Periods
      {
        public const int MaxNumber = 16;
      }
    }
  }
}
