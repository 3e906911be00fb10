using System;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.Security.Cryptography;

namespace Syvoto.SharedLibrary.IO
{
    /// <summary>
    /// Class: UFileVersionInfo
    /// </summary>
    public class UFileVersionInfo : IEquatable<UFileVersionInfo>
    {
        /// <summary>
        /// Default Contructor
        /// </summary>
        /// <param name="Name">File Name</param>
        /// <param name="ProductMajorPart">Major Part of Version</param>
        /// <param name="ProductMinorPart">Minor Part of Version</param>
        /// <param name="ProductBuildPart">Build Part of Version</param>
        /// <param name="ProductPrivatePart">Private Part of Version</param>
        /// <param name="MD5Hash">MD5Hash of file</param>
        /// <param name="FileSize">File Size</param>
        public UFileVersionInfo(string Name, int ProductMajorPart, int ProductMinorPart, int ProductBuildPart, int ProductPrivatePart, string MD5Hash, long FileSize)
        {
            this.Name = Name;
            this.ProductMajorPart = ProductMajorPart;
            this.ProductMinorPart = ProductMinorPart;
            this.ProductBuildPart = ProductBuildPart;
            this.ProductPrivatePart = ProductPrivatePart;
            this.MD5Hash = MD5Hash;
            this.FileSize = FileSize;
        } // UFileVersionInfo()

        /// <summary>
        /// Constructor taking a FileInfo and a FileVersionInfo Objects
        /// </summary>
        /// <param name="FileInfo">FileInfo Object</param>
        /// <param name="VersionInfo">FileVersionInfo Object</param>
        public UFileVersionInfo(FileInfo FileInfo, FileVersionInfo VersionInfo)
            : this(FileInfo.Name, VersionInfo.ProductMajorPart, VersionInfo.ProductMinorPart, VersionInfo.ProductBuildPart,VersionInfo.ProductPrivatePart,
              GetMD5HashFromFile(FileInfo.FullName), FileInfo.Length)
        {
        }// UFileVersionInfo()

        /// <summary>
        /// Constructor taking a filename
        /// </summary>
        /// <param name="FileName">File Name</param>
        public UFileVersionInfo(string FileName)
            : this(new FileInfo(FileName), FileVersionInfo.GetVersionInfo(FileName))
        {
        } // UFileVersionInfo()

        /// <summary>
        /// Get the File Name : does not include the file path
        /// </summary>
        public string Name
        {
            get;
            private set;
        } // Name

        /// <summary>
        /// Get the Product Major Version Part
        /// </summary>
        public int ProductMajorPart
        {
            get;
            private set;
        } // ProductMajorPart

        /// <summary>
        /// Get the Product Minor Version Part
        /// </summary>
        public int ProductMinorPart
        {
            get;
            private set;
        } // ProductMinorPart

        /// <summary>
        /// Get the Product Build Version Part
        /// </summary>
        public int ProductBuildPart
        {
            get;
            private set;
        } //ProductBuildPart

        /// <summary>
        /// Get the Product Private Version Part
        /// </summary>
        public int ProductPrivatePart
        {
            get;
            private set;
        } //ProductPrivatePart

        /// <summary>
        /// MD5 hash identified of the
        /// file 
        /// </summary>
        public string MD5Hash
        {
            get;
            private set;
        } // MD5Hash

        /// <summary>
        /// File Size in Bytes
        /// </summary>
        public long FileSize
        {
            get;
            private set;
        } // FileSize

        /// <summary>
        /// Product Version as a string
        /// </summary>
        public string ProductVersion 
        {
            get
            {
                return String.Format("{0}.{1}.{2}.{3}", ProductMajorPart, ProductMinorPart,
                    ProductBuildPart, ProductPrivatePart);
            }
        } // ProductVersion

        /// <summary>
        /// Implements Equals
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Equals(UFileVersionInfo other)
        {
            if (other == null)
                return false;

            if (Object.ReferenceEquals(this, other))
                return true;

            // Two instances are equal when the name and content hash match. Version numbers and
            // size are ignored, and the file path was never stored.
            return Object.Equals(Name, other.Name)
                && Object.Equals(MD5Hash, other.MD5Hash);
        }

        /// <summary>
        /// Overrides the default Equals implementation
        /// </summary>
        /// <param name="obj">Object to Compare</param>
        /// <returns>bool - true of matches</returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as UFileVersionInfo);
        } // Equals()

        /// <summary>
        /// Overrides the default hash code
        /// </summary>
        /// <returns>returns a hash code built from the Name and MD5Hash</returns>
        public override int GetHashCode()
        {
            // This combines the same fields that Equals compares, so equal instances hash alike.
            return unchecked(((Name == null ? 0 : Name.GetHashCode()) * 397) ^ (MD5Hash == null ? 0 : MD5Hash.GetHashCode()));
        } //GetHashCode()

        /// <summary>
        /// Uses MD5 algorithm to hash the file
        /// </summary>
        /// <param name="FullName">Full File Name including path</param>
        /// <returns>StringBuilder returned as a string</returns>
        private static string GetMD5HashFromFile(string FullName)
        {
            // Open the stream
            FileStream file = new FileStream(FullName, FileMode.Open, FileAccess.Read);

            // Hash it
            MD5CryptoServiceProvider hasher = new MD5CryptoServiceProvider();
            // The whole file is read to compute the hash. The stream is closed only on the path
            // with no error, so an exception here leaves it open.
            byte[] hash = hasher.ComputeHash(file);

            // Close the file
            file.Close();

            // Get the results
            StringBuilder bytesInput = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                // Each byte becomes two lowercase hex digits, so the 16-byte MD5 result gives a
                // 32-character string.
                bytesInput.Append(hash[i].ToString("x2"));
            }
            return bytesInput.ToString();
        } // GetMD5HashFromFile(string FullName)
    } // UFileVersionInfo
} // Syvoto.SharedLibrary.IO
