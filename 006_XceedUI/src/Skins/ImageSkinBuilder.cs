/*
 * Builds a Skin from entries in a ResourceSet under a base key. The string at the key names the
 * skin kind, and suffixed keys such as .Image, .Glyph, .Margins, .Alignment, .Color1, .Color2,
 * .BorderColor, .FillColor and .Borders supply its parts. Bitmaps are cloned, so each skin owns a
 * copy it can rotate or dispose without touching the resource set's object. The LayerRenderMethod
 * argument lets combined image-and-glyph kinds build only their background or only their glyph by
 * jumping to another case with goto case.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Globalization;

using Xceed.UI;
using Xceed.Utils.Drawing;

namespace Xceed.UI.Skins
{
	internal abstract class ImageSkinBuilder
	{
		public static Skin BuildFromResource( System.Resources.ResourceSet resourceSet,
			string resourceKey,
			LayerRenderMethod glyphHandling )
		{
			// A null resource set or an empty key returns null before any lookup.
			if( ( resourceSet == null ) || ( resourceKey == string.Empty ) )
				return null;

			Skin newSkin = null;
			Bitmap skinBitmap = null;
			Bitmap glyphSkinBitmap = null;

			string[] marginDefinition = null;
			Margins margins = Margins.Empty;
			bool flipNeeded = false;

			// The .Image entry is optional: skinBitmap stays null when it is absent, and the
			// image-based kinds receive it as is.
			object objectResource = resourceSet.GetObject( resourceKey + ".Image" );
			if( objectResource != null )
			{
				skinBitmap = ( Bitmap )( ( Bitmap )objectResource ).Clone();
			}

			// A missing kind string is null and matches no case, so the method returns null; any
			// unlisted kind name does the same.
			string skinType = resourceSet.GetString( resourceKey );

			switch( skinType )
			{
				case "StretchGlyphSkin":
					marginDefinition
							= resourceSet.GetString( resourceKey + ".Margins" ).Split( new char[] { ',' } );

					margins = Margins.Empty;

					// .Glyph is optional; when it is absent the skin is built with a null glyph
					// bitmap.
					if( resourceSet.GetObject( resourceKey + ".Glyph" ) != null )
					{
						glyphSkinBitmap = ( Bitmap )( ( Bitmap )resourceSet.GetObject( resourceKey + ".Glyph" ) ).Clone();
					}

					if( flipNeeded )
					{
						glyphSkinBitmap.RotateFlip( System.Drawing.RotateFlipType.RotateNoneFlipX );
					}

					// The glyph is stretched with Margins.Empty as its margins.
					newSkin = new StretchImageSkin( glyphSkinBitmap, margins );

					break;
				case "GlyphSkin":
					if( resourceSet.GetObject( resourceKey + ".Glyph" ) != null )
					{
						glyphSkinBitmap = ( Bitmap )( ( Bitmap )resourceSet.GetObject( resourceKey + ".Glyph" ) ).Clone();
					}

					if( flipNeeded )
					{
						glyphSkinBitmap.RotateFlip( System.Drawing.RotateFlipType.RotateNoneFlipX );
					}

					// The glyph is wrapped in a TrueImageSkin with MiddleCenter alignment.
					newSkin = new TrueImageSkin( glyphSkinBitmap, ContentAlignment.MiddleCenter );

					break;
				case "StretchImageGlyphSkin":
					// Background mode jumps to the StretchImageSkin case and builds only the image
					// layer from the same key, while Glyph mode builds only the glyph. Any other
					// mode, including the GlyphAndBackground default, builds both layers.
					if( glyphHandling == LayerRenderMethod.Background )
													{
						goto case "StretchImageSkin";
					}

					if( glyphHandling == LayerRenderMethod.Glyph )
														{
						goto case "GlyphSkin";
					}

					if( resourceSet.GetObject( resourceKey + ".Glyph" ) != null )
					{
						glyphSkinBitmap = ( Bitmap )( ( Bitmap )resourceSet.GetObject( resourceKey + ".Glyph" ) ).Clone();
					}

					marginDefinition =
							resourceSet.GetString( resourceKey + ".Margins" ).Split( new char[] { ',' } );

					// .Margins holds "left,right,top,bottom" as invariant-culture integers, e.g.
					// "4,4,2,2" gives Margins(4, 4, 2, 2). Fewer than four parts throws
					// IndexOutOfRangeException, and a non-number throws FormatException. A
					// negative value throws from the Margins constructor, and a missing entry
					// fails when Split is called on null. Parts after the fourth are ignored.
					margins = new Margins(
						Convert.ToInt32( marginDefinition[ 0 ], CultureInfo.InvariantCulture ),
						Convert.ToInt32( marginDefinition[ 1 ], CultureInfo.InvariantCulture ),
						Convert.ToInt32( marginDefinition[ 2 ], CultureInfo.InvariantCulture ),
						Convert.ToInt32( marginDefinition[ 3 ], CultureInfo.InvariantCulture ) );

					if( flipNeeded )
					{
						skinBitmap.RotateFlip( System.Drawing.RotateFlipType.RotateNoneFlipX );
						margins.Mirror();
					}

					newSkin = new StretchImageGlyphSkin( skinBitmap, margins, glyphSkinBitmap );
					break;
				case "StretchImageStretchGlyphSkin":
					// Uses the same layer selection as StretchImageGlyphSkin, but Glyph mode goes
					// to the stretched-glyph case.
					if( glyphHandling == LayerRenderMethod.Background )
																		{
						goto case "StretchImageSkin";
					}

					if( glyphHandling == LayerRenderMethod.Glyph )
																			{
						goto case "StretchGlyphSkin";
					}

					if( resourceSet.GetObject( resourceKey + ".Glyph" ) != null )
					{
						glyphSkinBitmap = ( Bitmap )( ( Bitmap )resourceSet.GetObject( resourceKey + ".Glyph" ) ).Clone();
					}

					marginDefinition
							= resourceSet.GetString( resourceKey + ".Margins" ).Split( new char[] { ',' } );

					margins = new Margins(
						Convert.ToInt32( marginDefinition[ 0 ], CultureInfo.InvariantCulture ),
						Convert.ToInt32( marginDefinition[ 1 ], CultureInfo.InvariantCulture ),
						Convert.ToInt32( marginDefinition[ 2 ], CultureInfo.InvariantCulture ),
						Convert.ToInt32( marginDefinition[ 3 ], CultureInfo.InvariantCulture ) );

					if( flipNeeded )
					{
						skinBitmap.RotateFlip( RotateFlipType.RotateNoneFlipX );
						margins.Mirror();
					}

					newSkin = new StretchImageStretchGlyphSkin( skinBitmap, margins, glyphSkinBitmap );
					break;
				case "StretchImageSkin":
					marginDefinition
							= resourceSet.GetString( resourceKey + ".Margins" ).Split( new char[] { ',' } );

					margins = new Margins(
						Convert.ToInt32( marginDefinition[ 0 ], CultureInfo.InvariantCulture ),
						Convert.ToInt32( marginDefinition[ 1 ], CultureInfo.InvariantCulture ),
						Convert.ToInt32( marginDefinition[ 2 ], CultureInfo.InvariantCulture ),
						Convert.ToInt32( marginDefinition[ 3 ], CultureInfo.InvariantCulture ) );

					if( flipNeeded )
					{
						skinBitmap.RotateFlip( RotateFlipType.RotateNoneFlipX );
						margins.Mirror();
					}

					newSkin = new StretchImageSkin( skinBitmap, margins );
					break;
				case "TileImageGlyphSkin":
					// Background mode goes to tiling the image alone, and Glyph mode to the plain
					// glyph.
					if( glyphHandling == LayerRenderMethod.Background )
																							{
						goto case "TileImageSkin";
					}

					if( glyphHandling == LayerRenderMethod.Glyph )
																									{
						goto case "GlyphSkin";
					}

					if( resourceSet.GetObject( resourceKey + ".Glyph" ) != null )
					{
						glyphSkinBitmap = ( Bitmap )( ( Bitmap )resourceSet.GetObject( resourceKey + ".Glyph" ) ).Clone();
					}

					marginDefinition =
							resourceSet.GetString( resourceKey + ".Margins" ).Split( new char[] { ',' } );

					margins = new Margins(
						Convert.ToInt32( marginDefinition[ 0 ], CultureInfo.InvariantCulture ),
						Convert.ToInt32( marginDefinition[ 1 ], CultureInfo.InvariantCulture ),
						Convert.ToInt32( marginDefinition[ 2 ], CultureInfo.InvariantCulture ),
						Convert.ToInt32( marginDefinition[ 3 ], CultureInfo.InvariantCulture ) );

					if( flipNeeded )
					{
						skinBitmap.RotateFlip( RotateFlipType.RotateNoneFlipX );
						margins.Mirror();
					}

					// TileImageGlyphSkin takes the glyph before the margins, unlike the stretch
					// constructors.
					newSkin = new TileImageGlyphSkin( skinBitmap, glyphSkinBitmap, margins );
					break;
				case "TileImageSkin":
					marginDefinition
							= resourceSet.GetString( resourceKey + ".Margins" ).Split( new char[] { ',' } );

					margins = new Margins(
						Convert.ToInt32( marginDefinition[ 0 ], CultureInfo.InvariantCulture ),
						Convert.ToInt32( marginDefinition[ 1 ], CultureInfo.InvariantCulture ),
						Convert.ToInt32( marginDefinition[ 2 ], CultureInfo.InvariantCulture ),
						Convert.ToInt32( marginDefinition[ 3 ], CultureInfo.InvariantCulture ) );

					if( flipNeeded )
					{
						skinBitmap.RotateFlip( RotateFlipType.RotateNoneFlipX );
						margins.Mirror();
					}

					newSkin = new TileImageSkin( skinBitmap, margins );
					break;
				case "TrueSizeImageSkin":
					// .Alignment must be stored as a ContentAlignment; if it is missing, unboxing
					// null throws.
					ContentAlignment imageContentAlignment = ( ContentAlignment )resourceSet.GetObject( resourceKey + ".Alignment" );

					if( flipNeeded )
					{
						skinBitmap.RotateFlip( RotateFlipType.RotateNoneFlipX );
						switch( imageContentAlignment )
						{
							case ContentAlignment.BottomLeft:
								imageContentAlignment = ContentAlignment.BottomRight;
								break;
							case ContentAlignment.BottomRight:
								imageContentAlignment = ContentAlignment.BottomLeft;
								break;
							case ContentAlignment.MiddleLeft:
								imageContentAlignment = ContentAlignment.MiddleRight;
								break;
							case ContentAlignment.MiddleRight:
								imageContentAlignment = ContentAlignment.MiddleLeft;
								break;
							case ContentAlignment.TopLeft:
								imageContentAlignment = ContentAlignment.TopRight;
								break;
							case ContentAlignment.TopRight:
								imageContentAlignment = ContentAlignment.TopLeft;
								break;
                        }
                    }
                    newSkin = new TrueImageSkin( skinBitmap, imageContentAlignment );
					break;
				case "GradientSkin":
					// Vertical is kept when .GradientStyle is missing or names none of the four
					// styles.
					GradientStyle gradientStyle = GradientStyle.Vertical;

					switch( resourceSet.GetString( resourceKey + ".GradientStyle" ) )
					{
						case "DiagonalDown":
							gradientStyle = GradientStyle.DiagonalDown;
							break;

						case "DiagonalUp":
							gradientStyle = GradientStyle.DiagonalUp;
							break;

						case "Horizontal":
							gradientStyle = GradientStyle.Horizontal;
							break;

						case "Vertical":
							gradientStyle = GradientStyle.Vertical;
							break;
					}

					// Both colors must be stored as Color values; a missing one throws when it is
					// unboxed.
					newSkin = new GradientSkin( ( Color )resourceSet.GetObject( resourceKey + ".Color1" ),
											   ( Color )resourceSet.GetObject( resourceKey + ".Color2" ),
											   gradientStyle );
					break;
				case "SolidSkin":
					Color borderColor = ( Color )resourceSet.GetObject( resourceKey + ".BorderColor" );
					Color fillColor = ( Color )resourceSet.GetObject( resourceKey + ".FillColor" );
					string borders = resourceSet.GetString( resourceKey + ".Borders" );

					// .Borders must name a Borders value; Enum.Parse throws for an unknown or
					// missing name.
					newSkin = new SolidSkin( borderColor, fillColor, ( Borders )Enum.Parse( typeof( Borders ), borders ) );
					break;
				case "None":
					// "None" is the only kind that needs no entry beyond the kind string.
					newSkin = new EmptySkin();
					break;
			}

			return newSkin;
		}

		/// <summary>
		/// Uses GlyphAndBackground, so combined kinds build every layer.
		/// </summary>
		public static Skin BuildFromResource( System.Resources.ResourceSet resourceSet, string resourceKey )
		{
			return ImageSkinBuilder.BuildFromResource( resourceSet, resourceKey, LayerRenderMethod.GlyphAndBackground );
		}
	}
}
