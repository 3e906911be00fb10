using System.Collections.Generic;

namespace Syvoto.UniLock.Common.Types.DataExchange.MicrosoftExchangeIntegration
{
    /// <summary>
    /// Rooms must be comparable so lists of them can be sorted; the identifier may arrive as hex or
    /// decimal text, so compare normalized values.
    /// </summary>
    public interface IIntegrationRoom : System.IComparable
    {
        /// <summary>
        /// gets or sets the unique identifier string
        /// maybe hex or decimal encoded
        /// </summary>
        string IdentifierString { get; set; }

        /// <summary>
        /// gets or sets the location name
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// gets or sets the mail address name
        /// </summary>
        string MailAddress { get; set; }

        /// <summary>
        /// sets the identifier bytes using this object
        /// </summary>
        /// <param name="identifierBytes"></param>
        void SetIdentifierBytes(List<byte> identifierBytes);
    }
}
