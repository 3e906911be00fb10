/*
 * Adds a web service type and user credentials to the receiver base, passing the destination on
 * after RemoveUriEnding. The SOAP receiver base derives from it.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.Types.DataExchange.Export.Receivers;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Receiver.WebService
{
    [DataContract(Namespace = @"http://contracts.example/datacontracts/2010/02/03")]
    public abstract class ReceiverWebservice : Receiver, IReceiverWebService
    {
        [DataMember]
        public ExportChannelType WebServiceType { get; private set; }

        [DataMember]
        public string Username { get; protected set; }

        /// <summary>
        /// Username and Password are data members, so they are written out with the rest of the
        /// contract whenever the receiver is serialized.
        /// </summary>
        [DataMember]
        public string Password { get; protected set; }

        protected ReceiverWebservice(string destination, string username, string password) :
            base(destination.RemoveUriEnding())
        {
            if (destination == null)
            {
                throw new ArgumentNullException("Destination is null");
            }

            WebServiceType = WebServiceType;
            Username = username;
            Password = password;
        }

        /// <summary>
        /// The result is the channel type, a colon and a space, then the destination followed by a
        /// trailing space.
        /// </summary>
        public override string ToString()
        {
            return $"{WebServiceType}: {Destination} ";
        }
    }
}
