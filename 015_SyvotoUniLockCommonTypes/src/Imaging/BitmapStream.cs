/*
 * Keeps an image file's bytes in a memory buffer, decodes a fresh Bitmap from them on request, and
 * replaces them by re-encoding an assigned Bitmap. The file is read once in the constructor, and a
 * failed read leaves the buffer null, so Valid is false and Bitmap and ToArray return null. The
 * path's extension picks the encoding used on assignment.
 */
namespace Syvoto.UniLock.Common.Types.Imaging
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using Syvoto.SharedLibrary.TypeExtensions;

    public class BitmapStream : IDisposable
    {
        readonly string m_Path;
        MemoryStream m_MemoryStream;

        public BitmapStream(string path)
        {
            m_Path = path;
            m_MemoryStream = GetMemoryStream(m_Path);
        }

        public BitmapStream(string library, string subLibraryAndPictureName)
            : this(Path.Combine(library, subLibraryAndPictureName))
        {
        }

        public bool Valid
        {
            get
            {
                return m_MemoryStream != null;
            }
        }

        public Bitmap Bitmap
        {
            get
            {
                if (Valid == false) return null;
                // Rewinds first, because an earlier Save or decode leaves the position at the end;
                // each call builds a new Bitmap.
                m_MemoryStream.Position = 0;
                return new Bitmap(m_MemoryStream);
            }

            set
            {
                // Replaces the old buffer even on an invalid instance, so assigning a bitmap makes
                // Valid true.
                m_MemoryStream?.Dispose();
                m_MemoryStream = new MemoryStream();
                value.Save(m_MemoryStream, GetImageFormat(m_Path));
            }
        }

        public byte[] ToArray()
        {
            if (Valid == false) return null;
            return m_MemoryStream.ToArray();
        }

        public void Dispose()
        {
            m_MemoryStream?.Dispose();
        }

        private static MemoryStream GetMemoryStream(string path)
        {
            MemoryStream ms = null;

            try
            {
                // Any exception here is swallowed; a missing or unreadable file leaves ms null,
                // which is what Valid tests.
                using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    byte[] bytes = new byte[fs.Length];
                    fs.Read(bytes, 0, (int)fs.Length);
                    ms = new MemoryStream();
                    ms.Write(bytes, 0, (int)fs.Length);
                }
            }
            catch (Exception)
            {

            }

            return ms;
        }

        private static ImageFormat GetImageFormat(string path)
        {

            if (string.IsNullOrEmpty(path))
            {
                //// Default
                return ImageFormat.Jpeg;
            }

            FileInfo fi = new FileInfo(path);

            // Only ".png", in any letter case, selects PNG; "a.PNG" gives PNG, while "a.bmp" or an
            // empty path gives JPEG.
            if (string.Equals(fi.Extension, ".png", StringComparison.InvariantCultureIgnoreCase))
            {
                return ImageFormat.Png;
            }

            return ImageFormat.Jpeg;
        }
    }
}
