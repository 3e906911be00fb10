/*
 * Wraps a protocol V2 command number in a class with value equality, a conversion to ushort and to
 * the enum, and a string form taken from the enum name. Each static property builds a new instance
 * on every access. Comparisons must therefore use == or Equals, which compare Command, never
 * references. None and Unknown carry the same value and compare equal.
 */
using System;
using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    public class ProtocolV2Command : IEquatable<ProtocolV2Command> // class because null is used
    {
        protected int Command { get; set; }


        /// <summary>
        /// Each access allocates a new instance, so two reads of Ack are equal by value but are
        /// different objects.
        /// </summary>
        public static ProtocolV2Command Unknown { get { return new ProtocolV2Command( ProtocolV2CommandEnum.Unknown ); } }
        public static ProtocolV2Command Ack { get { return new ProtocolV2Command( ProtocolV2CommandEnum.Ack ); } }
        public static ProtocolV2Command RestartUnit { get { return new ProtocolV2Command( ProtocolV2CommandEnum.RestartUnit ); } }
        public static ProtocolV2Command SetDateTime { get { return new ProtocolV2Command( ProtocolV2CommandEnum.SetDateTime ); } }
        public static ProtocolV2Command StatusResponse { get { return new ProtocolV2Command( ProtocolV2CommandEnum.StatusResponse ); } }
    
        public static ProtocolV2Command Nack { get { return new ProtocolV2Command( ProtocolV2CommandEnum.Nack ); } }
        public static ProtocolV2Command SoftwareInstall { get { return new ProtocolV2Command( ProtocolV2CommandEnum.SoftwareInstall ); } }
        public static ProtocolV2Command EchoRequest { get { return new ProtocolV2Command( ProtocolV2CommandEnum.EchoRequest ); } }
        /// <summary>
        /// Carries the Unknown value, so None == Unknown is true.
        /// </summary>
        public static ProtocolV2Command None { get { return new ProtocolV2Command( ProtocolV2CommandEnum.Unknown ); } }
        public static ProtocolV2Command StatusRequest { get { return new ProtocolV2Command( ProtocolV2CommandEnum.StatusRequest ); } }
        public static ProtocolV2Command SecurityInfoRequest { get { return new ProtocolV2Command( ProtocolV2CommandEnum.SecurityInfoRequest ); } }
        public static ProtocolV2Command SoftwareUpdate { get { return new ProtocolV2Command( ProtocolV2CommandEnum.SoftwareUpdate ); } }
        public static ProtocolV2Command SetEncryptionString { get { return new ProtocolV2Command( ProtocolV2CommandEnum.SetEncryptionString ); } }
        public static ProtocolV2Command SetAccessKey { get { return new ProtocolV2Command( ProtocolV2CommandEnum.SetAccessKey ); } }
        public static ProtocolV2Command EchoResponse { get { return new ProtocolV2Command( ProtocolV2CommandEnum.EchoResponse ); } }
        public static ProtocolV2Command Securityinfo { get { return new ProtocolV2Command( ProtocolV2CommandEnum.Securityinfo ); } }
        public static ProtocolV2Command ChangeSetup { get { return new ProtocolV2Command( ProtocolV2CommandEnum.ChangeSetup ); } }
        public static ProtocolV2Command DateTimeRequestUnicast { get { return new ProtocolV2Command( ProtocolV2CommandEnum.DateTimeRequestUnicast ); } }

        /// <summary>
        /// Leaves Command at 0 for derived classes that set it later.
        /// </summary>
        protected ProtocolV2Command()
        {
            Command = 0;
        }

        public ProtocolV2Command( ProtocolV2CommandEnum command )
        {
            Command = (int)command;
        }

        /// <summary>
        /// Narrows Command to ushort for direct assignment. A null value throws, because Command is
        /// read from it.
        /// </summary>
        public static implicit operator ushort( ProtocolV2Command value ) // this enables to assign to short
        {
            return (ushort)value.Command;
        }

        public static explicit operator ProtocolV2CommandEnum( ProtocolV2Command value ) // this is an explicit operator for explicit cast
        {
            return (ProtocolV2CommandEnum)value.Command; 
        }

        public static bool operator ==( ProtocolV2Command a, ProtocolV2Command b )
        {
            // The cast makes this a reference comparison: the same instance, or both null, counts
            // as equal without calling Equals.
            if (a == (object)b)
            {
                return true;
            }

            // Casting to object avoids recursing into this operator; exactly one null side means
            // not equal.
            if ((object)a == null || (object)b == null)
            {
                return false;
            }

            return a.Equals( b );
        }

        public static bool operator !=( ProtocolV2Command a, ProtocolV2Command b )
        {
            return !( a == b );
        }

        public bool Equals( ProtocolV2Command other ) // IEqutable
        {
            // Compares only the command number. other must not be null; the == operator filters
            // nulls before calling this.
            return Command == other.Command;
        }

        /// <summary>
        /// Hashes the same field that Equals compares, so equal commands hash alike in dictionaries
        /// and sets.
        /// </summary>
        public override int GetHashCode()
        {
            return Command.GetHashCode();
        }

        public override bool Equals( object obj ) // Object
        {
            var result = false;
            // Null and objects of other types give false.
            if (obj is ProtocolV2Command)
            {
                result = Equals( (ProtocolV2Command)obj );
            }

            return result;
        }

        public override string ToString()
        {
            // An int with no matching enum member prints as the number itself.
            return ((ProtocolV2CommandEnum)Command).ToString();
        }
    }
}
