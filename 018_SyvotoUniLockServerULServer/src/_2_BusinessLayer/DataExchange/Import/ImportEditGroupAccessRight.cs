/*
 * Holds an imported group OID with an optional period OID and a list of periods that starts empty.
 */
using System.Collections.Generic;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import
{
    public class ImportEditGroupAccessRight
    {
        public ImportEditGroupAccessRight(long groupOid)
        {
            GroupOid = groupOid;
            Periods = new List<ImportEditPeriod>();
        }
        public long GroupOid { get; private set; }
        public long? PeriodOid { get; set; }
        public List<ImportEditPeriod> Periods { get; private set; }
    }
}
