/*
 * Turns Exchange appointments, grouped by integration room, into exception-period entries keyed by
 * long. For each room it finds the booking resources whose ResourceId equals the room's
 * IdentifierString and gathers the OIDs of their shared exception periods. It then passes each
 * appointment's cancelled flag, start, end and subject, together with those OIDs, to the base
 * class's AddPeriod. The dictionary being built is shared by every AddPeriod call in one
 * GetValidPeriods run.
 */
using System.Collections.Generic;
using System.Linq;
using CommonTypes=Syvoto.UniLock.Common.Types;
using DataExchangeTypes=Syvoto.UniLock.Common.Types.DataExchange;
using CommonImport=Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import;
using Microsoft.Exchange.WebServices.Data;
using Common = Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Common;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.CalendarIntegration
{
   public class ImportEditSharedExceptionPeriodtMsExchange : Common.ImportEditSharedExceptionPeriodSpecial<DataExchangeTypes.Import.DriverSetup.ImportDriverSetupMsExchangeServer,
      Dictionary<DataExchangeTypes.MicrosoftExchangeIntegration.IIntegrationRoom, List<Appointment>>>
   {
      public ImportEditSharedExceptionPeriodtMsExchange(
         DataExchangeTypes.Import.DriverSetup.ImportDriverSetupMsExchangeServer importDriverSetup,
         int maxNumberOfPeriods,
         bool onlyValidPeriods,
         bool preserveExistingPeriods)
         : base(importDriverSetup, maxNumberOfPeriods, onlyValidPeriods, preserveExistingPeriods) {}

      public override Dictionary<long, List<CommonImport.ImportEditException>> GetValidPeriods(
         Dictionary<DataExchangeTypes.MicrosoftExchangeIntegration.IIntegrationRoom, List<Appointment>> appointments)
      {
         var exceptionsInfo = new Dictionary<long, List<CommonImport.ImportEditException>>();

         foreach(var roomAppointments in appointments)
         {
            // A room with no matching resource gets an empty OID list, but its appointments are
            // still passed to AddPeriod.
            var sharedExceptionOids = GetSharedExceptionOids(roomAppointments.Key);

            foreach(var appointment in roomAppointments.Value)
               AddPeriod(
                  exceptionsInfo,
                  sharedExceptionOids,
                  appointment.IsCancelled,
                  appointment.Start,
                  appointment.End,
                  appointment.Subject,
                  null);
         }

         return exceptionsInfo;
      }

      private List<long> GetSharedExceptionOids(DataExchangeTypes.MicrosoftExchangeIntegration.IIntegrationRoom room)
      {
         var sharedExceptionOids = new List<long>();

         var roomOid = GetRoomOidFromName(room);

         // Zero is what GetRoomOidFromName returns when no resource matches, so no resource is
         // scanned in that case.
         if(roomOid != 0L)
         {
            foreach(var importResource in m_ImportDriverSetup.BookingResources)
            {
               // The loop does not stop at the first match: if several resources share the Oid,
               // the shared period OIDs of all of them are added, in resource order.
               if(importResource.Oid == roomOid)
               {
                  foreach(var importSharedException in importResource.SharedExceptionPeriods)
                     sharedExceptionOids.Add(importSharedException.OID);
               }
            }
         }

         return sharedExceptionOids;
      }

      private long GetRoomOidFromName(DataExchangeTypes.MicrosoftExchangeIntegration.IIntegrationRoom room)
      {
         var guid = room.IdentifierString;

         // Returns the Oid of the first resource whose ResourceId equals the room identifier,
         // using case-sensitive ordinal string equality.
         foreach(var importResource in m_ImportDriverSetup.BookingResources.Where(exchangeResource =>
            exchangeResource.ResourceId == guid))
         {
            return importResource.Oid;
         }

         return 0;
      }
   }
}
