#region Using statements

using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
#endregion

namespace Syvoto.UniLock.Common.Types
{
    /// <summary>
    /// System code. Communication codes 128-255.
    /// </summary>
    public class ULServerCommandCode
    {
        /// <summary>
        /// Valid server command codes lie in the range 128 to 255 inclusive.
        /// </summary>
        public const int MIN_SERVERCODE = 128;
        public const int MAX_SERVERCODE = 255;

        /// <summary>
        /// The code is treated as a set of flags, so one instance may hold several codes combined.
        /// </summary>
        public ULServerCommandCode(ULServerCode code)
        {
            CodeName = code;
        }

        /// <summary>
        /// Gets or sets the code name.
        /// </summary>
        /// <value>The code name.</value>
        [DataMember]
        public ULServerCode CodeName { get; private set; }

        /// <summary>
        /// Check if a certain Code is present
        /// </summary>
        public bool ContainsCode(ULServerCode Code)
        {
            // True only when every bit of Code is set; passing 0 always returns true.
            return ((this.CodeName & Code) == Code);
        }

        /// <summary>
        /// Return an array of codes from CodeName
        /// </summary>
        public ULServerCode[] GetCodes()
        {
            List<ULServerCode> codes = new List<ULServerCode>();
            // Walks every defined enum value and keeps those fully contained in CodeName.
            foreach (int code in Enum.GetValues(typeof(ULServerCode)))
            {
                // Zero is skipped, since ContainsCode would report it as present in every mask.
                if (code == 0) continue;
                if (ContainsCode((ULServerCode)code))
                {
                    ULServerCode newcode = (ULServerCode)code;
                    codes.Add(newcode);
                }
            }
            return codes.ToArray();
        }

        /// <summary>
        /// Lets the command code be used directly as an int, for example when it is written to a
        /// wire message.
        /// </summary>
        public static implicit operator int(ULServerCommandCode Code)
        {
            return (int)Code.CodeName;
        }

        /// <summary>
        /// Any int converts without a range check against MIN_SERVERCODE and MAX_SERVERCODE.
        /// </summary>
        public static implicit operator ULServerCommandCode(int Code)
        {
            return new ULServerCommandCode((ULServerCode)Code);
        }
    } // class
} // namespace
