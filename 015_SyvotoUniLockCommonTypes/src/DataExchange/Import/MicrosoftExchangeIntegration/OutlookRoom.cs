/*
 * Represents one meeting room with an identifier, name and mail address, built empty, from values,
 * or from an imported Exchange resource. The identifier can also be set from raw bytes rendered as
 * hex text, and rooms sort by name.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.MicrosoftExchangeIntegration
{
    public class OutlookRoom : IIntegrationRoom, IComparable
    {
        private string m_Identifier;

        public OutlookRoom()
        {
            m_Identifier = string.Empty;
            Name = string.Empty;
        }

        public OutlookRoom(string identifier, string name) : this()
        {
            m_Identifier = identifier;
            Name = name;
        }

        /// <summary>
        /// This constructor does not chain to this(), so the name and identifier come only from the
        /// resource. MailAddress stays null in every constructor.
        /// </summary>
        public OutlookRoom(ImportMsExchangeServerResource importResource)
        {
            Name = importResource.Name;
            IdentifierString = importResource.ResourceId;
        }

        public string IdentifierString
        {
            get { return m_Identifier; }
            set { m_Identifier = value; }
        }

        public string Name { get; set; }

        public string MailAddress { get; set; }

        /// <summary>
        /// Each byte becomes two uppercase hex digits, so bytes 0x0A and 0xFF give "0AFF". An empty
        /// list gives an empty string, and a null list throws in the foreach.
        /// </summary>
        public void SetIdentifierBytes(List<byte> identifierBytes)
        {
            m_Identifier = BytesToString(identifierBytes);
        }

        /// <summary>
        /// Compares names ordinally, so "B" (66) sorts before "a" (97). Any object that is not an
        /// IIntegrationRoom, null included, compares as equal and returns 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            var room = obj as IIntegrationRoom;
            if (room != null)
            {
                IIntegrationRoom other = room;
                return string.Compare(Name, other.Name, StringComparison.Ordinal);
            }
            return 0;
        }

        public override string ToString()
        {
            // A null Name or MailAddress is concatenated as empty text.
            return " '" + Name + "'  Mail adresse: '" + MailAddress + "'";
        }

        private string BytesToString(List<byte> bytes)
        {
            var builder = new StringBuilder();
            foreach (byte num in bytes)
                builder.AppendFormat("{0:X2}", num);
            return builder.ToString();
        }
    }
}
