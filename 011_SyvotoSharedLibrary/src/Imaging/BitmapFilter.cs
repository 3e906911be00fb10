/*
 * Finds edges in a bitmap in place. EdgeDetectConvolution picks a 3x3 horizontal kernel by the
 * edge-type constant and reads the same kernel transposed as the vertical one. It locks the pixels
 * as 24 bpp, copies them out, filters them into a separate buffer and copies that back, so every
 * result is made only from unfiltered neighbours.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace Syvoto.SharedLibrary.Imaging
{
    /// <summary>
    /// Filters applied in place to a bitmap's pixels.
    /// </summary>
    public static class BitmapFilter
    {
        public const short EDGE_DETECT_KIRSH = 1;
        public const short EDGE_DETECT_PREWITT = 2;
        public const short EDGE_DETECT_SOBEL = 3;

        /// <summary>
        /// Replaces the picture by its edges: each colour channel becomes the gradient strength of a 3x3 edge kernel
        /// (Kirsh, Prewitt or Sobel, see the constants), and strengths below the threshold become black.
        /// Returns false for an unknown edge type (the bitmap is left unchanged).
        /// </summary>
        public static bool EdgeDetectConvolution(Bitmap bitmap, short edgeType, byte threshold)
        {
            int[,] horizontal;
            switch (edgeType)
            {
                case EDGE_DETECT_KIRSH: horizontal = new[,] { { -3, -3, 5 }, { -3, 0, 5 }, { -3, -3, 5 } }; break;
                case EDGE_DETECT_PREWITT: horizontal = new[,] { { -1, 0, 1 }, { -1, 0, 1 }, { -1, 0, 1 } }; break;
                case EDGE_DETECT_SOBEL: horizontal = new[,] { { -1, 0, 1 }, { -2, 0, 2 }, { -1, 0, 1 } }; break;
                default: return false;
            }

            var rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            BitmapData data = bitmap.LockBits(rect, ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
            try
            {
                // Rows are addressed by stride, which may include padding past the last pixel.
                // Columns are addressed by x * 3 because each 24 bpp pixel is three bytes.
                int stride = Math.Abs(data.Stride);
                var source = new byte[stride * bitmap.Height];
                Marshal.Copy(data.Scan0, source, 0, source.Length);
                var target = new byte[source.Length];

                // Starting at 1 and stopping one short keeps the 3x3 window inside the picture.
                // The outer rows and columns are never written, so they stay zero and come out
                // black. A bitmap under 3 pixels high or wide turns wholly black.
                for (int y = 1; y < bitmap.Height - 1; y++)
                {
                    for (int x = 1; x < bitmap.Width - 1; x++)
                    {
                        for (int channel = 0; channel < 3; channel++)
                        {
                            int sumH = 0, sumV = 0;
                            for (int ky = -1; ky <= 1; ky++)
                            {
                                for (int kx = -1; kx <= 1; kx++)
                                {
                                    int value = source[(y + ky) * stride + (x + kx) * 3 + channel];
                                    sumH += horizontal[ky + 1, kx + 1] * value;
                                    sumV += horizontal[kx + 1, ky + 1] * value;
                                }
                            }

                            // Example: sumH 300 and sumV 400 give sqrt 500, which is capped at
                            // 255. A strength of 80 against a threshold of 100 becomes 0.
                            int strength = Math.Min(255, (int)Math.Sqrt(sumH * sumH + sumV * sumV));
                            target[y * stride + x * 3 + channel] = (byte)(strength < threshold ? 0 : strength);
                        }
                    }
                }

                Marshal.Copy(target, 0, data.Scan0, target.Length);
            }
            finally
            {
                // This runs in finally, so the bitmap is unlocked even when a copy throws.
                bitmap.UnlockBits(data);
            }

            return true;
        }
    }
}
