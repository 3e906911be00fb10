/*
 * Describes one validity period read by an import, built only through the Unlimited and Limited
 * factories. Unlimited periods span the database minimum to maximum date and have no
 * identification. Identification and Name are cut to 50 characters, and empty strings become null.
 */
using System;
using Syvoto.SharedLibrary.TypeExtensions;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import
{
    public class ImportEditPeriod
    {
        private const Int32 MAX_LENGTH = 50;

        public static ImportEditPeriod Unlimited()
        {
            return new ImportEditPeriod(null, DatetimeExtensions.MinValueDB, DatetimeExtensions.MaxValueDB, string.Empty);
        }

        public static ImportEditPeriod Unlimited(string name)
        {
            return new ImportEditPeriod(null, DatetimeExtensions.MinValueDB, DatetimeExtensions.MaxValueDB, name);
        }


        public static ImportEditPeriod Limited(String identification, DateTime begin, DateTime end)
        {
            return new ImportEditPeriod(identification, begin, end, string.Empty);
        }

        public static ImportEditPeriod Limited(String identification, DateTime begin, DateTime end, string name)
        {
            return new ImportEditPeriod(identification, begin, end, name);
        }

        protected ImportEditPeriod(String identification, DateTime begin, DateTime end, string name)
        {
            // Example: a 60-character identification keeps its first 50 characters; null or empty
            // stays null.
            Identification = string.IsNullOrEmpty(identification) ? null : identification.Substring(0, Math.Min(identification.Length, MAX_LENGTH));
            Begin = begin;
            End = end;
            Name = string.IsNullOrEmpty(name) ? null : name.Substring(0, Math.Min(name.Length, MAX_LENGTH));
        }

        public String Identification { get; private set; }
        public DateTime Begin { get; private set; }
        public DateTime End { get; private set; }
        public string Name { get; private set; }

        /// <summary>
        /// True only when Begin is at or before MinValueDB and End at or after MaxValueDB, so a
        /// Limited period given those same bounds also counts as unlimited.
        /// </summary>
        public bool IsUnlimited()
        {
            if (Begin > DatetimeExtensions.MinValueDB)
            {
                return false;
            }
            if (End < DatetimeExtensions.MaxValueDB)
            {
                return false;
            }
            return true;
        }
    }
}
