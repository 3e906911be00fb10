/*
 * Result codes for sharing a folder, with NoError as zero.
 */
namespace Syvoto.UniLock.Server.ULServer._1_ServiceLayer.Service.Admin
{
    public enum ShareResultEnum
    {
        NoError = 0,
        FolderIsShared = 1,
        ShareNameInUse = 2,
        SharingFailed = 3
    }
}
