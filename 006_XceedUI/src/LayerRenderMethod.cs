/*
 * Flags for which layers to render; GlyphAndBackground is 2 | 4 = 6.
 */
using System;

namespace Xceed.UI
{
  [Flags]
  internal enum LayerRenderMethod
  {
    Glyph              = 0x00000002,
    Background         = 0x00000004,
    GlyphAndBackground = 0x00000006,
  }
}
