namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters
{
    /// <summary> This interface specifies a converter between a domain model class
    /// and an Entity Framework object.
    /// <para> The EF classes are an exact representation of entities in the database.
    /// They are created automatically via a database scaffold and should never be
    /// directly modified in the C# code. To avoid migration conflicts, the database
    /// model must then be finalized, before any code changes are made.
    /// </para>
    /// <para> This converter allows us to realize the database model and the C# domain
    /// model as two separate things, that can then both be migrated individually.
    /// </para>
    /// <para> This interface should only be used inside the Repositories. In other
    /// words, you should only use it to convert one of the domain model objects (DAO) to
    /// one of the EF database objects and vice versa. Never let another class be
    /// aware of the EF objects, because that would limit the layered layout, since they
    /// would become coupled.</para></summary>
    internal interface IEfMapper<T, U>
    {
        /// <summary> Converts an EF object to it's corresponding domain model object. </summary>
        /// <param name="efObject">Object that is to be converted.</param>
        /// <returns>The domain model object.</returns>
        T MapToDomainModel(U efObject);

        /// <summary> Converts a domain model object to it's corresponding EF object. </summary>
        /// <param name="domainObject">Object that is to be converted.</param>
        /// <returns>The EF object.</returns>
        U MapToEntityObject(T domainObject);
    }
}
