/*
 * Represents an Outlook room for the integration. A room is identified by a string and sorted by
 * name, and its identifier can be set directly or built from raw bytes as a hex string.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;

namespace Syvoto.UniLock.Common.Types.DataExchange.MicrosoftExchangeIntegration
{
    public class OutlookRoom : IComparable, IIntegrationRoom
    {
        #region Fields
        string m_Identifier;

        #endregion

        #region Ctor
        public OutlookRoom()
        {
            m_Identifier = string.Empty;
            Name = string.Empty;
        }

        public OutlookRoom(string identifier, string name)
            : this()
        {
            m_Identifier = identifier;
            Name = name;
        }

        /// <summary>
        /// Takes the room's name from the imported resource's Name and its identifier from the
        /// resource's ResourceId.
        /// </summary>
        public OutlookRoom(ImportMsExchangeServerResource importResource)
        {
            Name = importResource.Name;
            IdentifierString = importResource.ResourceId;
        }

        #endregion

        #region Public methods
        /// <summary>
        /// Set a room Identifier
        /// </summary>
        /// <param name="identifierBytes"></param>
        public void SetIdentifierBytes(List<Byte> identifierBytes)
        {
            // Replaces any earlier identifier with the hex form of the bytes.
            m_Identifier = BytesToString(identifierBytes);
        }

        #endregion

        #region Properties
        public string IdentifierString
        {
            get { return m_Identifier; }
            set { m_Identifier = value; }
        }

        public string Name { get; set; }

        public string MailAddress { get; set; }
        #endregion

        #region IComparable
        /// <summary>
        /// Orders rooms by ordinal comparison of their names, so case matters and "B" sorts before
        /// "a". Any object that is not an IIntegrationRoom, null included, compares as equal.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is IIntegrationRoom)
            {
                var varName = obj as IIntegrationRoom;
                return String.Compare(Name, varName.Name, StringComparison.Ordinal);
            }

            return 0;
        }

        #endregion

        #region IToString

        public override string ToString()
        {
            return string.Format(" '{0}'  Mail adresse: '{1}'", Name, this.MailAddress);
        }

        #endregion

        #region Private methods
        /// <summary>
        /// Writes each byte as two uppercase hex digits in order, so bytes 0x0A and 0xFF give
        /// "0AFF"; an empty list gives an empty string.
        /// </summary>
        private String BytesToString(List<Byte> bytes)
        {
            var sb = new StringBuilder();
            foreach (byte b in bytes)
                sb.AppendFormat("{0:X2}", b);
            return sb.ToString();
        }

        #endregion

    }
}
