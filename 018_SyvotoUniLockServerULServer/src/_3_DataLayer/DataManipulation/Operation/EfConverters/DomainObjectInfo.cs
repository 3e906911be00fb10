/*
 * Pairs a domain object with an OID and, optionally, an index. Instances come only from the two
 * Get factories because the constructor is private, and the private setters keep all three values
 * fixed after construction.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters
{
    class DomainObjectInfo<TDomainObject>
    {
        public static DomainObjectInfo<TDomainObject> Get(TDomainObject domainObject, long oid)
        {
            return new DomainObjectInfo<TDomainObject>(domainObject, oid);
        }

        public static DomainObjectInfo<TDomainObject> Get(TDomainObject domainObject, long oid, int index)
        {
            return new DomainObjectInfo<TDomainObject>(domainObject, oid, index);
        }

        /// <summary>
        /// Index stays null when the two-argument Get is used.
        /// </summary>
        private DomainObjectInfo(TDomainObject domainObject, long oid, int? index = null)
        {
            DomainObject = domainObject;
            Oid = oid;
            Index = index;
        }

        public TDomainObject DomainObject { get; private set; }

        public long Oid { get; private set; }

        public int? Index { get; private set; }
    }
}
