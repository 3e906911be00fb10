using System;
using System.Collections.Generic;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.MicrosoftExchangeIntegration
{
   /// <summary>
   /// Interface is for a IntegrationRoom, this is to be able to compare different implementations for a IntegrationRoom
   /// </summary>
   public interface IIntegrationRoom : IComparable
   {
      /// <summary>
      /// Get/Set IdentifierString
      /// </summary>
      string IdentifierString { get; set; }

      /// <summary>
      /// Get/Set Name
      /// </summary>
      string Name { get; set; }

      /// <summary>
      /// Get/Set MailAddress
      /// </summary>
      string MailAddress { get; set; }

      /// <summary>
      /// Sets the IdentifierBytes to the IdentifierString
      /// </summary>
      /// <param name="identifierBytes">The new IdentifierBytes</param>
      void SetIdentifierBytes( List<byte> identifierBytes );
   }
}
