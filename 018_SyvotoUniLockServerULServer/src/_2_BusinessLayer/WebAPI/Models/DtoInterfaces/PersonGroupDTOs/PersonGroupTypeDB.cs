namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.PersonGroupDTOs
{
    /// <summary>
    /// The group type a person group record stores; the editor saves its groups as 1, staff groups.
    /// </summary>
    public enum PersonGroupTypeDB : byte
    {
        STaffGroup = 1
    }
}
