/*
 * Turns the active Windows visual style into a cached .resources file of named skins.
 * SaveSystemTheme asks uxtheme for the current theme file, color and size names. It opens the
 * theme library and its ShellStyle.dll as data files and pulls the INI-like text for that color
 * and size. For each ThemePart it parses the matching [section] into a SystemSkin, and
 * ConvertToResources writes that skin under the part's name. A second pass over ThemePartEx writes
 * text and back colors from the same text, and extra background skins from ShellStyle's CSS-like
 * UIFILE. GetResourcesFileName builds the cache path keyed on theme, color, size and DPI. Every
 * entry point first checks IsAvailable and returns empty, None or nothing when theming is off.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using System.Globalization;
using Xceed.UI.Skins;

namespace Xceed.UI.Adaptive
{
	internal class SystemTheme
	{
		/// <summary>
		/// Serves two roles: the FormatMessage flag in LoadResourcesData, and the capacity of the
		/// theme path buffer, where 0x400 gives room for 1024 characters.
		/// </summary>
		const int FORMAT_MESSAGE_FROM_STRING = 0x00000400;
		/// <summary>
		/// Combined with the next two flags so theme DLLs are mapped only as data: DllMain is not
		/// run, imported modules are not loaded, and code authorization levels are not checked.
		/// </summary>
		const int DONT_RESOLVE_DLL_REFERENCES = 0x00000001;
		const int LOAD_LIBRARY_AS_DATAFILE = 0x00000002;
		const int LOAD_IGNORE_CODE_AUTHZ_LEVEL = 0x00000010;

		/// <summary>
		/// Called only through IsAvailable, which turns any exception from the P/Invoke, such as a
		/// missing uxtheme.dll, into false.
		/// </summary>
		[DllImport("uxtheme.dll")]
		private static extern bool IsThemeActive();

		/// <summary>
		/// Fills three caller-sized Unicode buffers: the full path of the theme file, the color
		/// scheme name and the size name. The three public methods each call it with the same
		/// buffer sizes.
		/// </summary>
		[DllImport("uxtheme.dll", CharSet=CharSet.Unicode)]
		private static extern int GetCurrentThemeName(StringBuilder themeFileName, int maxNameChars, StringBuilder colorBuff, int maxColorChars, StringBuilder sizeBuff, int maxSizeChars);

		[DllImport("kernel32.dll", EntryPoint="RtlMoveMemory")]
		private static extern void CopyMemory(byte [] destination, int source, int length);

		[DllImport("kernel32.dll", EntryPoint="RtlMoveMemory")]
		private static extern void CopyMemory(IntPtr destination, IntPtr source, int size);

		/// <summary>
		/// The A entry point matches the default ANSI marshalling of the StringBuilder, so paths
		/// are passed as ANSI text.
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint="LoadLibraryExA")]
		private static extern IntPtr LoadLibraryEx(StringBuilder fileName, IntPtr handle, int flags);

		[DllImport("kernel32.dll")]
		private static extern int SizeofResource(IntPtr instance, IntPtr resourceID);

		/// <summary>
		/// Overload taking the resource type as a string; LoadResourcesData uses it with type names
		/// such as "TEXTFILE" and ids such as "#1", where "#1" is the Win32 string form of integer
		/// ID 1.
		/// </summary>
		[DllImport("kernel32.dll")]
		private static extern IntPtr FindResource(IntPtr instance, String name, String typeName);

		[DllImport("kernel32.dll")]
		private static extern IntPtr FindResource(IntPtr hModule, string lpName, IntPtr lpType);

		[DllImport("kernel32.dll")]
		private static extern IntPtr LoadResource(IntPtr instance, IntPtr resourceID);

		[DllImport("kernel32.dll")]
		private static extern IntPtr LockResource(IntPtr resourceID);

		[DllImport("kernel32.dll", CharSet=CharSet.Unicode)]
		private static extern int FormatMessage(int flags, IntPtr source, int messageID, int languageID, StringBuilder buffer, int bufferSize, IntPtr arguments);

		[DllImport("kernel32.dll")]
		private static extern int FreeLibrary(IntPtr library);

		/// <summary>
		/// Loads a bitmap resource by name from the theme library. Win32 resource names compare
		/// without case, so the lowercased names built in SaveSystemTheme still match.
		/// </summary>
		[DllImport("user32.dll")]
		private static extern IntPtr LoadBitmap(IntPtr instance, StringBuilder fileName);

		/// <summary>
		/// Loads a bitmap by integer resource ID; used by LoadBitmapFromDLL against ShellStyle.dll.
		/// </summary>
		[DllImport("user32.dll")]
		private static extern IntPtr LoadBitmap(IntPtr instance, int resourceID);

		[DllImport("gdi32.dll")]
		private static extern int GdiFlush();

		[DllImport("Kernel32.dll")]
		private static extern int	FreeResource(IntPtr hglbResource);

		/// <summary>
		/// Returns the horizontal resolution that GDI+ gives a fresh 1x1 bitmap. The 96 is only an
		/// initial value, because the using block always overwrites it. The result sets the "NNdpi"
		/// part of the cache file name and drives the MinDpi image choice in ConvertToResources, so
		/// both follow the same number.
		/// </summary>
		internal static int GetScreenDepth()
		{
			int dpi = 96;
			using( Bitmap bitmap = new Bitmap( 1, 1 ) )
			{
				dpi = ( int )bitmap.HorizontalResolution;
			}

			return dpi;
		}

		/// <summary>
		/// Every member except those skipped in SaveSystemTheme becomes a resource key, written
		/// under its own name. Enum.GetNames yields names in value order, so declaration order is
		/// write order. A member without a case in the mapping switch keeps an empty section name,
		/// normally finds no "[]" section, and is written as "None".
		/// </summary>
		internal enum ThemePart
		{
			/// <summary>
			/// Skipped by SaveSystemTheme; it only keeps zero out of the real parts.
			/// </summary>
			None = 0,

			Button,
			ButtonOver,
			ButtonDown,
			ButtonDisabled,
			ButtonFocused,

			CheckBox,
			CheckBoxOver,
			CheckBoxDown,
			CheckBoxDisabled,
			CheckBoxChecked,
			CheckBoxCheckedOver,
			CheckBoxCheckedDown,
			CheckBoxCheckedDisabled,
			CheckBoxMixed,
			CheckBoxMixedOver,
			CheckBoxMixedDown,
			CheckBoxMixedDisabled,

			ExplorerBarToolBarButton,
			ExplorerBarToolBarButtonOver,
			ExplorerBarToolBarButtonDown,
			ExplorerBarToolBarButtonDisabled,
			ExplorerBarToolBarButtonFocused,

			RadioButton,
			RadioButtonOver,
			RadioButtonDown,
			RadioButtonDisabled,
			RadioButtonChecked,
			RadioButtonCheckedOver,
			RadioButtonCheckedDown,
			RadioButtonCheckedDisabled,

			GroupBox,

			/// <summary>
			/// This member and the other group and task pane backgrounds are skipped in the
			/// ThemePart pass. ThemePartEx members with the same names write these keys from
			/// ShellStyle style data instead.
			/// </summary>
			NormalGroupHeaderBackground,
			NormalGroupPanelBackground,
			NormalGroupCollapse,
			NormalGroupCollapseOver,
			NormalGroupExpand,
			NormalGroupExpandOver,

			SpecialGroupHeaderBackground,	
			SpecialGroupPanelBackground,
			SpecialGroupCollapse,
			SpecialGroupCollapseOver,
			SpecialGroupExpand,
			SpecialGroupExpandOver,


			RebarBackground,
			StatusBarBackground,

			ExplorerTaskPaneBackground,

			ListBoxBorder,
			TextBoxBorder,

			ComboBoxBorder,
			ComboBoxBorderDisabled,
			ComboBoxButton,
			ComboBoxButtonOver,
			ComboBoxButtonDown,
			ComboBoxButtonDisabled,

			Panel,

			StatusBarGripperPanel,
			StatusBarGripper,

			ProgressBar,
			ProgressChunk,

			ShortcutBarHeaderBackground,
			ShortcutBarHeaderItem,
			ShortcutBarHeaderItemOver,
			ShortcutBarHeaderItemDown,

			TreeExpand,
			TreeCollapse,

			TabEdge,
			TabBackground,

			Tool,
			ToolOver,
			ToolDown,
			ToolChecked,
			ToolCheckedOver,
			ToolMixed,
			ToolMixedOver,
			ToolMixedDown,
			ToolMixedDropDown,
			ToolMixedDropDownOver,
			ToolMixedDropDownDown,

			ToolSeparator,
			ToolSeparatorVertical,

			ToolBarHorizontalChevron,
			ToolBarHorizontalChevronDown,
			ToolBarHorizontalChevronOver,
			ToolBarHorizontalChevronDisabled,

			ToolBarVerticalChevron,
			ToolBarVerticalChevronDown,
			ToolBarVerticalChevronOver,
			ToolBarVerticalChevronDisabled,

			ScrollUpButton,
			ScrollUpButtonOver,
			ScrollUpButtonDown,
			ScrollUpButtonDisabled,

			ScrollDownButton,
			ScrollDownButtonOver,
			ScrollDownButtonDown,
			ScrollDownButtonDisabled,

			ScrollLeftButton,
			ScrollLeftButtonOver,
			ScrollLeftButtonDown,
			ScrollLeftButtonDisabled,

			ScrollRightButton,
			ScrollRightButtonOver,
			ScrollRightButtonDown,
			ScrollRightButtonDisabled,

			ScrollShaft,
			ScrollShaftOver,
			ScrollShaftDown,
			ScrollShaftDisabled,

			ScrollShaftVertical,
			ScrollShaftVerticalOver,
			ScrollShaftVerticalDown,
			ScrollShaftVerticalDisabled,

			ScrollThumb,
			ScrollThumbOver,
			ScrollThumbDown,
			ScrollThumbDisabled,

			ScrollThumbVertical,
			ScrollThumbVerticalOver,
			ScrollThumbVerticalDown,
			ScrollThumbVerticalDisabled,

			ScrollGripper,
			ScrollGripperOver,
			ScrollGripperDown,
			ScrollGripperDisabled,

			ScrollGripperVertical,
			ScrollGripperVerticalOver,
			ScrollGripperVerticalDown,
			ScrollGripperVerticalDisabled,

			SpinDownButton,
			SpinDownButtonOver,
			SpinDownButtonDown,
			SpinDownButtonDisabled,

			SpinUpButton,
			SpinUpButtonOver,
			SpinUpButtonDown,
			SpinUpButtonDisabled,

			SpinLeftButton,
			SpinLeftButtonOver,
			SpinLeftButtonDown,
			SpinLeftButtonDisabled,

			SpinRightButton,
			SpinRightButtonOver,
			SpinRightButtonDown,
			SpinRightButtonDisabled,

			ScrollBarSizeBox,

			MenuStrip,
			MenuStripExtend,

			ToolBarBeam,

			WindowCloseButton,
			WindowCloseButtonOver,
			WindowCloseButtonDown,
			WindowCloseButtonDisabled,
			WindowCloseButtonFocused,

			WindowHelpButton,
			WindowHelpButtonOver,
			WindowHelpButtonDown,
			WindowHelpButtonDisabled,
			WindowHelpButtonFocused,

			WindowCaptionButton,
			WindowCaptionButtonOver,
			WindowCaptionButtonDown,
			WindowCaptionButtonDisabled,
			WindowCaptionButtonFocused
		}

		/// <summary>
		/// The suffix of each name decides what the second pass extracts: ForeColor, BackColor and
		/// BorderColor write "&lt;prefix&gt;.&lt;suffix&gt;" color keys, Background writes a full
		/// skin under the whole name, and Misc only records a color. The watermark member must stay
		/// before SpecialGroupPanelBackground, because the latter reads the color the former
		/// captures during the same loop.
		/// </summary>
		internal enum ThemePartEx
		{
			ToolDownForeColor,

			ExplorerTaskPaneBackground,
			ExplorerTaskPaneBorderColor,

			SpecialGroupHeaderBackground,
			NormalGroupHeaderBackground,

			/// <summary>
			/// Captures the background color later used as the fill of SpecialGroupPanelBackground
			/// when that fill is transparent.
			/// </summary>
			SpecialGroupPanelWatermarkMisc,		
			SpecialGroupPanelBackground,			
			NormalGroupPanelBackground,
			
			SpecialGroupHeaderForeColor,
			SpecialGroupHeaderHoverForeColor,

			SpecialGroupPanelForeColor,
			SpecialGroupPanelHoverForeColor,

			NormalGroupHeaderForeColor,
			NormalGroupHeaderHoverForeColor,

			NormalGroupPanelForeColor,
			NormalGroupPanelHoverForeColor,

			EditDisabledForeColor,
			EditReadOnlyForeColor,
			EditDisabledBackColor,
			EditReadOnlyBackColor,
		}


		/// <summary>
		/// Result of GetCurrentColorScheme. None means theming is off; Other covers any color name
		/// not in its three cases, including an empty one.
		/// </summary>
		public enum ColorSchemes
		{
			None,
			Blue,
			OliveGreen,
			Silver,
			Other
		}

		/// <summary>
		/// Parsed from "imagelayout". Any value other than "horizontal" becomes Vertical. None
		/// stays only when the key is absent, and ConvertToResources then slices horizontally.
		/// </summary>
		internal enum ImageLayout
		{
			None,
			Vertical,
			Horizontal
		}

		/// <summary>
		/// Chooses the branch of ConvertToResources. None writes only the type string "None".
		/// </summary>
		internal enum BackgroundType
		{
			None,
			ImageFile,
			BorderFill
		}

		/// <summary>
		/// Stretch has value zero, so a section without a "sizingtype" key is written as a stretch
		/// skin.
		/// </summary>
		internal enum ImageStyle
		{
			Stretch,
			Tile,
			TrueSize
		}

		internal enum GlyphStyle
		{
			None,
			ImageGlyph
		}

		/// <summary>
		/// ConvertToResources turns None into Solid before writing, so BorderFill skins always get
		/// a fill.
		/// </summary>
		internal enum FillStyle
		{
			None,
			Solid,
			VertGradient
		}

		/// <summary>
		/// Only Dpi changes which of Image1..Image3 becomes the skin bitmap; Size and None both use
		/// Image1.
		/// </summary>
		internal enum TrueSizeScalingStyle
		{
			None,
			Dpi,
			Size
		}
		

		#region class SystemSkin

		/// <summary>
		/// Mutable holder filled from one theme section or style rule, then serialized once by
		/// ConvertToResources. Field defaults matter: MirrorImage true, Borders All and
		/// MiddleCenter alignment apply whenever the source text does not set them.
		/// </summary>
		internal class SystemSkin
		{
			/// <summary>
			/// DPI thresholds from "mindpiN"; zero means unset. Only MinDpi2 and MinDpi3 are
			/// compared with GetScreenDepth, and the comparison is strictly greater than.
			/// </summary>
			public int MinDpi1;
			public int MinDpi2;
			public int MinDpi3;

			/// <summary>
			/// Set only for ProgressBar in SaveSystemTheme; makes ConvertToResources also write
			/// ".ContentMargins".
			/// </summary>
			public bool SaveContentMargins;
			/// <summary>
			/// Zero-based frame index within an image strip, copied from SaveSystemTheme's
			/// imageCount before conversion.
			/// </summary>
			public int ImageID;

			
			public BackgroundType BackgroundType;
			public Color BorderColorHint;

			/// <summary>
			/// Only the false case is written, as a ".MirrorImage" entry.
			/// </summary>
			public bool MirrorImage = true;
			public Margins ContentMargins;
			/// <summary>
			/// The image used for writing. When it is null, ConvertToResources fills it from
			/// Image1..Image3, so the instance is changed by conversion.
			/// </summary>
			public Bitmap Bitmap;
			public Borders Borders = Borders.All;
			public ContentAlignment ContentAlignment = ContentAlignment.MiddleCenter;
			public Color FillColorHint;
			public Font Font;
			/// <summary>
			/// Number of frames in the strip; above 1 the frame at ImageID is cut out, otherwise
			/// the whole bitmap is used.
			/// </summary>
			public int ImageCount;
			public ImageLayout ImageLayout;
			/// <summary>
			/// Written as ".Margins" in Left,Right,Top,Bottom order for Stretch and Tile skins.
			/// </summary>
			public Margins SizingMargins;
			public ImageStyle SizingType;
			public Color TextColor;
			public Color FillColor;
			public Color BorderColor;
			public bool Transparent;
			public Color TransparentColor;

			public FillStyle FillType;
			public int GradientRatio1;
			public Color GradientColor1;
			public int GradientRatio2;
			public Color GradientColor2;

			public int BorderSize;

			public bool GlyphTransparent;

			public Size ImageSelectType;
			public TrueSizeScalingStyle TrueSizeScalingType;
			public Size MinSize1;
			public Size MinSize2;

			public Size NormalSize;

			public bool SourceShrink;
			public bool UniformSizing;

			public Bitmap Image1;
			public Bitmap Image2;
			public Bitmap Image3;
			public Bitmap GlyphImage;

			public int TrueSizeStretchMark;
			public GlyphStyle GlyphType;

			/// <summary>
			/// Writes this skin into the resource writer. The entry `name` holds a skin type string
			/// such as "StretchImageSkin", "SolidSkin" or "GradientSkin", and dotted sub-keys such
			/// as name + ".Image" carry its data. Each BackgroundType branch ends with a return.
			/// The method also assigns Bitmap, GlyphImage, FillType and possibly ContentMargins on
			/// the instance, so calling it twice can give different output.
			/// </summary>
			internal void ConvertToResources(string name, IResourceWriter writer)
			{
				if( BackgroundType == BackgroundType.None )
				{
					writer.AddResource( name, "None" );
					return;
				}

				if( BackgroundType == BackgroundType.ImageFile )
				{
					// Picks the source image when no plain "imagefile" was loaded. Example with
					// MinDpi2 = 120 and MinDpi3 = 0: at depth 120 the test 120 > 120 fails and
					// Image1 stays; at 144 Image2 is used if it was loaded.
					if( Bitmap == null )
					{
						if( this.TrueSizeScalingType == TrueSizeScalingStyle.Dpi )
						{
							Bitmap = this.Image1;
							int depth = SystemTheme.GetScreenDepth();
							if( ( MinDpi3 > 0 ) && ( depth > MinDpi3 ) && (this.Image3 != null))
								Bitmap = this.Image3;
							else if( ( MinDpi2 > 0 ) && ( depth > MinDpi2 ) && (this.Image2 != null))
								Bitmap = this.Image2;
						}
						else
							Bitmap = this.Image1;
					}

					// With no image at all, nothing is written for this name, not even a type
					// string.
					if( Bitmap == null )
						return;

					BitmapConversion bmpConversion = new BitmapConversion();

					Bitmap imageBitmap = null, glyphBitmap = null;

					// Without an explicit glyph image, Image2 serves as the glyph source.
					if( this.GlyphImage == null )
						this.GlyphImage = this.Image2;

					// Cuts frame ImageID out of the strip. Example: vertical layout, ImageCount 5,
					// bitmap 100x105 pixels, ImageID 2 gives y = 2*105/5 = 42 and a frame of
					// 100x21.
					if( ImageCount > 1 )
					{
						int imageWidthCount = 1, imageHeightCount = 1;
						int x = 0, y = 0;
						if( ImageLayout == ImageLayout.Vertical )
						{
							imageHeightCount = ImageCount;
							y = ImageID * Bitmap.Height / imageHeightCount;
						}
						else
						{
							imageWidthCount = ImageCount;
							x = ImageID * Bitmap.Width / imageWidthCount;
						}

						// Also hands the frame geometry to BitmapConversion. The vertical offset
						// counts frames from the far end: in the same example ImageOffsetY =
						// (5-2-1)*105/5 = 42, and for ImageID 0 it would be 84. The horizontal
						// offset counts from the left.
						if( ImageLayout == ImageLayout.Vertical )
						{
							imageHeightCount = ImageCount;
							y = ImageID * Bitmap.Height / imageHeightCount;

							bmpConversion.NewHeight = Bitmap.Height / imageHeightCount;
							bmpConversion.ImageOffsetY = ( ImageCount - ImageID - 1) * Bitmap.Height / imageHeightCount;
						}
						else
						{
							imageWidthCount = ImageCount;
							x = ImageID * Bitmap.Width / imageWidthCount;

							bmpConversion.NewWidth = Bitmap.Width / imageWidthCount;
							bmpConversion.ImageOffsetX = ImageID * Bitmap.Width / imageWidthCount;
						}

						// new Bitmap(source, w, h) only provides a canvas of frame size. DrawImage
						// then copies the source region at 1:1 over it, and the clone outlives the
						// disposed canvas.
						using( Bitmap bitmap = new Bitmap( Bitmap, Bitmap.Width / imageWidthCount, Bitmap.Height / imageHeightCount ) )
						using( Graphics graphics = Graphics.FromImage( bitmap ) )
						{
							graphics.DrawImage( Bitmap, new Rectangle( Point.Empty, bitmap.Size ),
												x, y, bitmap.Width, bitmap.Height, System.Drawing.GraphicsUnit.Pixel );

							imageBitmap = ( Bitmap )bitmap.Clone();
						}

						// The glyph strip is sliced with the same ImageCount and layout as the
						// main image. It reuses the divisor left from the block above and
						// recomputes only the offset from the glyph's own size.
						if( GlyphImage != null )
						{
							if( ImageLayout == ImageLayout.Vertical )
							{
								imageHeightCount = ImageCount;
								y = ImageID * GlyphImage.Height / imageHeightCount;
							}
							else
							{
								imageWidthCount = ImageCount;
								x = ImageID * GlyphImage.Width / imageWidthCount;
							}

							using( Bitmap bitmap = new Bitmap( GlyphImage, GlyphImage.Width / imageWidthCount, GlyphImage.Height / imageHeightCount ) )
							using( Graphics graphics = Graphics.FromImage( bitmap ) )
							{
								graphics.DrawImage( GlyphImage, new Rectangle( Point.Empty, bitmap.Size ),
												x, y, bitmap.Width, bitmap.Height, System.Drawing.GraphicsUnit.Pixel );

								glyphBitmap = ( Bitmap )bitmap.Clone();
							}
						}
					}
					else
						imageBitmap = Bitmap;

					Bitmap imageBitmap32 = null;
					try
					{
						// Tries a 32-bit ARGB conversion of the full strip, using the sizes and
						// offsets set above. Any exception is swallowed and leads to the fallback
						// below.
						imageBitmap32 = bmpConversion.ConvertToArgb( Bitmap );
					}
					catch
					{
					}

					// Fallback: cuts the frame again and applies color-key transparency, using
					// Fuchsia when no TransparentColor was parsed. The Transparent flag is applied
					// only on this path, not to a successful ARGB result.
					if( imageBitmap32 == null )
					{
						if( ImageCount > 1 )
						{
							int imageWidthCount = 1, imageHeightCount = 1;
							int x = 0, y = 0;
							if( ImageLayout == ImageLayout.Vertical )
							{
								imageHeightCount = ImageCount;
								y = ImageID * Bitmap.Height / imageHeightCount;
							}
							else
							{
								imageWidthCount = ImageCount;
								x = ImageID * Bitmap.Width / imageWidthCount;
							}

							using( Bitmap bitmap = new Bitmap( Bitmap, Bitmap.Width / imageWidthCount, Bitmap.Height / imageHeightCount ) )
							using( Graphics graphics = Graphics.FromImage( bitmap ) )
							{
								graphics.DrawImage( Bitmap, new Rectangle( Point.Empty, bitmap.Size ),
									x, y, bitmap.Width, bitmap.Height, System.Drawing.GraphicsUnit.Pixel );

								imageBitmap = ( Bitmap )bitmap.Clone();
							}
						}
						else
							imageBitmap = Bitmap;

						if( Transparent )
						{
							Color color = this.TransparentColor;
							if( color == Color.Empty )
								color = Color.Fuchsia;

							imageBitmap.MakeTransparent( color );
						}
					}
					else
						imageBitmap = imageBitmap32;

					// Glyph transparency is controlled separately by GlyphTransparent, with the
					// same Fuchsia default.
					if( ( glyphBitmap != null ) && ( GlyphTransparent ) )
					{
						if( TransparentColor != Color.Empty )
							glyphBitmap.MakeTransparent( TransparentColor );
						else
							glyphBitmap.MakeTransparent( Color.Fuchsia);
					}

					// SizingType selects the skin type. Stretch and Tile write margins and an
					// optional glyph; TrueSize writes ".Alignment" instead of margins and never
					// writes a glyph.
					switch( SizingType )
					{
						case ImageStyle.Stretch:
						{
							if( GlyphType == SystemTheme.GlyphStyle.None )
								writer.AddResource( name, "StretchImageSkin" );
							else
							{
								writer.AddResource( name, "StretchImageGlyphSkin" );
								writer.AddResource( name + ".Glyph", glyphBitmap );
							}

							writer.AddResource( name + ".Margins", SizingMargins.Left + "," + SizingMargins.Right + "," + SizingMargins.Top + "," + SizingMargins.Bottom );
							writer.AddResource( name + ".Image", imageBitmap );
						}
						break;

						case ImageStyle.Tile:
						{
							if( GlyphType == SystemTheme.GlyphStyle.None )
								writer.AddResource( name, "TileImageSkin" );
							else
							{
								writer.AddResource( name, "TileImageGlyphSkin" );
								writer.AddResource( name + ".Glyph", glyphBitmap );
							}

							writer.AddResource( name + ".Margins", SizingMargins.Left + "," + SizingMargins.Right + "," + SizingMargins.Top + "," + SizingMargins.Bottom );
							writer.AddResource( name + ".Image", imageBitmap );
						}
						break;

						case ImageStyle.TrueSize:
						{
							writer.AddResource( name, "TrueSizeImageSkin" );
							writer.AddResource( name + ".Alignment", ContentAlignment );
							writer.AddResource( name + ".Image", imageBitmap );
						}
						break;
					}

					// Only a false MirrorImage gets an entry.
					if( !MirrorImage )
						writer.AddResource( name + ".MirrorImage", false );

					// All-zero content margins fall back to the sizing margins before writing, so
					// ".ContentMargins" is never written as 0,0,0,0 while sizing margins exist.
					if( SaveContentMargins )
					{
						if( ( ContentMargins.Left == 0 ) && ( ContentMargins.Top == 0 ) &&
							( ContentMargins.Bottom == 0 ) && ( ContentMargins.Right == 0 ) )
							ContentMargins = SizingMargins;

						writer.AddResource( name + ".ContentMargins", ContentMargins.Left + "," + ContentMargins.Right + "," + ContentMargins.Top + "," + ContentMargins.Bottom );
					}

					return;
				}

				// Color-only skins. Solid writes the Borders flags as text, the border color, and
				// FillColor or, if that is Empty, FillColorHint. VertGradient writes both colors
				// and ContentMargins rather than SizingMargins. BorderSize is not written by
				// either branch.
				if( BackgroundType == BackgroundType.BorderFill )
				{
					if( FillType == FillStyle.None )
						FillType = FillStyle.Solid;

					switch( FillType )
					{

						case FillStyle.Solid:
							writer.AddResource( name, "SolidSkin" );
							writer.AddResource( name + ".Borders", Borders.ToString() );
							writer.AddResource( name + ".BorderColor", BorderColor );
							if( FillColor != Color.Empty )
								writer.AddResource( name + ".FillColor", FillColor );
							else
								writer.AddResource( name + ".FillColor", FillColorHint );
							break;

						case FillStyle.VertGradient:
							writer.AddResource( name, "GradientSkin" );
							writer.AddResource( name + ".GradientStyle", "VerticalGradient" );
							writer.AddResource( name + ".Color1", GradientColor1 );
							writer.AddResource( name + ".Color2", GradientColor2 );
							writer.AddResource( name + ".Margins", ContentMargins.Left + "," + ContentMargins.Right + "," + ContentMargins.Top + "," + ContentMargins.Bottom );
							break;

					}
					return;
				}
			}
		}
		#endregion

		/// <summary>
		/// True only when uxtheme reports an active theme. Any exception from the native call, for
		/// example on systems without uxtheme.dll, yields false instead of propagating.
		/// </summary>
		internal static bool IsAvailable
		{
			get
			{
				try
				{
					return IsThemeActive();
				}
				catch(Exception)
				{
					return false;
				}
			}
		}

		/// <summary>
		/// Maps the scheme name from GetCurrentThemeName through exact, case-sensitive matches. The
		/// return value of the native call is not checked, so a failed call leaves the buffer empty
		/// and gives Other.
		/// </summary>
		internal static SystemTheme.ColorSchemes GetCurrentColorScheme()
		{
			if(IsAvailable == false)
				return SystemTheme.ColorSchemes.None;

			int maxLength = FORMAT_MESSAGE_FROM_STRING;
			StringBuilder themePath = new StringBuilder(maxLength);
			int maxColorChars = 256;
			StringBuilder colorName = new StringBuilder(maxColorChars);
			int maxSizeChars = 256;
			StringBuilder sizeName = new StringBuilder(maxSizeChars);
			GetCurrentThemeName(themePath, maxLength, colorName, maxColorChars, sizeName, maxSizeChars);

			switch( colorName.ToString() )
			{
				case "NormalColor":
					return SystemTheme.ColorSchemes.Blue;

				case "HomeStead":
					return SystemTheme.ColorSchemes.OliveGreen;

				case "Metallic":
					return SystemTheme.ColorSchemes.Silver;
			}

			return SystemTheme.ColorSchemes.Other;
		}

		/// <summary>
		/// Builds the resource file name and creates its folder when needed:
		/// <p>%TEMP%\Xceed.UI.WindowsXP\v%Version%\v1.4.%theme%.%color%.%size%.%DPI%dpi.resources</p> 
		/// <p>Theme, Color, Size are obtained with method GetCurrentThemeName of dll uxtheme.dll</p> 
		/// </summary>
		/// <returns>Returns resource file name</returns>
		internal static string GetResourcesFileName()
		{
			if( !IsAvailable )
				return string.Empty;

			int maxLength = FORMAT_MESSAGE_FROM_STRING;
			StringBuilder themePath = new StringBuilder( maxLength );
			int maxColorChars = 256;
			StringBuilder colorName = new StringBuilder( maxColorChars );
			int maxSizeChars = 256;
			StringBuilder sizeName = new StringBuilder( maxSizeChars );
			GetCurrentThemeName( themePath, maxLength, colorName, maxColorChars, sizeName, maxSizeChars );


			// computing folder
			string folder = System.IO.Path.Combine( System.IO.Path.GetTempPath(), "Xceed.UI.WindowsXP" + System.IO.Path.DirectorySeparatorChar + "v" + Xceed.Utils.SystemTypes.ObjectType.Assembly.GetName().Version.ToString() );

			// Created only when missing. The three catches differ only in message; IO and security
			// errors are checked before the general case.
			if( !System.IO.Directory.Exists( folder ) )
			{
				try
				{
					System.IO.Directory.CreateDirectory( folder );
				}
				catch( System.IO.IOException except )
				{
					throw new UIException( "Unable to create the resource file in " + folder, except );
				}
				catch( System.Security.SecurityException except )
				{
					throw new UIException( "Insufficient permissions to create the resource file in " + folder, except );
				}
				catch( Exception except )
				{
					throw new UIException( "An unexpected error occurred while creating the resource file in " + folder, except );
				}
			}

			// bulding file name
			return System.IO.Path.Combine( folder, "v1.4." + System.IO.Path.GetFileNameWithoutExtension( themePath.ToString() ) + "." + colorName.ToString() + "." + sizeName.ToString() + "." + SystemTheme.GetScreenDepth().ToString() + "dpi.resources" );
		}


		/// <summary>
		/// Rebuilds the cache file for the current theme. Order matters: the theme library is
		/// opened first and stays loaded until the end, because bitmaps are loaded from it by name
		/// inside the part loop. ShellStyle's UI text is read and freed early, since only its text
		/// is kept. The old cache file is deleted before the writer recreates it, and the writer
		/// must be closed before the library is freed.
		/// </summary>
		internal static void SaveSystemTheme()
		{
			if( !IsAvailable )
				return;

			int maxLength = FORMAT_MESSAGE_FROM_STRING;
			StringBuilder themePath = new StringBuilder(maxLength);
			int maxColorChars = 256;
			StringBuilder colorName = new StringBuilder(maxColorChars);
			int maxSizeChars = 256;
			StringBuilder sizeName = new StringBuilder(maxSizeChars);
			IntPtr hinst = IntPtr.Zero;
			GetCurrentThemeName(themePath, maxLength, colorName, maxColorChars, sizeName, maxSizeChars);

			// Opens the theme file as a data file. A zero handle means it could not be mapped, and
			// the method stops with an exception naming the path.
			hinst = LoadLibraryEx(themePath, IntPtr.Zero, LOAD_IGNORE_CODE_AUTHZ_LEVEL | DONT_RESOLVE_DLL_REFERENCES | LOAD_LIBRARY_AS_DATAFILE );
			if (hinst == IntPtr.Zero)
				throw new UIException("Unable to load the theme library : " + themePath.ToString());

			// ShellStyle.dll is looked up next to the theme file under Shell\<color>; for color
			// "NormalColor" the path ends in "\Shell\NormalColor\ShellStyle.dll".
			String uiFileName = System.IO.Path.GetDirectoryName( themePath.ToString() ) + @"\Shell\" + colorName.ToString() + @"\ShellStyle.dll";
			IntPtr uiHIst = IntPtr.Zero;
			try
			{
				// LoadLibraryEx reports failure through a zero handle, not an exception, so this
				// catch only wraps exceptions raised by the call itself.
				uiHIst = LoadLibraryEx(new StringBuilder(uiFileName), IntPtr.Zero, LOAD_IGNORE_CODE_AUTHZ_LEVEL | DONT_RESOLVE_DLL_REFERENCES | LOAD_LIBRARY_AS_DATAFILE );
			}
			catch(Exception ex)
			{
				throw new UIException("Unable to load the ShellStyle.dll library from " + uiFileName, ex );
			}

			// The UIFILE text is lowercased with the invariant culture, so every later style
			// lookup uses lowercase literals. The handle is freed at once; LoadBitmapFromDLL
			// reopens the DLL by path when it needs bitmaps.
			string uiResourcesData = LoadResourcesData(uiHIst, "UIFILE", "#1").ToLower(CultureInfo.InvariantCulture);
			FreeLibrary(uiHIst);


			// Any existing cache file is removed so the ResourceWriter starts from an empty file.
			string fullFileName = GetResourcesFileName();

			if( File.Exists( fullFileName ) )
				File.Delete( fullFileName );

			// Color and size names come as comma lists. A name that matches no entry, compared
			// case-sensitively, leaves its index at 0, so the first color or size is used.
			string[] colorNames = LoadResourcesData(hinst,"COLORNAMES","#1").Split(new char[]{','});
			string[] sizeNames = LoadResourcesData(hinst,"SIZENAMES","#1").Split(new char[]{','});
			int colorIndex = 0;
			int sizeIndex = 0;
			for(int i=0 ; i<colorNames.Length ; i++)
			{
				if( colorNames[i] == colorName.ToString() )
				{
					colorIndex = i;
					break;
				}
			}
			for(int i=0 ; i<sizeNames.Length ; i++)
			{
				if( sizeNames[i] == sizeName.ToString() )
				{
					sizeIndex = i;
					break;
				}
			}
			// Row-major index into FILERESNAMES. Example: 2 sizes, color index 1 and size index 1
			// give 1*2+1 = 3, the fourth name.
			int fileID = colorIndex * sizeNames.Length + sizeIndex;

			string[] fileResNames = LoadResourcesData(hinst,"FILERESNAMES","#1").Split(new char[]{','});
			// The INI-like text for this color and size, lowercased; every section and key literal
			// below is lowercase to match it.
			string fileContent = LoadResourcesData(hinst,"TEXTFILE",fileResNames[fileID]).ToLower(CultureInfo.InvariantCulture);

			string line = string.Empty;
			string id = string.Empty;
			string value = string.Empty;
			bool biasedSection = false;
			int biasedSectionIndex = 0;
			// Collects each converted skin keyed by its part; the table is cleared once both
			// passes are done.
			Hashtable systemSkinsByName = new Hashtable();

			int imageCount = 0;
			// The writer creates the file at the cache path, and its contents reach the disk when
			// Close is called at the end.
			IResourceWriter skinWriter = new ResourceWriter( fullFileName );
			// Two fixed text entries open the file before any skin.
			skinWriter.AddResource( "(About)", "For use exclusively with Xceed Editors for the .NET Framework. http://www.vendor.example" );
			skinWriter.AddResource( "(Copyright)", "Copyright 2002-2007 Xceed Software Inc." );

			// Enum.GetNames returns names in value order, so parts are processed in declaration
			// order.
			string[] enumsNames = Enum.GetNames( typeof( ThemePart ) );
			for( int m = 0; m < enumsNames.Length; m++ )
			{
				ThemePart parts = ( ThemePart )Enum.Parse( typeof( ThemePart ), enumsNames[ m ] );

				// Per-part state is reset. Despite its name, imageCount holds the frame index, not
				// a frame count.
				imageCount = 0;
				biasedSectionIndex = 0;
				line = string.Empty;
				biasedSection = false;
				switch( parts )
				{
					// These parts are not taken from the theme text; the ThemePartEx pass writes
					// their names instead.
					case ThemePart.None:
					case ThemePart.NormalGroupHeaderBackground:
					case ThemePart.NormalGroupPanelBackground:
					case ThemePart.SpecialGroupHeaderBackground:
					case ThemePart.ExplorerTaskPaneBackground:
					case ThemePart.SpecialGroupPanelBackground:
						continue;
				}


				SystemSkin skin = new SystemSkin();

				// Maps each part to its lowercase INI section and frame index. Parts that share a
				// section share one image strip and differ only in frame: ToolChecked uses frame 4
				// and ToolCheckedOver frame 5, skipping 3. Biased parts take their bitmap by
				// integer ID from ShellStyle.dll instead of the theme file.
				switch( parts )
				{
					case ThemePart.Button:		line = "button.pushbutton";		break;
					case ThemePart.ButtonOver:	line = "button.pushbutton";		imageCount = 1;	break;
					case ThemePart.ButtonDown:	line = "button.pushbutton";		imageCount = 2;	break;
					case ThemePart.ButtonDisabled:	line = "button.pushbutton";	imageCount = 3;	break;
					case ThemePart.ButtonFocused:	line = "button.pushbutton";	imageCount = 4;	break;
					case ThemePart.ExplorerBarToolBarButton:			line = "explorerbar::toolbar.button";	break;
					case ThemePart.ExplorerBarToolBarButtonOver:		line = "explorerbar::toolbar.button";	imageCount = 1;	break;
					case ThemePart.ExplorerBarToolBarButtonDown:		line = "explorerbar::toolbar.button";	imageCount = 2;	break;
					case ThemePart.ExplorerBarToolBarButtonDisabled:	line = "explorerbar::toolbar.button";	imageCount = 3;	break;
					case ThemePart.ExplorerBarToolBarButtonFocused:		line = "explorerbar::toolbar.button";	imageCount = 4;	break;

					case ThemePart.RebarBackground:		line = "rebar";		break;

					// Biased sections: the number is used as the bitmap resource ID passed to
					// LoadBitmapFromDLL, and sizing margins from the section are ignored.
					case ThemePart.NormalGroupCollapse:		line = "explorerbar.normalgroupcollapse";		biasedSection = true;	biasedSectionIndex = 100;	break;
					case ThemePart.NormalGroupCollapseOver:	line = "explorerbar.normalgroupcollapse";		biasedSection = true;	biasedSectionIndex = 101;	break;
					case ThemePart.NormalGroupExpand:		line = "explorerbar.normalgroupexpand";		biasedSection = true;	biasedSectionIndex = 102;	break;
					case ThemePart.NormalGroupExpandOver:	line = "explorerbar.normalgroupexpand";		biasedSection = true;	biasedSectionIndex = 103;	break;
					case ThemePart.SpecialGroupCollapse:	line = "explorerbar.specialgroupcollapse";	biasedSection = true;	biasedSectionIndex = 104;	break;
					case ThemePart.SpecialGroupCollapseOver:line = "explorerbar.specialgroupcollapse";	biasedSection = true;	biasedSectionIndex = 105;	break;
					case ThemePart.SpecialGroupExpand:		line = "explorerbar.specialgroupexpand";		biasedSection = true;	biasedSectionIndex = 106;	break;
					case ThemePart.SpecialGroupExpandOver:	line = "explorerbar.specialgroupexpand";		biasedSection = true;	biasedSectionIndex = 107;	break;

					// The only part whose content margins are also written.
					case ThemePart.ProgressBar:	skin.SaveContentMargins = true;	
												line = "progress.bar";			
												break;

					case ThemePart.ListBoxBorder:			line = "listbox";		break;
					case ThemePart.TextBoxBorder			: line = "edit";		break;
					
					case ThemePart.ComboBoxBorder		:	line = "combobox";	break;
					// Starts as a border-and-fill skin; a "bgtype" key in the "combobox(disabled)"
					// section would still override it.
					case ThemePart.ComboBoxBorderDisabled:	skin.BackgroundType = BackgroundType.BorderFill; skin.BorderSize = 0;
																				line = "combobox(disabled)";	break;
					case ThemePart.ComboBoxButton		:	line = "combobox.dropdownbutton";	break;
					case ThemePart.ComboBoxButtonOver	:	line = "combobox.dropdownbutton";	imageCount = 1;	break;
					case ThemePart.ComboBoxButtonDown	:	line = "combobox.dropdownbutton";	imageCount = 2;	break;
					case ThemePart.ComboBoxButtonDisabled:	line = "combobox.dropdownbutton";	imageCount = 3;	break;

					case ThemePart.ProgressChunk:			line = "progress.chunk";	break;

					case ThemePart.StatusBarBackground	:				line = "status";	break;
					case ThemePart.StatusBarGripperPanel:				line = "status.gripperpane";	break;
					// The preset BottomRight alignment keeps its horizontal part when a "valign"
					// key changes only the vertical part.
					case ThemePart.StatusBarGripper		:					line = "status.gripper";
																			skin.ContentAlignment = ContentAlignment.BottomRight;
																			break;

					case ThemePart.Tool					:				line = "toolbar.button";	break;
					case ThemePart.ToolOver				:				line = "toolbar.button";	imageCount = 1;	break;
					case ThemePart.ToolDown				:				line = "toolbar.button";	imageCount = 2;	break;
					case ThemePart.ToolChecked			:				line = "toolbar.button";	imageCount = 4;	break;
					case ThemePart.ToolCheckedOver		:				line = "toolbar.button";	imageCount = 5;	break;
					case ThemePart.ToolMixed			:				line = "toolbar.splitbutton";	imageCount = 0;	break;
					case ThemePart.ToolMixedOver		:				line = "toolbar.splitbutton";	imageCount = 1;	break;
					case ThemePart.ToolMixedDown		:				line = "toolbar.splitbutton";	imageCount = 2;	break;
					case ThemePart.ToolMixedDropDown	:				line = "toolbar.splitbuttondropdown";	imageCount = 0;	break;
					case ThemePart.ToolMixedDropDownOver:				line = "toolbar.splitbuttondropdown";	imageCount = 1;	break;
					case ThemePart.ToolMixedDropDownDown:				line = "toolbar.splitbuttondropdown";	imageCount = 2;	break;
					case ThemePart.Panel:			line = "status.pane";	break;
					case ThemePart.TabEdge:			line = "tab.pane";	break;
					case ThemePart.TabBackground:	line = "tab.body";	break;
					case ThemePart.TreeExpand	: line = "treeview.glyph";	imageCount = 0;	break;
					case ThemePart.TreeCollapse : line = "treeview.glyph";	imageCount = 1;	break;

					case ThemePart.ShortcutBarHeaderBackground	:	line = "header";	break;
					case ThemePart.ShortcutBarHeaderItem		:	line = "header.headeritem";	imageCount = 0;	break;
					case ThemePart.ShortcutBarHeaderItemOver	:	line = "header.headeritem";	imageCount = 1;	break;
					case ThemePart.ShortcutBarHeaderItemDown	:	line = "header.headeritem";	imageCount = 2;	break;

					case ThemePart.ToolSeparator			:	line = "toolbar.separator";	break;
					case ThemePart.ToolSeparatorVertical	:	line = "toolbar.separatorvert";	break;

					case ThemePart.ScrollUpButton				:	line = "scrollbar.arrowbtn";	imageCount = 0;	break;
					case ThemePart.ScrollUpButtonOver			:	line = "scrollbar.arrowbtn";	imageCount = 1;	break;
					case ThemePart.ScrollUpButtonDown			:	line = "scrollbar.arrowbtn";	imageCount = 2;	break;
					case ThemePart.ScrollUpButtonDisabled		:	line = "scrollbar.arrowbtn";	imageCount = 3;	break;
					case ThemePart.ScrollDownButton				:	line = "scrollbar.arrowbtn";	imageCount = 4;	break;
					case ThemePart.ScrollDownButtonOver			:	line = "scrollbar.arrowbtn";	imageCount = 5;	break;
					case ThemePart.ScrollDownButtonDown			:	line = "scrollbar.arrowbtn";	imageCount = 6;	break;
					case ThemePart.ScrollDownButtonDisabled		:	line = "scrollbar.arrowbtn";	imageCount = 7;	break;
					case ThemePart.ScrollLeftButton				:	line = "scrollbar.arrowbtn";	imageCount = 8;	break;
					case ThemePart.ScrollLeftButtonOver			:	line = "scrollbar.arrowbtn";	imageCount = 9;	break;
					case ThemePart.ScrollLeftButtonDown			:	line = "scrollbar.arrowbtn";	imageCount = 10;break;
					case ThemePart.ScrollLeftButtonDisabled		:	line = "scrollbar.arrowbtn";	imageCount = 11;break;
					case ThemePart.ScrollRightButton			:	line = "scrollbar.arrowbtn";	imageCount = 12;break;
					case ThemePart.ScrollRightButtonOver		:	line = "scrollbar.arrowbtn";	imageCount = 13;break;
					case ThemePart.ScrollRightButtonDown		:	line = "scrollbar.arrowbtn";	imageCount = 14;break;
					case ThemePart.ScrollRightButtonDisabled	:	line = "scrollbar.arrowbtn";	imageCount = 15;break;

					case ThemePart.ScrollShaft					:	line = "scrollbar.lowertrackhorz";	imageCount = 0;	break;
					case ThemePart.ScrollShaftOver				:	line = "scrollbar.lowertrackhorz";	imageCount = 1;	break;
					case ThemePart.ScrollShaftDown				:	line = "scrollbar.lowertrackhorz";	imageCount = 2;	break;
					case ThemePart.ScrollShaftDisabled			:	line = "scrollbar.lowertrackhorz";	imageCount = 3;	break;
					case ThemePart.ScrollShaftVertical			:	line = "scrollbar.lowertrackvert";	imageCount = 0;	break;
					case ThemePart.ScrollShaftVerticalOver		:	line = "scrollbar.lowertrackvert";	imageCount = 1;	break;
					case ThemePart.ScrollShaftVerticalDown		:	line = "scrollbar.lowertrackvert";	imageCount = 2;	break;
					case ThemePart.ScrollShaftVerticalDisabled	:	line = "scrollbar.lowertrackvert";	imageCount = 3;	break;

					case ThemePart.ScrollThumb					:	line = "scrollbar.thumbbtnhorz";	imageCount = 0;	break;
					case ThemePart.ScrollThumbOver				:	line = "scrollbar.thumbbtnhorz";	imageCount = 1;	break;
					case ThemePart.ScrollThumbDown				:	line = "scrollbar.thumbbtnhorz";	imageCount = 2;	break;
					case ThemePart.ScrollThumbDisabled			:	line = "scrollbar.thumbbtnhorz";	imageCount = 3;	break;
					case ThemePart.ScrollThumbVertical			:	line = "scrollbar.thumbbtnvert";	imageCount = 0;	break;
					case ThemePart.ScrollThumbVerticalOver		:	line = "scrollbar.thumbbtnvert";	imageCount = 1;	break;
					case ThemePart.ScrollThumbVerticalDown		:	line = "scrollbar.thumbbtnvert";	imageCount = 2;	break;
					case ThemePart.ScrollThumbVerticalDisabled	:	line = "scrollbar.thumbbtnvert";	imageCount = 3;	break;

					case ThemePart.ScrollGripper				:	line = "scrollbar.gripperhorz";		imageCount = 0;	break;
					case ThemePart.ScrollGripperOver			:	line = "scrollbar.gripperhorz";		imageCount = 1;	break;
					case ThemePart.ScrollGripperDown			:	line = "scrollbar.gripperhorz";		imageCount = 2;	break;
					case ThemePart.ScrollGripperDisabled		:	line = "scrollbar.gripperhorz";		imageCount = 3;	break;
					case ThemePart.ScrollGripperVertical		:	line = "scrollbar.grippervert";		imageCount = 0;	break;
					case ThemePart.ScrollGripperVerticalOver	:	line = "scrollbar.grippervert";		imageCount = 1;	break;
					case ThemePart.ScrollGripperVerticalDown	:	line = "scrollbar.grippervert";		imageCount = 2;	break;
					case ThemePart.ScrollGripperVerticalDisabled:	line = "scrollbar.grippervert";		imageCount = 3;	break;

					case ThemePart.ScrollBarSizeBox				:	line = "scrollbar.sizebox";				
																	skin.ContentAlignment = ContentAlignment.BottomRight;
																	break;
					case ThemePart.CheckBox						:	line = "button.checkbox";				imageCount = 0;	break;
					case ThemePart.CheckBoxOver					:	line = "button.checkbox";				imageCount = 1; break;
					case ThemePart.CheckBoxDown					:	line = "button.checkbox";				imageCount = 2; break;
					case ThemePart.CheckBoxDisabled				:	line = "button.checkbox";				imageCount = 3; break;
					case ThemePart.CheckBoxChecked				:	line = "button.checkbox";				imageCount = 4;	break;
					case ThemePart.CheckBoxCheckedOver			:	line = "button.checkbox";				imageCount = 5; break;
					case ThemePart.CheckBoxCheckedDown			:	line = "button.checkbox";				imageCount = 6; break;
					case ThemePart.CheckBoxCheckedDisabled		:	line = "button.checkbox";				imageCount = 7; break;
					case ThemePart.CheckBoxMixed				:	line = "button.checkbox";				imageCount = 8;	break;
					case ThemePart.CheckBoxMixedOver			:	line = "button.checkbox";				imageCount = 9;	break;
					case ThemePart.CheckBoxMixedDown			:	line = "button.checkbox";				imageCount = 10; break;
					case ThemePart.CheckBoxMixedDisabled		:	line = "button.checkbox";				imageCount = 11; break;
					case ThemePart.RadioButton					:	line = "button.radiobutton";			imageCount = 0;	break;
					case ThemePart.RadioButtonOver				:	line = "button.radiobutton";			imageCount = 1; break;
					case ThemePart.RadioButtonDown				:	line = "button.radiobutton";			imageCount = 2; break;
					case ThemePart.RadioButtonDisabled			:	line = "button.radiobutton";			imageCount = 3; break;
					case ThemePart.RadioButtonChecked			:	line = "button.radiobutton";			imageCount = 4;	break;
					case ThemePart.RadioButtonCheckedOver		:	line = "button.radiobutton";			imageCount = 5; break;
					case ThemePart.RadioButtonCheckedDown		:	line = "button.radiobutton";			imageCount = 6; break;
					case ThemePart.RadioButtonCheckedDisabled	:	line = "button.radiobutton";			imageCount = 7; break;
					case ThemePart.GroupBox						:	line = "button.groupbox";				break;
					case ThemePart.WindowHelpButton				:		line = "window.helpbutton";	imageCount = 0;	skin.BorderSize = 0;	break;
					case ThemePart.WindowHelpButtonOver			:		line = "window.helpbutton";	imageCount = 1;	skin.BorderSize = 0;	break;
					case ThemePart.WindowHelpButtonDown			:		line = "window.helpbutton";	imageCount = 2;	skin.BorderSize = 0;	break;
					case ThemePart.WindowHelpButtonDisabled		:		line = "window.helpbutton";	imageCount = 3;	skin.BorderSize = 0;	break;
					case ThemePart.WindowHelpButtonFocused		:		line = "window.helpbutton";	imageCount = 4;	skin.BorderSize = 0;	break;
					
					case ThemePart.WindowCaptionButton			:		line = "window.maxbutton";	imageCount = 0;	skin.BorderSize = 0;	break;
					case ThemePart.WindowCaptionButtonOver		:		line = "window.maxbutton";	imageCount = 1;	skin.BorderSize = 0;	break;
					case ThemePart.WindowCaptionButtonDown		:		line = "window.maxbutton";	imageCount = 2;	skin.BorderSize = 0;	break;
					case ThemePart.WindowCaptionButtonDisabled	:		line = "window.maxbutton";	imageCount = 3;	skin.BorderSize = 0;	break;
					case ThemePart.WindowCaptionButtonFocused	:		line = "window.maxbutton";	imageCount = 4;	skin.BorderSize = 0;	break;
					
					case ThemePart.WindowCloseButton			:		line = "window.closebutton";	imageCount = 0;	skin.BorderSize = 0;	break;
					case ThemePart.WindowCloseButtonOver		:		line = "window.closebutton";	imageCount = 1;	skin.BorderSize = 0;	break;
					case ThemePart.WindowCloseButtonDown		:		line = "window.closebutton";	imageCount = 2;	skin.BorderSize = 0;	break;
					case ThemePart.WindowCloseButtonDisabled	:		line = "window.closebutton";	imageCount = 3;	skin.BorderSize = 0;	break;
					case ThemePart.WindowCloseButtonFocused		:		line = "window.closebutton";	imageCount = 4;	skin.BorderSize = 0;	break;

					case ThemePart.ToolBarHorizontalChevron		:		line = "rebar.chevron";	imageCount = 0;	skin.BorderSize = 0;	break;
					case ThemePart.ToolBarHorizontalChevronOver	:		line = "rebar.chevron";	imageCount = 1;	skin.BorderSize = 0;	break;
					case ThemePart.ToolBarHorizontalChevronDown	:		line = "rebar.chevron";	imageCount = 2;	skin.BorderSize = 0;	break;
					case ThemePart.ToolBarHorizontalChevronDisabled	:	line = "rebar.chevron";	imageCount = 3;	skin.BorderSize = 0;	break;

					case ThemePart.ToolBarVerticalChevron		:		line = "rebar.chevronvert";	imageCount = 0;	skin.BorderSize = 0;	break;
					case ThemePart.ToolBarVerticalChevronOver	:		line = "rebar.chevronvert";	imageCount = 1;	skin.BorderSize = 0;	break;
					case ThemePart.ToolBarVerticalChevronDown	:		line = "rebar.chevronvert";	imageCount = 2;	skin.BorderSize = 0;	break;
					case ThemePart.ToolBarVerticalChevronDisabled	:	line = "rebar.chevronvert";	imageCount = 3;	skin.BorderSize = 0;	break;

					case ThemePart.SpinUpButton			:	line = "spin.up";	imageCount = 0;	break;
					case ThemePart.SpinUpButtonOver		:	line = "spin.up";	imageCount = 1; break;
					case ThemePart.SpinUpButtonDown		:	line = "spin.up";	imageCount = 2; break;
					case ThemePart.SpinUpButtonDisabled	:	line = "spin.up";	imageCount = 3; break;

					case ThemePart.SpinDownButton		:	line = "spin.down";	imageCount = 0;	break;
					case ThemePart.SpinDownButtonOver	:	line = "spin.down";	imageCount = 1; break;
					case ThemePart.SpinDownButtonDown	:	line = "spin.down";	imageCount = 2; break;
					case ThemePart.SpinDownButtonDisabled:	line = "spin.down";	imageCount = 3; break;

					case ThemePart.SpinLeftButton		:	line = "spin.downhorz";	imageCount = 0;	break;
					case ThemePart.SpinLeftButtonOver	:	line = "spin.downhorz";	imageCount = 1; break;
					case ThemePart.SpinLeftButtonDown	:	line = "spin.downhorz";	imageCount = 2; break;
					case ThemePart.SpinLeftButtonDisabled:	line = "spin.downhorz";	imageCount = 3; break;

					case ThemePart.SpinRightButton		:	line = "spin.uphorz";	imageCount = 0;	break;
					case ThemePart.SpinRightButtonOver	:	line = "spin.uphorz";	imageCount = 1; break;
					case ThemePart.SpinRightButtonDown	:	line = "spin.uphorz";	imageCount = 2; break;
					case ThemePart.SpinRightButtonDisabled:	line = "spin.uphorz";	imageCount = 3; break;
				}

				// The frame index goes into ImageID before parsing, so an "imagecount" key in the
				// section decides whether slicing happens.
				skin.ImageID = imageCount;

				// build image stream
				int pos = fileContent.IndexOf("[" + line + "]");
				if (pos > 0)
				{
					// Skips the brackets and the name: for "[rebar]" found at 10, pos becomes 10 +
					// 5 + 2 = 17.
					pos += line.Length + 2;
					int pos2 = fileContent.IndexOf("[", pos);
					if (pos2 < 0)
						pos2 = fileContent.Length;

					string params1 = fileContent.Substring(pos, pos2 - pos);
					// Splitting on both CR and LF leaves empty entries between them; they contain
					// no "=" and are skipped.
					string[] params1Array = params1.Split(new char[]{'\n', '\r'});

					foreach(string param in params1Array)
					{
						string paramLine = string.Empty;
						// Text from the first ";" onward is dropped as a comment.
						if( param.IndexOf( ";" ) > 0 )
							paramLine = param.Substring( 0, param.IndexOf( ";" ) );
						else
							paramLine = param;

						int eqpos = paramLine.IndexOf("=");
						if (eqpos > 0)
						{
							string name = paramLine.Substring(0, eqpos).Trim();
							string val = paramLine.Substring(eqpos + 1).Trim();

							Bitmap bitmap = null;
							string[] pathParams = null;
							IntPtr hImage = IntPtr.Zero;

							// Values split on commas, or on spaces when there is no comma, so "0,
							// 0, 255" and "0 0 255" both give three parts. Convert.ToInt32 accepts
							// the surrounding spaces. A part that is not a number throws out of
							// SaveSystemTheme.
							pathParams = val.Split(new char[]{','});

							if (val.IndexOf(',') == -1)
								pathParams = val.Split(new char[]{' '});

							switch (name)
							{
								// Unrecognized values leave the field as it was, which for a new
								// skin is BackgroundType.None.
								case "bgtype":
									switch (val)
									{
										case "borderfill":	skin.BackgroundType = BackgroundType.BorderFill;	break;
										case "imagefile":	skin.BackgroundType = BackgroundType.ImageFile;		break;
									}
									break;

								// In a biased section the path is ignored and the bitmap comes by
								// ID from ShellStyle.dll. Otherwise backslashes and dots become
								// underscores to form the resource name, so "images\foo.bmp" is
								// looked up as "images_foo_bmp".
								case "imagefile":
									if (biasedSection)
									{
										skin.Bitmap = LoadBitmapFromDLL(uiFileName, biasedSectionIndex);
									}
									else
									{
										StringBuilder fileName = new StringBuilder(val);
										fileName.Replace('\\', '_');
										fileName.Replace('.', '_');
										hImage = LoadBitmap(hinst, fileName);

										if (hImage != IntPtr.Zero)
										{
											// FromHbitmap makes a managed copy, so the GDI handle
											// can be deleted right away.
											bitmap = Bitmap.FromHbitmap(hImage);
											Xceed.Utils.Win32.Gdi32.DeleteObject( hImage );
											skin.Bitmap = bitmap;
										}
									}

									break;

								case "bordercolorhint":
									// Color keys need exactly three parts; any other count leaves
									// the color Empty. Color.FromArgb throws for a component
									// outside 0..255.
									if (pathParams.GetLength(0) == 3)
									{
										skin.BorderColorHint = Color.FromArgb(Convert.ToInt32(pathParams[0], CultureInfo.InvariantCulture),
																				Convert.ToInt32(pathParams[1], CultureInfo.InvariantCulture),
																				Convert.ToInt32(pathParams[2], CultureInfo.InvariantCulture));
									}
									break;

								case "contentmargins":
									// Negative margins are clamped to zero. The four values go to
									// the constructor in file order, which is also the order
									// ConvertToResources writes them back.
									if (pathParams.GetLength(0) == 4)
									{
										skin.ContentMargins = new Margins(Math.Max(Convert.ToInt32(pathParams[0], CultureInfo.InvariantCulture), 0),
																			Math.Max(Convert.ToInt32(pathParams[1], CultureInfo.InvariantCulture), 0),
																			Math.Max(Convert.ToInt32(pathParams[2], CultureInfo.InvariantCulture), 0),
																			Math.Max(Convert.ToInt32(pathParams[3], CultureInfo.InvariantCulture), 0));
									}
									break;

								case "fillcolorhint":
									if (pathParams.GetLength(0) == 3)
									{
										skin.FillColorHint = Color.FromArgb(Convert.ToInt32(pathParams[0], CultureInfo.InvariantCulture),
																			Convert.ToInt32(pathParams[1], CultureInfo.InvariantCulture),
																			Convert.ToInt32(pathParams[2], CultureInfo.InvariantCulture));
									}
									break;

								case "font":
									if (pathParams.GetLength(0) == 2)
									{
										// The point size is parsed as an integer, then cast to
										// float.
										skin.Font = new Font(pathParams[0], (float)Convert.ToInt32(pathParams[1], CultureInfo.InvariantCulture));
									}
									break;

								case "imagecount":
									skin.ImageCount = Convert.ToInt32(val, CultureInfo.InvariantCulture);
									break;

								case "imagelayout":
									if (val == "horizontal")
										skin.ImageLayout = ImageLayout.Horizontal;
									else
										skin.ImageLayout = ImageLayout.Vertical;
									break;

								case "sizingmargins":
									// Biased sections keep zero sizing margins, because their
									// bitmap comes from ShellStyle and not from the image these
									// margins describe.
									if (!biasedSection)
									{
										if (pathParams.GetLength(0) == 4)
										{
											skin.SizingMargins = new Margins(Math.Max(Convert.ToInt32(pathParams[0], CultureInfo.InvariantCulture), 0),
																		Math.Max(Convert.ToInt32(pathParams[1], CultureInfo.InvariantCulture), 0),
																		Math.Max(Convert.ToInt32(pathParams[2], CultureInfo.InvariantCulture), 0),
																		Math.Max(Convert.ToInt32(pathParams[3], CultureInfo.InvariantCulture), 0));
										}
									}
									break;

								case "sizingtype":
									switch (val)
									{
										case "stretch":		skin.SizingType = ImageStyle.Stretch;	break;
										case "tile":		skin.SizingType = ImageStyle.Tile;		break;
										case "truesize":	skin.SizingType = ImageStyle.TrueSize;	break;
									}
									break;

								case "textcolor":
									if (pathParams.GetLength(0) == 3)
									{
										skin.TextColor = Color.FromArgb(Convert.ToInt32(pathParams[0], CultureInfo.InvariantCulture),
																		Convert.ToInt32(pathParams[1], CultureInfo.InvariantCulture),
																		Convert.ToInt32(pathParams[2], CultureInfo.InvariantCulture));
									}
									break;

								// Flags are only ever set: "true" turns them on, and any other
								// value or a missing key leaves them false.
								case "transparent":									
									if (val == "true")
										skin.Transparent = true;
									break;

								case "transparentcolor":
									if (pathParams.GetLength(0) == 3)
									{
										skin.TransparentColor = Color.FromArgb(Convert.ToInt32(pathParams[0], CultureInfo.InvariantCulture),
																			Convert.ToInt32(pathParams[1], CultureInfo.InvariantCulture),
																			Convert.ToInt32(pathParams[2], CultureInfo.InvariantCulture));
									}
									break;

								case "fillcolor":
									if (pathParams.GetLength(0) == 3)
									{
										skin.FillColor = Color.FromArgb(Convert.ToInt32(pathParams[0], CultureInfo.InvariantCulture),
																			Convert.ToInt32(pathParams[1], CultureInfo.InvariantCulture),
																			Convert.ToInt32(pathParams[2], CultureInfo.InvariantCulture));
									}
									break;


								case "bordercolor":
									if (pathParams.GetLength(0) == 3)
									{
										skin.BorderColor = Color.FromArgb(Convert.ToInt32(pathParams[0], CultureInfo.InvariantCulture),
																			Convert.ToInt32(pathParams[1], CultureInfo.InvariantCulture),
																			Convert.ToInt32(pathParams[2], CultureInfo.InvariantCulture));
									}
									break;

								case "gradientratio1":
									skin.GradientRatio1 = Convert.ToInt32(val, CultureInfo.InvariantCulture);
									break;

								case "gradientcolor1":
									if (pathParams.GetLength(0) == 3)
									{
										skin.GradientColor1 = Color.FromArgb(Convert.ToInt32(pathParams[0], CultureInfo.InvariantCulture),
																			Convert.ToInt32(pathParams[1], CultureInfo.InvariantCulture),
																			Convert.ToInt32(pathParams[2], CultureInfo.InvariantCulture));
									}
									break;

								case "gradientratio2":
									skin.GradientRatio2 = Convert.ToInt32(val, CultureInfo.InvariantCulture);
									break;

								case "gradientcolor2":
									if (pathParams.GetLength(0) == 3)
									{
										skin.GradientColor2 = Color.FromArgb(Convert.ToInt32(pathParams[0], CultureInfo.InvariantCulture),
																			Convert.ToInt32(pathParams[1], CultureInfo.InvariantCulture),
																			Convert.ToInt32(pathParams[2], CultureInfo.InvariantCulture));
									}
									break;

								case "filltype":
									switch (val)
									{
										case "solid":			skin.FillType = FillStyle.Solid;		break;
										case "vertgradient":	skin.FillType = FillStyle.VertGradient;	break;
									}
									break;

								case "glyphtransparent":									
									if (val == "true")
										skin.GlyphTransparent = true;
									break;

								case "uniformsizing":									
									if (val == "true")
										skin.UniformSizing = true;
									break;

								case "sourceshrink":									
									if (val == "true")
										skin.SourceShrink = true;
									break;

								case "bordersize":
									skin.BorderSize = Convert.ToInt32(val, CultureInfo.InvariantCulture);
									break;

								case "truesizestretchmark":
									skin.TrueSizeStretchMark = Convert.ToInt32(val, CultureInfo.InvariantCulture);
									break;

								case "glyphtype":
									switch (val)
									{
										case "imageglyph":
											skin.GlyphType = GlyphStyle.ImageGlyph;
											break;
									}
									break;

								// Same naming rule as "imagefile": slashes and dots become
								// underscores before LoadBitmap looks up the name in the theme
								// library.
								case "glyphimagefile":
								{
									StringBuilder fileName = new StringBuilder(val);
									fileName.Replace('\\', '_');
									fileName.Replace('.', '_');
									hImage = LoadBitmap(hinst, fileName);

									if (hImage != IntPtr.Zero)
									{
										bitmap = Bitmap.FromHbitmap(hImage);
										Xceed.Utils.Win32.Gdi32.DeleteObject( hImage );
										skin.GlyphImage = bitmap;
									}
								}
								break;

								// Image1..Image3 are candidates; ConvertToResources picks one only
								// when no plain "imagefile" bitmap was loaded.
								case "imagefile1":
								{
									StringBuilder fileName = new StringBuilder(val);
									fileName.Replace('\\', '_');
									fileName.Replace('.', '_');
									hImage = LoadBitmap(hinst, fileName);

									if (hImage != IntPtr.Zero)
									{
										bitmap = Bitmap.FromHbitmap(hImage);
										Xceed.Utils.Win32.Gdi32.DeleteObject( hImage );
										skin.Image1 = bitmap;
									}
								}
								break;

								case "imagefile2":
								{
									StringBuilder fileName = new StringBuilder(val);
									fileName.Replace('\\', '_');
									fileName.Replace('.', '_');
									hImage = LoadBitmap(hinst, fileName);

									if (hImage != IntPtr.Zero)
									{
										bitmap = Bitmap.FromHbitmap(hImage);
										Xceed.Utils.Win32.Gdi32.DeleteObject( hImage );
										skin.Image2 = bitmap;
									}
								}
								break;

								case "imagefile3":
								{
									StringBuilder fileName = new StringBuilder(val);
									fileName.Replace('\\', '_');
									fileName.Replace('.', '_');
									hImage = LoadBitmap(hinst, fileName);

									if (hImage != IntPtr.Zero)
									{
										bitmap = Bitmap.FromHbitmap(hImage);
										Xceed.Utils.Win32.Gdi32.DeleteObject( hImage );
										skin.Image3 = bitmap;
									}
								}
								break;

								case "imageselecttype":
									if (pathParams.GetLength(0) == 2)
									{
										skin.ImageSelectType = new Size(Convert.ToInt32(pathParams[0], CultureInfo.InvariantCulture),
																		Convert.ToInt32(pathParams[1], CultureInfo.InvariantCulture));
									}
									break;

								case "truesizescalingtype":
									switch (val)
									{
										case "dpi":		skin.TrueSizeScalingType = TrueSizeScalingStyle.Dpi;	break;
										case "size":	skin.TrueSizeScalingType = TrueSizeScalingStyle.Size;	break;
									}
									break;

								case "minsize1":
									if (pathParams.GetLength(0) == 2)
									{
										skin.MinSize1 = new Size(Convert.ToInt32(pathParams[0], CultureInfo.InvariantCulture),
																Convert.ToInt32(pathParams[1], CultureInfo.InvariantCulture));
									}
									break;

								case "minsize2":
									if (pathParams.GetLength(0) == 2)
									{
										skin.MinSize2 = new Size(Convert.ToInt32(pathParams[0], CultureInfo.InvariantCulture),
																Convert.ToInt32(pathParams[1], CultureInfo.InvariantCulture));
									}
									break;

								// MinDpi values take part in the Dpi image choice;
								// ConvertToResources compares only MinDpi2 and MinDpi3.
								case "mindpi1":
									skin.MinDpi1 = Convert.ToInt32(val, CultureInfo.InvariantCulture);
									break;

								case "mindpi2":
									skin.MinDpi2 = Convert.ToInt32(val, CultureInfo.InvariantCulture);
									break;

								case "mindpi3":
									skin.MinDpi3 = Convert.ToInt32(val, CultureInfo.InvariantCulture);
									break;

								case "normalsize":
									if (pathParams.GetLength(0) == 2)
									{
										skin.NormalSize = new Size(Convert.ToInt32(pathParams[0], CultureInfo.InvariantCulture),
																Convert.ToInt32(pathParams[1], CultureInfo.InvariantCulture));
									}
									break;

								// Replaces only the vertical part of the current alignment and
								// keeps the horizontal part. Example: the preset BottomRight with
								// "center" becomes MiddleRight. A value naming the current row, or
								// an unknown value, leaves it unchanged.
								case "valign":
									bool top = false, center = false, bottom = false;
									switch (val)
									{
										case "top":		top = true;		break;
										case "center":	center = true;	break;
										case "bottom":	bottom = true;	break;
									}

									switch (skin.ContentAlignment)
									{
										case ContentAlignment.BottomCenter:
											if (top)	skin.ContentAlignment = ContentAlignment.TopCenter;
											if (center)	skin.ContentAlignment = ContentAlignment.MiddleCenter;
											break;

										case ContentAlignment.BottomLeft:
											if (top)	skin.ContentAlignment = ContentAlignment.TopLeft;
											if (center)	skin.ContentAlignment = ContentAlignment.MiddleLeft;
											break;

										case ContentAlignment.BottomRight:
											if (top)	skin.ContentAlignment = ContentAlignment.TopRight;
											if (center)	skin.ContentAlignment = ContentAlignment.MiddleRight;
											break;

										case ContentAlignment.MiddleCenter:
											if (top)	skin.ContentAlignment = ContentAlignment.TopCenter;
											if (bottom)	skin.ContentAlignment = ContentAlignment.BottomCenter;
											break;

										case ContentAlignment.MiddleLeft:
											if (top)	skin.ContentAlignment = ContentAlignment.TopLeft;
											if (bottom)	skin.ContentAlignment = ContentAlignment.BottomLeft;
											break;

										case ContentAlignment.MiddleRight:
											if (top)	skin.ContentAlignment = ContentAlignment.TopRight;
											if (bottom)	skin.ContentAlignment = ContentAlignment.BottomRight;
											break;

										case ContentAlignment.TopCenter:
											if (center)	skin.ContentAlignment = ContentAlignment.MiddleCenter;
											if (bottom)	skin.ContentAlignment = ContentAlignment.BottomCenter;
											break;

										case ContentAlignment.TopLeft:
											if (center)	skin.ContentAlignment = ContentAlignment.MiddleLeft;
											if (bottom)	skin.ContentAlignment = ContentAlignment.BottomLeft;
											break;

										case ContentAlignment.TopRight:
											if (center)	skin.ContentAlignment = ContentAlignment.MiddleRight;
											if (bottom)	skin.ContentAlignment = ContentAlignment.BottomRight;
											break;
									}
									break;

								// Only the literal "false" turns mirroring off.
								case "mirrorimage":
									if (val == "false")
										skin.MirrorImage = false;
									break;
							}
						}
					}

				}


				switch( parts )
				{
					// Rebuilds the chunk image as one chunk plus its gap. Example: chunk size 8
					// and space size 2 give a 10-pixel-wide image. The clip limits drawing to
					// columns 0..7, so columns 8..9 stay transparent after the Clear.
					case ThemePart.ProgressChunk:
					{
						// special mode for progress chunk
						int chunkSize = 0;
						int spaceSize = 0;

						// Both sizes come from the "[progress]" section rather than the
						// "progress.chunk" section parsed above. A missing key leaves its size at
						// 0.
						string sChunkSize = ReadBufferValue( fileContent, "progress", "progresschunksize" );
						string sSpaceSize = ReadBufferValue( fileContent, "progress", "progressspacesize" );
						if( sChunkSize != string.Empty )
							chunkSize = Convert.ToInt32( sChunkSize, CultureInfo.InvariantCulture );
						if( sSpaceSize != string.Empty )
							spaceSize = Convert.ToInt32( sSpaceSize, CultureInfo.InvariantCulture );

						if( skin.Bitmap != null )
						{
							// The scaled copy is only a canvas. It is cleared to transparent, and
							// the source is drawn at the origin without scaling.
							using( Bitmap bitm = new Bitmap( skin.Bitmap, chunkSize + spaceSize, skin.Bitmap.Height ) )
							{
								using( Graphics g = Graphics.FromImage( bitm ) )
								{
									if( g != null )
									{

										g.Clear( Color.Transparent );
										if( spaceSize > 0 )
											g.Clip = new Region( new Rectangle( 0, 0, chunkSize, bitm.Height ) );
										g.DrawImage( skin.Bitmap, 0, 0 );
										skin.Bitmap = ( Bitmap )bitm.Clone();
									}
								}
							}
						}
					}
					break;
				}

				// A biased bitmap holds a single image, so it is never sliced even if its section
				// declares an image count.
				if (biasedSection)
					skin.ImageCount = 1;

				// The resource key is the enum name, such as "ButtonOver".
				skin.ConvertToResources(parts.ToString(), skinWriter);
				systemSkinsByName.Add(parts, skin);

			}

			{
				#region Skin section Editors
				//Editors section
				bool modifyColors = false;
				// Per-part state is reset on each pass, but transparentColor is not. It carries
				// the watermark background from SpecialGroupPanelWatermarkMisc to
				// SpecialGroupPanelBackground later in the same loop.
				string colorSection = "";
				string skinSection = "";
				Color transparentColor = Color.Empty;

				enumsNames = Enum.GetNames( typeof( ThemePartEx ) );
				for( int m = 0; m < enumsNames.Length; m++ )
				{
					ThemePartEx parts = ( ThemePartEx )Enum.Parse( typeof( ThemePartEx ), enumsNames[ m ] );
				
					value = string.Empty;
					colorSection = string.Empty;
					skinSection = string.Empty;

					id = string.Empty;
					modifyColors = false;

					// Two sources: the edit and toolbar parts read a key (id) from an INI section
					// (value), and the others read a CSS-like rule (colorSection) inside a
					// ShellStyle style block (skinSection).
					switch( parts )
					{
						case ThemePartEx.ToolDownForeColor:		value = "toolbar(pressed)";		id = "textcolor";	break;
						
						case ThemePartEx.EditDisabledForeColor:	value = "edit.edittext(disabled)";	id = "textcolor";	break;
						case ThemePartEx.EditReadOnlyForeColor:	value = "edit.edittext(readonly)";	id = "textcolor";	break;
						case ThemePartEx.EditDisabledBackColor:	value = "edit.edittext(disabled)";	id = "fillcolor";	break;
						case ThemePartEx.EditReadOnlyBackColor:	value = "edit.edittext(readonly)";	id = "fillcolor";	break;

						// Header background and header text color read the same rule; the suffix
						// of the enum name decides which property is taken from it.
						case ThemePartEx.SpecialGroupHeaderBackground:
							skinSection = "mainsectionss";
							colorSection = "button [id=atom(header)]";
							modifyColors = true;
							break;

						case ThemePartEx.NormalGroupHeaderBackground:
							skinSection = "sectionss";
							colorSection = "button";
							modifyColors = true;
							break;

						case ThemePartEx.SpecialGroupPanelWatermarkMisc:
							skinSection = "mainsectionss";
							colorSection = "element [id=atom(watermark)]";
							modifyColors = true;
							break;

						case ThemePartEx.SpecialGroupPanelBackground:
							skinSection = "mainsectionss";
							colorSection = "tasklist [id=atom(tasklist)]";
							modifyColors = true;
							break;

						case ThemePartEx.NormalGroupPanelBackground:
							skinSection = "sectionss";
							colorSection = "tasklist [id=atom(tasklist)]";
							modifyColors = true;
							break;

						case ThemePartEx.ExplorerTaskPaneBackground:
							skinSection = "taskpane";
							colorSection = "element [id=atom(sectionlist)]";
							modifyColors = true;
							break;

						// Shares its rule with ExplorerTaskPaneBackground; only the "bordercolor:"
						// entry is taken here.
						case ThemePartEx.ExplorerTaskPaneBorderColor:
							skinSection = "taskpane";
							colorSection = "element [id=atom(sectionlist)]";
							modifyColors = true;
							break;

						case ThemePartEx.SpecialGroupHeaderForeColor:
							skinSection = "mainsectionss";
							colorSection = "button [id=atom(header)]";
							modifyColors = true;
							break;

						case ThemePartEx.SpecialGroupHeaderHoverForeColor:
							skinSection = "mainsectionss";
							colorSection = "element [id=atom(title)][mousefocused]";
							modifyColors = true;
							break;

						case ThemePartEx.SpecialGroupPanelForeColor:
							skinSection = "mainsectiontaskss";
							colorSection = "button";
							modifyColors = true;
							break;

						case ThemePartEx.SpecialGroupPanelHoverForeColor:
							skinSection = "mainsectiontaskss";
							colorSection = "element [id=atom(title)][mousefocused]";
							modifyColors = true;
							break;

						case ThemePartEx.NormalGroupHeaderForeColor:
							skinSection = "sectionss";
							colorSection = "button";
							modifyColors = true;
							break;

						case ThemePartEx.NormalGroupHeaderHoverForeColor:
							skinSection = "sectionss";
							colorSection = "element [id=atom(title)][mousefocused]";
							modifyColors = true;
							break;

						case ThemePartEx.NormalGroupPanelForeColor:
							skinSection = "sectiontaskss";
							colorSection = "button";
							modifyColors = true;
							break;

						case ThemePartEx.NormalGroupPanelHoverForeColor:
							skinSection = "sectiontaskss";
							colorSection = "element [id=atom(title)][mousefocused]";
							modifyColors = true;
							break;
					}

					// modify color for explorer bar
					if( modifyColors )
					{
						// build color section
						int colorPos = uiResourcesData.IndexOf( "<style resid=" + skinSection + ">" );
						if( colorPos > 0 )
						{
							colorPos += 14 + skinSection.Length;

							int colorPos2 = uiResourcesData.IndexOf( "</style>", colorPos );
							if( colorPos2 < 0 )
								colorPos2 = uiResourcesData.Length;

							string styleText = uiResourcesData.Substring( colorPos, colorPos2 - colorPos );
							// The selector must be followed directly by CRLF and "{", with the
							// exact spacing and in lowercase. The 3 added characters are "\r\n{",
							// so for "button" the body starts 9 characters after the match and
							// runs to the next "}".
							int colorSectionPos = styleText.IndexOf( colorSection + "\r\n{" );
							if( colorSectionPos > 0 )
							{
								colorSectionPos += 3 + colorSection.Length;

								int colorSectionPos2 = styleText.IndexOf( "}", colorSectionPos );

								if( colorSectionPos2 < 0 )
									colorSectionPos2 = styleText.Length;

								string sectionText = styleText.Substring( colorSectionPos, colorSectionPos2 - colorSectionPos );
								// Declarations split on ";" and line breaks. Each entry must begin
								// exactly with the property name for StartsWith to match.
								string[] colorParams = sectionText.Split( new char[] { ';', '\n', '\r' } );

								// Takes the first "foreground:" entry. NormalGroupHeaderForeColor
								// is written as "NormalGroupHeader.ForeColor". A color that parses
								// to Empty stops the search without writing.
								if( parts.ToString().EndsWith( "ForeColor" ) )
								{
									foreach( string line3 in colorParams )
									{
										if( line3.StartsWith( "foreground:" ) )
										{
											Color color = GetColorFromString( line3.Substring( "foreground:".Length ).Trim() );

											if( color == Color.Empty )
												break;

											skinWriter.AddResource( parts.ToString().Substring( 0, parts.ToString().Length - "ForeColor".Length ) + ".ForeColor", color );

											break;
										}
									}
								}
								// ExplorerTaskPaneBorderColor is written as
								// "ExplorerTaskPane.BorderColor".
								if( parts.ToString().EndsWith( "BorderColor" ) )
								{
									foreach( string line3 in colorParams )
									{
										if( line3.StartsWith( "bordercolor:" ) )
										{
											Color color = GetColorFromString( line3.Substring( "bordercolor:".Length ).Trim() );

											if( color == Color.Empty )
												break;

											skinWriter.AddResource( parts.ToString().Substring( 0, parts.ToString().Length - "BorderColor".Length ) + ".BorderColor", color );

											break;
										}
									}
								}

								// Records the watermark's background color; no resource is written
								// for Misc parts.
								if( parts.ToString().EndsWith( "Misc" ) )
								{
									switch( parts )
									{
										case ThemePartEx.SpecialGroupPanelWatermarkMisc:
											foreach( string line3 in colorParams )
											{
												if( line3.StartsWith( "background:" ) )
												{
													transparentColor = GetColorFromString( line3.Substring( "background:".Length ).Trim() );
													break;
												}
											}
											break;
									}
								}

								// Background parts become a new skin under the full enum name,
								// such as "ExplorerTaskPaneBackground". These names are skipped in
								// the ThemePart pass, so each key is written once.
								if( parts.ToString().EndsWith( "Background" ) )
								{
									SystemSkin skin = new SystemSkin();

									string fillLine = string.Empty;

									foreach( string line3 in colorParams )
									{
										//margins only styles
										if( line3.StartsWith( "borderthickness:" ) )
										{
											skin.SizingMargins = GetDrawMarginsFromString( line3.Substring( "borderthickness:".Length ).Trim() );

											skin.Borders = Borders.None;

											if( skin.SizingMargins.Left > 0 )
												skin.Borders |= Borders.Left;
											if( skin.SizingMargins.Top > 0 )
												skin.Borders |= Borders.Top;
											if( skin.SizingMargins.Right > 0 )
												skin.Borders |= Borders.Right;
											if( skin.SizingMargins.Bottom > 0 )
												skin.Borders |= Borders.Bottom;
										}

										if( line3.StartsWith( "bordercolor:" ) )
										{
											skin.BorderColor = GetColorFromString( line3.Substring( "bordercolor:".Length ).Trim() );
										}

										// Three fill forms are read. gradient(...) needs exactly
										// three top-level parameters and becomes a vertical
										// gradient of the first two. rcbmp(...) needs seven and
										// loads a ShellStyle bitmap by the first, with the third
										// as color key. rgb or argb becomes a solid fill. Any
										// other form leaves BackgroundType None, written as
										// "None".
										if( line3.StartsWith( "background:" ) )
										{
											fillLine = line3.Substring( "background:".Length ).Trim();

											if( fillLine.StartsWith( "gradient(" ) )
											{
												string variables = fillLine.Substring( "gradient(".Length ).Trim();
												if( variables.EndsWith( ")" ) )
													variables = variables.Substring( 0, variables.Length - 1 );

												// Splitting ignores commas inside parentheses, so
												// "rgb(1,2,3), rgb(4,5,6), 0" gives three
												// parameters.
												string[] gradientParams = GetParamsFromString( variables );
												if( gradientParams.Length == 3 )
												{
													//draw gradient
													skin.BackgroundType = BackgroundType.BorderFill;
													skin.GradientColor1 = GetColorFromString( gradientParams[ 0 ] );
													skin.GradientColor2 = GetColorFromString( gradientParams[ 1 ] );
													skin.FillType = FillStyle.VertGradient;
												}
											}

											if( fillLine.StartsWith( "rcbmp(" ) )
											{
												string variables = fillLine.Substring( "rcbmp(".Length ).Trim();
												if( variables.EndsWith( ")" ) )
													variables = variables.Substring( 0, variables.Length - 1 );

												string[] bitmapParams = GetParamsFromString( variables );
												if( bitmapParams.Length == 7 )
												{
													skin.BackgroundType = BackgroundType.ImageFile;
													skin.Bitmap = LoadBitmapFromDLL( uiFileName, Convert.ToInt32( bitmapParams[ 0 ], CultureInfo.InvariantCulture ) );

													// A parsed key color marks the skin transparent.
													// ConvertToResources applies it only when the ARGB
													// conversion fails.
													skin.TransparentColor = GetColorFromString( bitmapParams[ 2 ] );
													if( skin.TransparentColor != Color.Empty )
														skin.Transparent = true;
												}
											}

											if( fillLine.StartsWith( "rgb(" ) || fillLine.StartsWith( "argb(" ) )
											{
												skin.BackgroundType = BackgroundType.BorderFill;
												skin.FillType = FillStyle.Solid;
												skin.FillColor = GetColorFromString( fillLine );
											}
											//stretch, tile, bitmapandtext styles are skipped

										}
									}

									// Color.Transparent comes only from argb(0,0,0,0) or the name
									// "transparent". In that case the panel is filled with the
									// watermark background captured earlier in the loop, which may
									// itself be Empty.
									if( ( parts == ThemePartEx.SpecialGroupPanelBackground ) && ( skin.FillColor == Color.Transparent ) )
										skin.FillColor = transparentColor;

									skin.ConvertToResources( parts.ToString(), skinWriter );
								}
							}
						}

					}
					else
					{
						// build skin section
						int pos = fileContent.IndexOf("[" + value + "]");
						// Same section parsing as the ThemePart loop, but only lines whose key
						// equals id are used, and each match writes a resource.
						if (pos > 0)
						{
							pos += value.Length + 2;
							int pos2 = fileContent.IndexOf("[", pos);
							if (pos2 < 0)
								pos2 = fileContent.Length;

							string param1 = fileContent.Substring(pos, pos2 - pos);
							string[] params1 = param1.Split(new char[] { '\n', '\r' });

							foreach (string line2 in params1)
							{
								string line3 = string.Empty;
								if (line2.IndexOf( ";" ) > 0)
									line3 = line2.Substring(0, line2.IndexOf(";"));
								else
									line3 = line2;

								int eqpos2 = line3.IndexOf("=");
								if (eqpos2 > 0)
								{
									string name = line3.Substring(0, eqpos2).Trim();
									if (name == id)
									{
										string val = line3.Substring(eqpos2 + 1).Trim();
										string[] pathParams = val.Split(new char[] { ',' });

										if (val.IndexOf(',') == -1)
											pathParams = val.Split(new char[] { ' ' });

										// EditDisabledForeColor is written as
										// "EditDisabled.ForeColor". The color needs exactly three
										// comma or space separated parts.
										if (parts.ToString().EndsWith("ForeColor"))
										{
											if (pathParams.GetLength(0) == 3)
											{
												Color color = Color.FromArgb(Convert.ToInt32(pathParams[0], CultureInfo.InvariantCulture),
																			Convert.ToInt32(pathParams[1], CultureInfo.InvariantCulture),
																			Convert.ToInt32(pathParams[2], CultureInfo.InvariantCulture));
												skinWriter.AddResource(parts.ToString().Substring(0, parts.ToString().Length - "ForeColor".Length) + ".ForeColor", color);
											}
										}

                                        if (parts.ToString().EndsWith("BackColor"))
                                        {
                                            if (pathParams.GetLength(0) == 3)
                                            {
                                                Color color = Color.FromArgb(Convert.ToInt32(pathParams[0], CultureInfo.InvariantCulture),
                                                                            Convert.ToInt32(pathParams[1], CultureInfo.InvariantCulture),
                                                                            Convert.ToInt32(pathParams[2], CultureInfo.InvariantCulture));

                                                // EditReadOnlyBackColor is written as
                                                // "EditReadOnly.BackColor".
                                                skinWriter.AddResource(parts.ToString().Substring(0, parts.ToString().Length - "BackColor".Length) + ".BackColor", color);
                                            }
                                        }
									}
								}
							}
						}
					}
				}
				#endregion
			}


			systemSkinsByName.Clear();

			// Closing the writer writes the resource file; the theme library is freed only
			// afterwards, since bitmaps were loaded from it throughout both passes.
			skinWriter.Close();
			FreeLibrary(hinst);
		}

		#region Private methods

		/// <summary>
		/// Opens the DLL as data, loads one bitmap by integer ID, copies it into a managed Bitmap,
		/// then deletes the GDI handle and frees the library. It returns null when either the
		/// library or the bitmap cannot be loaded. Every call loads and frees the DLL again.
		/// </summary>
		private static Bitmap LoadBitmapFromDLL( string dllFileName, int resourceID )
		{
			IntPtr hinst = IntPtr.Zero;
			IntPtr hImage = IntPtr.Zero;
			Bitmap bitmap = null;

			StringBuilder fileName = new StringBuilder(dllFileName);

			hinst = LoadLibraryEx(fileName, IntPtr.Zero, LOAD_IGNORE_CODE_AUTHZ_LEVEL | DONT_RESOLVE_DLL_REFERENCES | LOAD_LIBRARY_AS_DATAFILE );
			if (hinst != IntPtr.Zero)
			{
				hImage = LoadBitmap(hinst, resourceID);
				if (hImage != IntPtr.Zero)
				{
					bitmap = Bitmap.FromHbitmap(hImage);
				}
			}
			if (hImage != IntPtr.Zero)
			{
				Xceed.Utils.Win32.Gdi32.DeleteObject( hImage );
				hImage = IntPtr.Zero;
			}
			if (hinst != IntPtr.Zero)
			{
				FreeLibrary(hinst);
				hinst = IntPtr.Zero;
			}

			return bitmap;
		}

		/// <summary>
		/// Splits on commas only at nesting level zero and trims each piece. Example: "a(b,c), d"
		/// gives "a(b,c)" and "d". An empty string gives one empty element, and a ")" without a
		/// matching "(" lowers the level, so later commas no longer split.
		/// </summary>
		private static string[] GetParamsFromString( string parameters )
		{
			ArrayList list = new ArrayList();
			int level = 0;
			int indxLast = 0;

			for( int i = 0; i < parameters.Length; i++ )
			{
				if( parameters[ i ] == '(' )
					level ++;
				else
					if( parameters[ i ] == ')' )
					level --;
				else
					if( ( parameters[ i ] == ',' ) && ( level == 0 ) )
				{
					list.Add( parameters.Substring( indxLast, i - indxLast ).Trim() );
					indxLast = i + 1;
				}
			}
			list.Add( parameters.Substring( indxLast ).Trim() );

			return ( string[] )list.ToArray( typeof( string ) );
		}

		/// <summary>
		/// Only "rect(...)" is understood. The prefix and the last character are stripped, and the
		/// four values go to the constructor in the order first, third, second, fourth, each
		/// clamped to zero or more. Example: "rect(2,3,4,5)" passes 2, 4, 3, 5. Any other text
		/// returns Margins.Empty.
		/// </summary>
		private static Margins GetDrawMarginsFromString( string margins )
		{
			Margins result = Margins.Empty;

			if( margins.StartsWith( "rect(" ) )
			{
				string variables = margins.Substring( 5, margins.Length - 6 );
				string[] margParam = variables.Split( new char[] { ',' } );

				result = new Margins( Math.Max( Convert.ToInt32( margParam[ 0 ], CultureInfo.InvariantCulture ), 0 ),
										Math.Max( Convert.ToInt32( margParam[ 2 ], CultureInfo.InvariantCulture ), 0 ),
										Math.Max( Convert.ToInt32( margParam[ 1 ], CultureInfo.InvariantCulture ), 0 ),
										Math.Max( Convert.ToInt32( margParam[ 3 ], CultureInfo.InvariantCulture ), 0 ) );
			}

			return result;
		}

		/// <summary>
		/// Parses argb(a,r,g,b), rgb(r,g,b) or a name or HTML color through ColorConverter. The
		/// argb form strips five leading characters and the final ")".
		/// </summary>
		private static Color GetColorFromString( string colorName )
		{
			Color result = Color.Empty;

			if( colorName.StartsWith( "argb(" ) )
			{
				//argb() format
				string variables = colorName.Substring( 5, colorName.Length - 6 );

				string[] argbComps = variables.Split( new char[] { ',' } );

				result = Color.FromArgb( Convert.ToInt32( argbComps[ 0 ], CultureInfo.InvariantCulture ),
										Convert.ToInt32( argbComps[ 1 ], CultureInfo.InvariantCulture ),
										Convert.ToInt32( argbComps[ 2 ], CultureInfo.InvariantCulture ),
										Convert.ToInt32( argbComps[ 3 ], CultureInfo.InvariantCulture ) );

				// A zero alpha is not kept. argb(0,0,0,0) becomes Color.Transparent, and any other
				// zero-alpha value becomes opaque: argb(0,255,0,0) gives opaque red.
				if( result.A == 0 )
				{
					if( ( result.R == 0 ) && ( result.G == 0 ) && ( result.B == 0 ) )
						result = Color.Transparent;
					else
						result = Color.FromArgb( result.R, result.G, result.B );
				}
			}
			else
				if( colorName.StartsWith( "rgb(" ) )
			{
				//rgb() format
				string variables = colorName.Substring( 4, colorName.Length - 5 );

				string[] argbComps = variables.Split( new char[] { ',' } );

				result = Color.FromArgb( Convert.ToInt32( argbComps[ 0 ], CultureInfo.InvariantCulture ),
										Convert.ToInt32( argbComps[ 1 ], CultureInfo.InvariantCulture ),
										Convert.ToInt32( argbComps[ 2 ], CultureInfo.InvariantCulture ) );
			}
			else
			{
				//name format, named or HTML
				ColorConverter converter = new ColorConverter();
				result = ( Color )converter.ConvertFromString( null, System.Globalization.CultureInfo.InvariantCulture, colorName );
			}

			return result;
		}

		/// <summary>
		/// Returns the value of the first line in [section] whose trimmed key equals paramName, or
		/// an empty string when the section or the key is missing. Callers pass lowercase names
		/// because the searched text is lowercased.
		/// </summary>
		private static string ReadBufferValue(string stringBuffer, string section, string paramName)
		{
			// localize in correct section
			int pos = stringBuffer.IndexOf( "[" + section + "]" );

			if (pos > 0)
			{
				// Skips the brackets and the section name, as in the main section parser.
				pos += 2 + section.Length;
				int pos2 = stringBuffer.IndexOf("[", pos);
				if (pos2 < 0)
					pos2 = stringBuffer.Length;

				string param1 = stringBuffer.Substring(pos, pos2 - pos);
				string[] params1 = param1.Split(new char[]{'\n', '\r'});

				foreach(string line2 in params1)
				{
					string line3 = string.Empty;
					if( line2.IndexOf( ";" ) > 0 )
						line3 = line2.Substring( 0, line2.IndexOf( ";" ) );
					else
						line3 = line2;

					int eqpos2 = line3.IndexOf( "=" );
					if( eqpos2 > 0 )
					{
						string name = line3.Substring( 0, eqpos2 ).Trim();
						string val = line3.Substring( eqpos2 + 1 ).Trim();

						if( name == paramName )
							return val;
					}
				}

				//section does not contain content
				return string.Empty;
			}


			return string.Empty;
		}

		/// <summary>
		/// Reads a resource as text, or returns an empty string when it is missing or empty.
		/// FormatMessage copies it first, and a result whose length equals the resource size is
		/// returned directly. Otherwise the raw bytes are decoded here, and null separators become
		/// commas, so lists come back comma-separated for callers to split.
		/// </summary>
		private static string LoadResourcesData(IntPtr instance, string category, string id)
		{
			IntPtr sResourceID = FindResource(instance, id, category);
			if (sResourceID != IntPtr.Zero)
			{
				int size = SizeofResource(instance, sResourceID);
				StringBuilder s1 = new StringBuilder(size);
				IntPtr p1 = LoadResource(instance, sResourceID);
				if ((LockResource(p1) != IntPtr.Zero) && (size > 0))
				{
					// FormatMessage returns the number of characters it stored, so a shorter
					// result means the text did not come through whole and the byte decoding below
					// is used.
					int result = FormatMessage(FORMAT_MESSAGE_FROM_STRING, p1, 0, 0, s1, size, IntPtr.Zero);
					if (result == size)
						return s1.ToString();
				
					byte [] bytes = new byte[size];
					// The copy uses the full pointer width, so the resource is addressed
					// correctly in both 32-bit and 64-bit processes.
					Marshal.Copy(p1, bytes, 0, size);

					StringBuilder builder = null;

					int zeroCount = 0;
					int nonZeroCount = 0;

					// Samples the odd bytes among the first 50. If most are zero, the data is
					// taken as UTF-16 with ASCII-range characters.
					for (int i = 1; i < Math.Min(size, 50); i += 2)
					{
						if (bytes[i] == 0)
							zeroCount++;
						else
							nonZeroCount++;
					}

					if (zeroCount > nonZeroCount)
					{
						builder = new StringBuilder(size / 2);

						// Keeps only the low byte of each UTF-16 unit and turns null units into
						// commas. Example: bytes "a\0" followed by four zero bytes give "a,,", and
						// the trailing pair is then trimmed to leave "a".
						for (int i = 0; i < size; i += 2)
						{
							if (bytes[i] == 0)
								builder.Append(',');
							else
								builder.Append(Convert.ToChar(bytes[i], CultureInfo.InvariantCulture));
						}

						if ((builder[ builder.Length - 1 ] == ',') && (builder[ builder.Length - 2 ] == ','))
							builder.Remove(builder.Length - 2, 2);
					}
					else
					{
						// Otherwise each byte becomes one character with the same code.
						builder = new StringBuilder(size);

						for (int i = 0; i < size; i++)
							builder.Append(Convert.ToChar(bytes[i], CultureInfo.InvariantCulture));
					}

					return builder.ToString();
				}
			}

			return string.Empty;
		}

		#endregion

	}
}
