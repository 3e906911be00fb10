/*
 * Returns a PNG from the custom images folder by name, with a blank 32x32 bitmap when the file is
 * missing or the name resolves outside that folder. The folder check normalizes both paths with
 * Path.GetFullPath and compares prefixes, so names containing ".." cannot reach other directories.
 * Reply streams are built through HtmlReplyHandler with the content type set to image/png.
 */
using System.Drawing;
using System.IO;
using Syvoto.SharedLibrary.Web;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.Authorization;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.RequestResults;
using System;
using System.ServiceModel.Web;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.RequestHandler
{
    class CustomImageRequestHandler : BasePageRequestHandler, ICustomImageRequestHandler
    {
        public Stream CustomImages(string imageName)
        {
            Stream replyStream;
            if (!this.CheckImageAccessGranted(out replyStream))
            {
                return replyStream;
            }

            Image image = null;
            // The name gets ".png" appended and is joined to the folder with a backslash; for
            // example "logo" becomes the folder path plus "\logo.png".
            String fullImageName = Syvoto.UniLock.Common.Types.UnilockFolders.GetFolder(FolderType.CustomImages) + "\\" + imageName + ".png";

            if (IsInImagesFolder(fullImageName) && System.IO.File.Exists(fullImageName))
            {
                image = Image.FromFile(fullImageName);
            }
            else
            {
                // Missing or rejected images use the base class's blank bitmap, which also sets
                // no-cache headers.
                image = GetUnknownImage(32, 32);
            }

            replyStream = HtmlReplyHandler.ImageToStream(image);
            WebOperationContext.Current.OutgoingResponse.ContentType = "image/png";

            return replyStream;
        }

        private static bool IsInImagesFolder(string path)
        {
            try
            {
                // The trailing backslash keeps a sibling folder whose name merely starts with the
                // same text from passing the prefix test; for example "..\x" resolves to the
                // parent folder and fails.
                string folder = Path.GetFullPath(UnilockFolders.GetFolder(FolderType.CustomImages)).TrimEnd('\\') + "\\";
                return Path.GetFullPath(path).StartsWith(folder, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
