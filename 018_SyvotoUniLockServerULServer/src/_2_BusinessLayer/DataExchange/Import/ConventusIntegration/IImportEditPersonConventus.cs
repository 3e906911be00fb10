/*
 * Adds person loading from webhook events to the shared edit contract, filling the caller's
 * string-keyed editPersons dictionary passed by ref.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataExchange.Import.ConventusIntegration.Webhook;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.Common;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.ConventusIntegration
{
    public interface IImportEditPersonConventus : IImportEditPersonBase
    {
        void LoadCreate(ConventusJsonEventBase jsonEvent, ref Dictionary<string, ImportEditPerson> editPersons);

        /// <summary>
        /// phoneNumber defaults to false.
        /// </summary>
        string CreateMemberPersonId(ConventusJsonEventBase jsonEvent, bool phoneNumber = false);
        /// <summary>
        /// Derives the operator creator from the service's computer record.
        /// </summary>
        long GetOperatorCreator(ConventusJsonComputer jsonComputer);
    }
}
