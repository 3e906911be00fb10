using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Syvoto.SharedLibrary.Imaging
{
    /// <summary>
    /// Images to and from the bytes of an image file.
    /// </summary>
    public static class ImageConversion
    {
        /// <summary>
        /// The image in the bytes; null for no bytes. The image is a copy, so it does not hold on to
        /// a stream.
        /// </summary>
        public static Image ByteArrayToImage(byte[] bytes)
        {
            if (bytes == null || bytes.Length == 0)
            {
                return null;
            }

            using (var stream = new MemoryStream(bytes))
            using (var image = Image.FromStream(stream))
            {
                return new Bitmap(image);
            }
        }

        /// <summary>
        /// The image as PNG file bytes; null for no image.
        /// </summary>
        public static byte[] ImageToByteArray(Image image)
        {
            if (image == null)
            {
                return null;
            }

            using (var stream = new MemoryStream())
            {
                image.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }
    }
}
