/*
 * Carries the address, port, credentials and authentication type for reaching a video server, and
 * decides equality by comparing hash codes of these five fields.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.HashCodeCalculation;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.VideoSurveillance;

namespace Syvoto.UniLock.DalvaZo
{
    [DataContract(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    public abstract class VideoServerLoginBase : IVideoServerLogin, IEquatable<IVideoServerLogin>
    {

        [DataMember()]
        public string Username { get; set; }

        [DataMember()]
        public string Password { get; set; }

        [DataMember()]
        public string ServerAddress { get; set; }

        /// <summary>
        /// Held as a string, not a number, so it takes part in hashing and equality as text.
        /// </summary>
        [DataMember()]
        public string ServerPort { get; set; }

        [DataMember()]
        public WindowsAuthenticate AuthenticateType { get; set; }

        public bool Equals(IVideoServerLogin other)
        {
            if (other == null)
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            // Distinct logins count as equal when their hash codes match.
            return GetHashCode() == other.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as IVideoServerLogin);
        }

        public override int GetHashCode()
        {
            // The password is part of the hash, so two logins to the same address and user differ
            // once their passwords differ.
            var hc = new HashCode(new object[] { ServerAddress, ServerPort, Password, Username, AuthenticateType });
            return hc.Value;
        }
    }
}
