/*
 * Converts effective access right records between the entity form and the domain form by copying
 * the control point, person and time table identifiers in each direction.
 */
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters
{
    public class EffectiveAccessRightsMapper : IEfMapper<dbEffektivAdgangsRettighed, efEffektiveAdgangsRettigheder>
    {
        #region IEfMapper<dbEffektivAdgangsRettighed, efEffektiveAdgangsRettigheder>

        public dbEffektivAdgangsRettighed MapToDomainModel(efEffektiveAdgangsRettigheder efObject)
        {
            // TidstabelOid starts at 1 and is replaced only when the entity has a time table. For
            // example, a null Tidstabel_OID maps to 1, and a value of 7 maps to 7.
            var dbAdgangsRettighed = new dbEffektivAdgangsRettighed()
            {
                ControlPointOid = efObject.KPunkt_OID,
                PersonOid = efObject.Person_OID,
                TidstabelOid = 1,
            };
            if (efObject.Tidstabel_OID.HasValue)
                dbAdgangsRettighed.TidstabelOid = efObject.Tidstabel_OID.Value;
            return dbAdgangsRettighed;
        }

        public efEffektiveAdgangsRettigheder MapToEntityObject(dbEffektivAdgangsRettighed domainObject)
        {
            var efAdgangsRettighed = new efEffektiveAdgangsRettigheder()
            {
                KPunkt_OID = (int) domainObject.ControlPointOid,
                Person_OID = (int) domainObject.PersonOid,
                Tidstabel_OID = (int) domainObject.TidstabelOid.Value,
            };
            return efAdgangsRettighed;
        }
        #endregion
    }
}
