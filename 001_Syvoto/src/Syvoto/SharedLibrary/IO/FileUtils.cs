using System;
using System.IO;
using System.Linq;
using System.Text;

namespace Syvoto.SharedLibrary.IO
{
    /// <summary>
    /// Class: file helpers
    /// </summary>
    public static class FileUtils
    {
        /// <summary>
        /// Encodings a text file is read in: UTF-8 (with or without byte order mark) and UTF-16
        /// with a byte order mark.
        /// </summary>
        private static readonly Encoding[] SupportedEncodings = { Encoding.UTF8, Encoding.Unicode, Encoding.BigEndianUnicode };

        public static bool IsFileReadOnly(string path)
        {
            return File.Exists(path) && (File.GetAttributes(path) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly;
        }

        public static void RemoveReadOnly(string path)
        {
            if (File.Exists(path))
            {
                File.SetAttributes(path, File.GetAttributes(path) & ~FileAttributes.ReadOnly);
            }
        }

        /// <summary>
        /// The file's size in bytes; 0 when there is no such file.
        /// </summary>
        public static long GetFileSize(string path)
        {
            var info = new FileInfo(path);
            return info.Exists ? info.Length : 0;
        }

        /// <summary>
        /// Makes the folder that is to hold the file. False when it cannot be made.
        /// </summary>
        public static bool EnsureFolderExists(string filePath)
        {
            try
            {
                string folder = Path.GetDirectoryName(Path.GetFullPath(filePath));
                if (!string.IsNullOrEmpty(folder))
                {
                    Directory.CreateDirectory(folder);
                }

                return true;
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException || ex is NotSupportedException)
            {
                return false;
            }
        }

        /// <summary>
        /// True when the file is UTF-16 with a byte order mark, or UTF-8 (bytes that are valid
        /// UTF-8, with or without a byte order mark).
        /// </summary>
        public static bool IsSupportedFileEncoding(string path)
        {
            return DetectEncoding(File.ReadAllBytes(path)) != null;
        }

        public static string GetSupportedFileEncodingDescriptions()
        {
            return string.Join(", ", SupportedEncodings.Select(e => e.EncodingName));
        }

        /// <summary>
        /// Reads the whole text file in its encoding (the system's ANSI code page when it is no
        /// supported one). False when it cannot be read.
        /// </summary>
        public static bool OpenFile(string path, out string data)
        {
            data = null;
            try
            {
                byte[] bytes = File.ReadAllBytes(path);
                Encoding encoding = DetectEncoding(bytes) ?? Encoding.Default;
                int preamble = encoding.GetPreamble().Length;
                if (bytes.Length < preamble || !bytes.Take(preamble).SequenceEqual(encoding.GetPreamble()))
                {
                    preamble = 0;
                }

                data = encoding.GetString(bytes, preamble, bytes.Length - preamble);
                return true;
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException || ex is NotSupportedException)
            {
                return false;
            }
        }

        private static Encoding DetectEncoding(byte[] bytes)
        {
            foreach (Encoding encoding in SupportedEncodings)
            {
                byte[] preamble = encoding.GetPreamble();
                if (bytes.Length >= preamble.Length && bytes.Take(preamble.Length).SequenceEqual(preamble))
                {
                    return encoding;
                }
            }

            try
            {
                new UTF8Encoding(false, true).GetString(bytes);
                return Encoding.UTF8;
            }
            catch (DecoderFallbackException)
            {
                return null;
            }
        }
    }
}
