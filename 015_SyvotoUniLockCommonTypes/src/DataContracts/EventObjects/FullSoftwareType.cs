/*
 * Holds a software identity (type code, number, major and minor version, revision) as a data
 * contract and packs it into bytes: three ASCII type characters, the number as two bytes through
 * DecToBCD, major and minor through DecToBCD, then the revision's own bytes. Equality and hashing
 * both use those same five fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Text;
using Syvoto.SharedLibrary;
using Syvoto.SharedLibrary.HashCodeCalculation;
using Syvoto.SharedLibrary.TypeExtensions;

namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects
{
    [KnownType(typeof(FullSoftwareType))]
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class FullSoftwareType : IFullSoftware
    {
        #region Constructors

        /// <summary>
        /// Revision and SoftwareType start non-null, so AsArray and CopyFrom can use them without
        /// null checks.
        /// </summary>
        public FullSoftwareType()
        {
            Revision = new SoftwareRevisionType();
            SoftwareType = string.Empty;
        }

        #endregion Constructors

        #region Properties

        [DataMember] public SoftwareRevisionType Revision { get; set; }
        [DataMember] public string SoftwareType { get; set; }
        [DataMember] public ushort SoftwareNumber { get; set; }
        [DataMember] public byte MajorVersion { get; set; }
        [DataMember] public byte MinorVersion { get; set; }

        public IEnumerable<byte> AsArray
        {
            get
            {
                List<byte> bytes = new List<byte>();

                // The type is cut or space-padded to exactly three characters; for example "AB"
                // becomes "AB " and "ABCD" becomes "ABC".
                string tempType = SoftwareType.Substring(0,Math.Min(SoftwareType.Length,3));

                while (tempType.Length < 3)
                    tempType = String.Format("{0} ", tempType);
                
                byte[] bt= Encoding.ASCII.GetBytes(tempType);
                bytes.AddRange(bt);

                // The number is split into hundreds and remainder, and each part goes through
                // DecToBCD; for example 1234 gives 12 and 34. The hundreds part fits the byte cast
                // only for numbers up to 25599.
                bytes.Add(((byte)(SoftwareNumber / 100)).DecToBCD());
                bytes.Add(((byte)(SoftwareNumber % 100)).DecToBCD());

                bytes.Add(MajorVersion.DecToBCD());
                bytes.Add(MinorVersion.DecToBCD());
                // Revision's bytes go last, so the first seven bytes keep fixed positions.
                bytes.AddRange(Revision.AsArray);

                return bytes;
            }
        }

        #endregion Properties

        #region Public Methods

        public void CopyFrom(IFullSoftware source)
        {
            // Values are copied into the existing Revision object rather than sharing the source's
            // reference; source must not be null.
            Revision.CopyFrom(source.Revision);
            SoftwareType = source.SoftwareType;
            SoftwareNumber = source.SoftwareNumber;
            MajorVersion = source.MajorVersion;
            MinorVersion = source.MinorVersion;
        }

        [SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly")]
        public static bool operator ==(FullSoftwareType software1, FullSoftwareType software2)
        {
            bool returnValue = false;
            // Comparing against object checks references without calling this operator again, and
            // returns true when both sides are null.
            if (software1 == (object)software2)
                return true;
            // The casts keep these null checks from recursing into this operator.
            if ((object)software1 == null || (object)software2 == null)
                return false;
            if (software1.SoftwareType == software2.SoftwareType &&
                software1.SoftwareNumber == software2.SoftwareNumber &&
                software1.MajorVersion == software2.MajorVersion &&
                software1.MinorVersion == software2.MinorVersion &&
                software1.Revision==software2.Revision)
                returnValue = true;
            return returnValue;
        }

        [SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly")]
        public static bool operator !=(FullSoftwareType software1, FullSoftwareType software2)
        {
            return !(software1 == software2);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            var software = obj as FullSoftwareType;

            if (software == null)
                return false;

            // Objects of other types are never equal; matching ones use the field comparison in
            // ==.
            return (this == software);
        }

        public override int GetHashCode()
        {
            // The hash uses the same fields as ==, so equal instances get equal hash codes.
            var code = new HashCode(0);
            code.Add(SoftwareNumber, SoftwareType, MajorVersion, MinorVersion, Revision);
            return code.Value;
        }

        public override string ToString()
        {
            // For example, type "ABC", number 12 and version 1.2 give "ABC12 1.2 Rev. " followed
            // by Revision's text.
            return String.Format("{0}{1} {2}.{3} Rev. {4}", SoftwareType, SoftwareNumber, MajorVersion, MinorVersion, Revision);
        }

        #endregion Public Methods
    }
}
