/*
 * Builds the Windows XP look's paintable elements as families of small state classes: each
 * abstract family, such as buttons, toolbar buttons, group glyphs, header borders or check boxes,
 * nests one subclass per visual state. Most state constructors do one thing: they ask
 * ImageSkinBuilder to build a skin from the supplied ResourceSet under a fixed resource name and
 * store it in the inherited Skin property. Row header classes reuse the column header images and
 * then reorient the built skin with RotateFlip or SwapEdge, so the skin must be built before it is
 * transformed. The column header sorting arrows are the exception: they implement IPaintable
 * directly and draw a two-tone triangle with DrawTool, using shades derived from the back color.
 */
using System.Resources;
using System.Drawing;

using Xceed.Utils.Drawing;
using Xceed.UI.Skins;

namespace Xceed.UI.WindowsXP
{
  /// <summary>
  /// Summary description for $_HelpGlyph_$.
  /// </summary>
  internal abstract class HelpGlyph : WindowsXPPaintable
  {
    #region internal class HelpGlyphIdle : HelpGlyph

    /// <summary>
    /// Idle state of the help glyph. The four help glyph classes differ only in the resource name
    /// they load.
    /// </summary>
    internal class HelpGlyphIdle : HelpGlyph
    {
      public HelpGlyphIdle( ResourceSet resourceSet )
      {
        // Only the help glyph states pass LayerRenderMethod.Glyph as a third argument. Every other
        // ImageSkinBuilder call here uses the two-argument form, so a new help glyph state should
        // keep the third argument to match its siblings.
        this.Skin =
          ImageSkinBuilder.BuildFromResource(
          resourceSet, "WindowHelpButton", LayerRenderMethod.Glyph );
      }

    }

    #endregion helpGlyphIdle

    #region internal class HelpGlyphDown : HelpGlyph

    internal class HelpGlyphDown : HelpGlyph
    {
      public HelpGlyphDown( ResourceSet resourceSet )
      {
        this.Skin =
        ImageSkinBuilder.BuildFromResource(
         resourceSet, "WindowHelpButtonDown", LayerRenderMethod.Glyph );
      }


    }

    #endregion helpGlyphDown

    #region internal class HelpGlyphDisabled : HelpGlyph

    internal class HelpGlyphDisabled : HelpGlyph
    {
      public HelpGlyphDisabled( ResourceSet resourceSet )
      {
        this.Skin =
        ImageSkinBuilder.BuildFromResource(
         resourceSet, "WindowHelpButtonDisabled", LayerRenderMethod.Glyph );
      }

    }

    #endregion helpGlyphDisabled

    #region internal class HelpGlyphHot : HelpGlyph

    /// <summary>
    /// The hot state loads the resource whose name ends in "Over". Every Hot class in this file
    /// follows this naming, from buttons through check boxes.
    /// </summary>
    internal class HelpGlyphHot : HelpGlyph, IPaintable
    {
      public HelpGlyphHot( ResourceSet resourceSet )
      {
        this.Skin =
          ImageSkinBuilder.BuildFromResource(
         resourceSet, "WindowHelpButtonOver", LayerRenderMethod.Glyph );
      }

    }

    #endregion helpGlyphHot
  }//$_HelpGlyph_$

  /// <summary>
  /// Summary description for $_Button_$.
  /// </summary>
  internal abstract class Button : WindowsXPPaintable
  {
    #region internal class ButtonIdle : Button

    /// <summary>
    /// The button family has five states: idle, down, disabled, hot and focused. Each state loads
    /// its own resource name, and no two button states share an image.
    /// </summary>
    internal class ButtonIdle : Button
    {
      public ButtonIdle( ResourceSet resourceSet )
      {
        this.Skin =
          ImageSkinBuilder.BuildFromResource( resourceSet, "Button" );
      }

    }

    #endregion buttonIdle

    #region internal class ButtonDown : Button

    internal class ButtonDown : Button
    {
      public ButtonDown( ResourceSet resourceSet )
      {
        this.Skin =
        ImageSkinBuilder.BuildFromResource( resourceSet, "ButtonDown" );
      }

    }

    #endregion buttonDown

    #region internal class ButtonDisabled : Button

    internal class ButtonDisabled : Button
    {
      public ButtonDisabled( ResourceSet resourceSet )
      {
        this.Skin =
        ImageSkinBuilder.BuildFromResource( resourceSet, "ButtonDisabled" );
      }

    }

    #endregion buttonDisabled

    #region internal class ButtonHot : Button

    internal class ButtonHot : Button, IPaintable
    {
      public ButtonHot( ResourceSet resourceSet )
      {
        this.Skin =
          ImageSkinBuilder.BuildFromResource( resourceSet, "ButtonOver" );
      }

    }

    #endregion buttonHot

    #region internal class ButtonFocused : Button

    /// <summary>
    /// Focus has its own image. It is a separate state class and is not layered over the hot or
    /// down images.
    /// </summary>
    internal class ButtonFocused : Button, IPaintable
    {
      public ButtonFocused( ResourceSet resourceSet )
      {
        this.Skin =
          ImageSkinBuilder.BuildFromResource( resourceSet, "ButtonFocused" );
      }

    }

    #endregion buttonFocused
  }//$_Button_$

  /// <summary>
  /// Summary description for $_ExplorerToolBarButton_$.
  /// </summary>
  internal abstract class ExplorerToolBarButton : WindowsXPPaintable
  {
    #region internal class ExplorerToolBarButtonIdle : ExplorerToolBarButton

    /// <summary>
    /// Mirrors the Button family's five states, with resource names prefixed
    /// "ExplorerBarToolBarButton" instead of "Button".
    /// </summary>
    internal class ExplorerToolBarButtonIdle : ExplorerToolBarButton
    {
      public ExplorerToolBarButtonIdle( ResourceSet resourceSet )
      {
        this.Skin =
        ImageSkinBuilder.BuildFromResource(
          resourceSet, "ExplorerBarToolBarButton" );
      }

    }

    #endregion explorerToolBarButtonIdle

    #region internal class ExplorerToolBarButtonDown : ExplorerToolBarButton

    internal class ExplorerToolBarButtonDown : ExplorerToolBarButton
    {
      public ExplorerToolBarButtonDown( ResourceSet resourceSet )
      {
        this.Skin =
        ImageSkinBuilder.BuildFromResource(
          resourceSet, "ExplorerBarToolBarButtonDown" );
      }

    }

    #endregion explorerToolBarButtonDown

    #region internal class ExplorerToolBarButtonDisabled : ExplorerToolBarButton

    internal class ExplorerToolBarButtonDisabled : ExplorerToolBarButton
    {
      public ExplorerToolBarButtonDisabled( ResourceSet resourceSet )
      {
        this.Skin =
        ImageSkinBuilder.BuildFromResource(
          resourceSet, "ExplorerBarToolBarButtonDisabled" );
      }

    }

    #endregion explorerToolBarButtonDisabled

    #region internal class ExplorerToolBarButtonHot : ExplorerToolBarButton

    internal class ExplorerToolBarButtonHot :
      ExplorerToolBarButton, IPaintable
    {
      public ExplorerToolBarButtonHot( ResourceSet resourceSet )
      {
        this.Skin =
          ImageSkinBuilder.BuildFromResource(
          resourceSet, "ExplorerBarToolBarButtonOver" );
      }

    }

    #endregion explorerToolBarButtonHot

    #region internal class ExplorerToolBarButtonFocused : ExplorerToolBarButton

    internal class ExplorerToolBarButtonFocused :
      ExplorerToolBarButton, IPaintable
    {
      public ExplorerToolBarButtonFocused( ResourceSet resourceSet )
      {
        this.Skin =
        ImageSkinBuilder.BuildFromResource(
          resourceSet, "ExplorerBarToolBarButtonFocused" );
      }
    }

    #endregion explorerToolBarButtonFocused
  }//$_ExplorerToolBarButton_$

  /// <summary>
  /// Summary description for $_ToolBarButton_$.
  /// </summary>
  internal abstract class ToolBarButton : WindowsXPPaintable
  {
    #region internal class ToolBarButtonIdle : ToolBarButton

    /// <summary>
    /// The toolbar button family has ten state classes and no disabled or focused state. It adds
    /// checked, mixed and mixed drop-down states, plus their over and down variants. The idle
    /// resource is named "Tool", and every other state appends to that stem.
    /// </summary>
    internal class ToolBarButtonIdle : ToolBarButton
    {
      public ToolBarButtonIdle( ResourceSet resourceSet )
      {
        this.Skin =
        ImageSkinBuilder.BuildFromResource( resourceSet, "Tool" );
      }

    }

    #endregion toolBarButtonIdle

    #region internal class ToolBarButtonDown : ToolBarButton

    internal class ToolBarButtonDown : ToolBarButton
    {
      public ToolBarButtonDown( ResourceSet resourceSet )
      {
        this.Skin =
        ImageSkinBuilder.BuildFromResource( resourceSet, "ToolDown" );
      }

    }

    #endregion toolBarButtonDown

    #region internal class ToolBarButtonHot : ToolBarButton

    internal class ToolBarButtonHot : ToolBarButton, IPaintable
    {
      public ToolBarButtonHot( ResourceSet resourceSet )
      {
        this.Skin =
          ImageSkinBuilder.BuildFromResource( resourceSet, "ToolOver" );
      }

    }

    #endregion toolBarButtonHot

    #region internal class ToolBarButtonChecked : ToolBarButton

    internal class ToolBarButtonChecked : ToolBarButton, IPaintable
    {
      public ToolBarButtonChecked( ResourceSet resourceSet )
      {
        this.Skin =
          ImageSkinBuilder.BuildFromResource( resourceSet, "ToolChecked" );
      }

    }

    #endregion toolBarButtonChecked

    #region internal class ToolBarButtonCheckedOver : ToolBarButton

    /// <summary>
    /// Checked while hovered is a distinct image ("ToolCheckedOver"). It is not produced at paint
    /// time by combining the checked and hot skins.
    /// </summary>
    internal class ToolBarButtonCheckedOver : ToolBarButton, IPaintable
    {
      public ToolBarButtonCheckedOver( ResourceSet resourceSet )
      {
        this.Skin =
          ImageSkinBuilder.BuildFromResource( resourceSet, "ToolCheckedOver" );
      }

    }

    #endregion toolBarButtonCheckedOver

    #region internal class ToolBarButtonMixed : ToolBarButton

    internal class ToolBarButtonMixed : ToolBarButton, IPaintable
    {
      public ToolBarButtonMixed( ResourceSet resourceSet )
      {
        this.Skin =
          ImageSkinBuilder.BuildFromResource( resourceSet, "ToolMixed" );
      }

    }

    #endregion toolBarButtonMixed

    #region internal class ToolBarButtonMixedOver : ToolBarButton

    internal class ToolBarButtonMixedOver : ToolBarButton, IPaintable
    {
      public ToolBarButtonMixedOver( ResourceSet resourceSet )
      {
        this.Skin =
          ImageSkinBuilder.BuildFromResource( resourceSet, "ToolMixedOver" );
      }
    }

    #endregion toolBarButtonMixedOver

    #region internal class ToolBarButtonMixedDropDown : ToolBarButton

    /// <summary>
    /// The mixed drop-down state has its own trio of images: plain, "Over" and "Down". In contrast,
    /// plain mixed has only a plain and an over variant.
    /// </summary>
    internal class ToolBarButtonMixedDropDown : ToolBarButton, IPaintable
    {
      public ToolBarButtonMixedDropDown( ResourceSet resourceSet )
      {
        this.Skin =
          ImageSkinBuilder.BuildFromResource( resourceSet, "ToolMixedDropDown" );
      }

    }

    #endregion toolBarButtonMixedDropDown

    #region internal class ToolBarButtonMixedDropDownOver : ToolBarButton

    internal class ToolBarButtonMixedDropDownOver : ToolBarButton, IPaintable
    {
      public ToolBarButtonMixedDropDownOver( ResourceSet resourceSet )
      {
        this.Skin =
        ImageSkinBuilder.BuildFromResource(
          resourceSet, "ToolMixedDropDownOver" );
      }

    }

    #endregion toolBarButtonMixedDropDownOver

    #region internal class ToolBarButtonMixedDropDownDown : ToolBarButton

    internal class ToolBarButtonMixedDropDownDown : ToolBarButton, IPaintable
    {
      public ToolBarButtonMixedDropDownDown( ResourceSet resourceSet )
      {
        this.Skin =
        ImageSkinBuilder.BuildFromResource(
          resourceSet, "ToolMixedDropDownDown" );
      }

    }

    #endregion toolBarButtonMixedDropDownDown
  }//$_ToolBarButton_$

  /// <summary>
  /// Summary description for $_ExplorerTaskPaneBackground_$.
  /// </summary>
  internal abstract class ExplorerTaskPaneBackground : WindowsXPPaintable
  {
    #region internal class ExplorerTaskPaneBackgroundIdle :
    // ExplorerTaskPaneBackground

    internal class ExplorerTaskPaneBackgroundIdle : ExplorerTaskPaneBackground
    {
      /// <summary>
      /// Like the group box, list box border, panel, rebar and header background families below,
      /// this family has a single Idle state that loads one resource.
      /// </summary>
      public ExplorerTaskPaneBackgroundIdle( ResourceSet resourceSet )
      {
        this.Skin =
          ImageSkinBuilder.BuildFromResource(
          resourceSet, "ExplorerTaskPaneBackground" );
      }

    }

    #endregion explorerTaskPaneBackgroundIdle
  }//$_ExplorerTaskPaneBackground_$

  /// <summary>
  /// Summary description for $_GroupBox_$.
  /// </summary>
  internal abstract class GroupBox : WindowsXPPaintable
  {
    #region internal class GroupBoxIdle : GroupBox

    internal class GroupBoxIdle : GroupBox
    {
      public GroupBoxIdle( ResourceSet resourceSet )
      {
        this.Skin =
          ImageSkinBuilder.BuildFromResource( resourceSet, "GroupBox" );
      }

    }

    #endregion groupBoxIdle
  }//$_GroupBox_$

  /// <summary>
  /// Summary description for $_ListBoxBorder_$.
  /// </summary>
  internal abstract class ListBoxBorder : WindowsXPPaintable
  {
    #region internal class ListBoxBorderIdle : ListBoxBorder

    internal class ListBoxBorderIdle : ListBoxBorder
    {
      public ListBoxBorderIdle( ResourceSet resourceSet )
      {
        this.Skin =
          ImageSkinBuilder.BuildFromResource( resourceSet, "ListBoxBorder" );
      }

    }

    #endregion listBoxBorderIdle
  }//$_ListBoxBorder_$

  /// <summary>
  /// Summary description for $_NormalGroup_$.
  /// </summary>
  internal abstract class NormalGroup : WindowsXPPaintable
  {
    #region internal class NormalGroupCollapseIdle : NormalGroup

    /// <summary>
    /// Normal group glyphs come in collapse and expand forms, each with an idle and a hot image,
    /// giving four resources in all.
    /// </summary>
    internal class NormalGroupCollapseIdle : NormalGroup
    {
      public NormalGroupCollapseIdle( ResourceSet resourceSet )
      {
        this.Skin =
        ImageSkinBuilder.BuildFromResource(
          resourceSet, "NormalGroupCollapse" );
      }
    }

    #endregion normalGroupCollapseIdle

    #region internal class NormalGroupCollapseHot : NormalGroup

    /// <summary>
    /// Hot collapse loads "NormalGroupCollapseOver", following the same Over suffix rule as the
    /// other hot states.
    /// </summary>
    internal class NormalGroupCollapseHot : NormalGroup
    {
      public NormalGroupCollapseHot( ResourceSet resourceSet )
      {
        this.Skin =
        ImageSkinBuilder.BuildFromResource(
          resourceSet, "NormalGroupCollapseOver" );
      }

    }

    #endregion normalGroupCollapseHot

    #region internal class NormalGroupExpandIdle : NormalGroup

    /// <summary>
    /// Expand idle loads "NormalGroupExpand". Its hot counterpart below appends "Over" to that
    /// name.
    /// </summary>
    internal class NormalGroupExpandIdle : NormalGroup
    {
      public NormalGroupExpandIdle( ResourceSet resourceSet )
      {
        this.Skin =
          ImageSkinBuilder.BuildFromResource( resourceSet, "NormalGroupExpand" );
      }

    }

    #endregion normalGroupExpandIdle

    #region internal class NormalGroupExpandHot : NormalGroup

    internal class NormalGroupExpandHot : NormalGroup
    {
      public NormalGroupExpandHot( ResourceSet resourceSet )
      {
        this.Skin =
          ImageSkinBuilder.BuildFromResource(
          resourceSet, "NormalGroupExpandOver" );
      }
    }

    #endregion normalGroupExpandHot
  }//$_NormalGroup_$

  /// <summary>
  /// Summary description for $_NormalGroupHeaderBackground_$.
  /// </summary>
  internal abstract class NormalGroupHeaderBackground : WindowsXPPaintable
  {
    #region internal class NormalGroupHeaderBackgroundIdle :
    // NormalGroupHeaderBackground

    internal class NormalGroupHeaderBackgroundIdle :
      NormalGroupHeaderBackground
    {
      /// <summary>
      /// The header background behind a normal group has a single idle image.
      /// </summary>
      public NormalGroupHeaderBackgroundIdle( ResourceSet resourceSet )
      {
        this.Skin =
        ImageSkinBuilder.BuildFromResource(
          resourceSet, "NormalGroupHeaderBackground" );
      }

    }

    #endregion normalGroupHeaderBackgroundIdle
  }//$_NormalGroupHeaderBackground_$

  /// <summary>
  /// Summary description for $_Panel_$.
  /// </summary>
  internal abstract class Panel : WindowsXPPaintable
  {
    #region internal class PanelIdle : Panel

    internal class PanelIdle : Panel
    {
      public PanelIdle( ResourceSet resourceSet )
      {
        this.Skin =
          ImageSkinBuilder.BuildFromResource( resourceSet, "Panel" );
      }

    }

    #endregion panelIdle
  }//$_Panel_$

  /// <summary>
  /// Summary description for $_RebarBackground_$.
  /// </summary>
  internal abstract class RebarBackground : WindowsXPPaintable
  {
    #region internal class RebarBackgroundIdle : RebarBackground

    internal class RebarBackgroundIdle : RebarBackground
    {
      public RebarBackgroundIdle( ResourceSet resourceSet )
      {
        this.Skin =
          ImageSkinBuilder.BuildFromResource( resourceSet, "RebarBackground" );
      }

    }

    #endregion rebarBackgroundIdle
  }//$_RebarBackground_$

  /// <summary>
  /// Summary description for $_SpecialGroup_$.
  /// </summary>
  internal abstract class SpecialGroup : WindowsXPPaintable
  {
    #region internal class SpecialGroupCollapseIdle : SpecialGroup

    /// <summary>
    /// Mirrors the NormalGroup family state for state, with resource names prefixed "SpecialGroup"
    /// instead of "NormalGroup".
    /// </summary>
    internal class SpecialGroupCollapseIdle : SpecialGroup
    {
      public SpecialGroupCollapseIdle( ResourceSet resourceSet )
      {
        this.Skin =
        ImageSkinBuilder.BuildFromResource(
          resourceSet, "SpecialGroupCollapse" );
      }
    }

    #endregion specialGroupCollapseIdle

    #region internal class SpecialGroupCollapseHot : SpecialGroup

    internal class SpecialGroupCollapseHot : SpecialGroup
    {
      public SpecialGroupCollapseHot( ResourceSet resourceSet )
      {
        this.Skin =
        ImageSkinBuilder.BuildFromResource(
          resourceSet, "SpecialGroupCollapseOver" );
      }

    }

    #endregion specialGroupCollapseHot

    #region internal class SpecialGroupExpandIdle : SpecialGroup

    internal class SpecialGroupExpandIdle : SpecialGroup
    {
      public SpecialGroupExpandIdle( ResourceSet resourceSet )
      {
        this.Skin =
        ImageSkinBuilder.BuildFromResource( resourceSet, "SpecialGroupExpand" );
      }
    }

    #endregion specialGroupExpandIdle

    #region internal class SpecialGroupExpandHot : SpecialGroup

    internal class SpecialGroupExpandHot : SpecialGroup
    {
      public SpecialGroupExpandHot( ResourceSet resourceSet )
      {
        this.Skin =
        ImageSkinBuilder.BuildFromResource(
          resourceSet, "SpecialGroupExpandOver" );
      }

    }

    #endregion specialGroupExpandHot
  }//$_SpecialGroup_$

  /// <summary>
  /// Summary description for $_SpecialGroupHeaderBackground_$.
  /// </summary>
  internal abstract class SpecialGroupHeaderBackground : WindowsXPPaintable
  {
    #region internal class SpecialGroupHeaderBackgroundIdle :
    // SpecialGroupHeaderBackground

    internal class SpecialGroupHeaderBackgroundIdle :
      SpecialGroupHeaderBackground
    {
      /// <summary>
      /// The special group header background, like its normal counterpart, has only an idle state.
      /// </summary>
      public SpecialGroupHeaderBackgroundIdle( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource(
          resourceSet, "SpecialGroupHeaderBackground" );
      }

    }

    #endregion specialGroupHeaderBackgroundIdle
  }//$_SpecialGroupHeaderBackground_$

  /// <summary>
  /// Summary description for $_Tree_$.
  /// </summary>
  internal abstract class Tree : WindowsXPPaintable
  {
    #region internal class TreeCollapseIdle : Tree

    /// <summary>
    /// The tree family has only collapse and expand idle states. Unlike the group glyphs, it has no
    /// hot variant.
    /// </summary>
    internal class TreeCollapseIdle : Tree
    {
      public TreeCollapseIdle( ResourceSet resourceSet )
      {
        this.Skin =
          ImageSkinBuilder.BuildFromResource( resourceSet, "TreeCollapse" );
      }

    }

    #endregion treeCollapseIdle

    #region internal class TreeExpandIdle : Tree

    internal class TreeExpandIdle : Tree
    {
      public TreeExpandIdle( ResourceSet resourceSet )
      {
        this.Skin =
        ImageSkinBuilder.BuildFromResource( resourceSet, "TreeExpand" );
      }

    }

    #endregion treeExpandIdle

  }//$_Tree_$

  /// <summary>
  /// Summary description for $_ColumnHeaderBorder_$.
  /// </summary>
  internal abstract class ColumnHeaderBorder : WindowsXPPaintable
  {
    #region internal class ColumnHeaderBorderIdle : ColumnHeaderBorder

    /// <summary>
    /// Column header borders load the "ShortcutBarHeaderItem" images. The row header border classes
    /// load these same resources and rotate them.
    /// </summary>
    internal class ColumnHeaderBorderIdle : ColumnHeaderBorder
    {
      public ColumnHeaderBorderIdle( ResourceSet resourceSet )
      {
        this.Skin =
          ImageSkinBuilder.BuildFromResource(
          resourceSet, "ShortcutBarHeaderItem" );
      }

    }

    #endregion ColumnHeaderBorderIdle

    #region internal class ColumnHeaderBorderDisabled : ColumnHeaderBorderIdle

    /// <summary>
    /// Derives from ColumnHeaderBorderIdle, not from ColumnHeaderBorder, so its constructor chains
    /// to the idle constructor and ends with the identical skin; only the type differs. First, Last
    /// and Alone below follow the same pattern.
    /// </summary>
    internal class ColumnHeaderBorderDisabled : ColumnHeaderBorderIdle
    {
      public ColumnHeaderBorderDisabled( ResourceSet resourceSet ) :
        base( resourceSet )
      { }
    }

    #endregion ColumnHeaderBorderDisabled

    #region internal class ColumnHeaderBorderHot : ColumnHeaderBorder

    /// <summary>
    /// Hot and Down derive from ColumnHeaderBorder directly and load their own "Over" and "Down"
    /// header item images.
    /// </summary>
    internal class ColumnHeaderBorderHot : ColumnHeaderBorder
    {
      public ColumnHeaderBorderHot( ResourceSet resourceSet )
      {
        this.Skin =
          ImageSkinBuilder.BuildFromResource(
          resourceSet, "ShortcutBarHeaderItemOver" );
      }

    }

    #endregion ColumnHeaderBorderHot

    #region internal class ColumnHeaderBorderDown : ColumnHeaderBorder

    internal class ColumnHeaderBorderDown : ColumnHeaderBorder
    {
      public ColumnHeaderBorderDown( ResourceSet resourceSet )
      {
        this.Skin =
          ImageSkinBuilder.BuildFromResource(
          resourceSet, "ShortcutBarHeaderItemDown" );
      }

    }

    #endregion ColumnHeaderBorderDown

    #region internal class ColumnHeaderBorderFirst : ColumnHeaderBorderIdle

    /// <summary>
    /// First, Last and Alone add nothing to the idle constructor, so all three position variants
    /// draw the same image as the idle border.
    /// </summary>
    internal class ColumnHeaderBorderFirst : ColumnHeaderBorderIdle
    {
      public ColumnHeaderBorderFirst( ResourceSet resourceSet ) :
        base( resourceSet )
      { }
    }

    #endregion ColumnHeaderBorderFirst

    #region internal class ColumnHeaderBorderLast : ColumnHeaderBorderIdle

    internal class ColumnHeaderBorderLast : ColumnHeaderBorderIdle
    {
      public ColumnHeaderBorderLast( ResourceSet resourceSet ) :
        base( resourceSet )
      { }
    }

    #endregion ColumnHeaderBorderLast

    #region internal class ColumnHeaderBorderAlone : ColumnHeaderBorderIdle

    internal class ColumnHeaderBorderAlone : ColumnHeaderBorderIdle
    {
      public ColumnHeaderBorderAlone( ResourceSet resourceSet ) :
        base( resourceSet )
      { }
    }

    #endregion ColumnHeaderBorderAlone

    #region internal class ColumnHeaderBorderLastAlone : ColumnHeaderBorderIdle

    /// <summary>
    /// The only column header border variant that changes the image after construction. It mirrors
    /// the idle skin instead of loading a separate resource.
    /// </summary>
    internal class ColumnHeaderBorderLastAlone : ColumnHeaderBorderIdle
    {
      public ColumnHeaderBorderLastAlone( ResourceSet resourceSet ) :
        base( resourceSet )
      {
        // The idle skin is built by the base constructor before this runs, so the flip is applied
        // to an already built image. RotateNoneFlipX mirrors the header image left to right.
        this.Skin.RotateFlip(
          System.Drawing.RotateFlipType.RotateNoneFlipX );
      }
    }

    #endregion ColumnHeaderBorderLastAlone
  }//$_ColumnHeaderBorder_$

  /// <summary>
  /// Summary description for $_ColumnHeaderPane_$.
  /// </summary>
  internal abstract class ColumnHeaderPane : WindowsXPPaintable
  {
    #region internal class ColumnHeaderPaneIdle : ColumnHeaderPane

    /// <summary>
    /// Loads "ShortcutBarHeaderBackground". RowHeaderBorderBackgroundIdle loads this same resource
    /// and rotates it.
    /// </summary>
    internal class ColumnHeaderPaneIdle : ColumnHeaderPane
    {
      public ColumnHeaderPaneIdle( ResourceSet resourceSet )
      {
        this.Skin =
          ImageSkinBuilder.BuildFromResource(
          resourceSet, "ShortcutBarHeaderBackground" );
      }

    }

    #endregion ColumnHeaderPaneIdle
  }//$_ColumnHeaderPane_$

  /// <summary>
  /// Summary description for $_ColumnHeaderSortingGlyph_$.
  /// </summary>
  internal abstract class ColumnHeaderSortingGlyph : IPaintable
  {
    private const int glyphWidth = 8;
    private const int glyphHeight = 7;

    #region ColumnHeaderSortingGlyphIdleAscending : ColumnHeaderSortingGlyph

    /// <summary>
    /// Idle ascending arrow. It overrides the five-argument Paint so that every shorter overload in
    /// the base class ends up here through virtual dispatch.
    /// </summary>
    internal class ColumnHeaderSortingGlyphIdleAscending :
      ColumnHeaderSortingGlyph
    {
      public override void Paint(
        Graphics graphics,
        System.Drawing.Rectangle rectangle,
        System.Drawing.Color foreColor,
        System.Drawing.Color backColor,
        double opacity )
      {
        // Forwards to the static method so the same drawing can run without an instance. The base
        // class's five-argument Paint also calls it.
        ColumnHeaderSortingGlyphIdleAscending.PaintStatic(
          graphics, rectangle, foreColor, backColor, opacity );
      }

      /// <summary>
      /// Derives both shades from backColor through ControlPaint. Color.FromArgb(backColor.A, …)
      /// keeps the back color's alpha and takes only the RGB of the lightened or darkened color.
      /// </summary>
      public static void PaintStatic(
        Graphics graphics,
        System.Drawing.Rectangle rectangle,
        System.Drawing.Color foreColor,
        System.Drawing.Color backColor,
        double opacity )
      {
        using ( Pen arrowPen = new Pen(
          System.Drawing.Color.FromArgb( backColor.A,
          System.Windows.Forms.ControlPaint.LightLight( backColor ) ) ) )
        {
          // The apex sits at the horizontal middle of the top edge. For rectangle (10, 20, 8, 7)
          // it is (10 + 4, 20) = (14, 20). With width 7, integer division gives 3, so the apex is
          // at x = 13.
          Point topPoint = new Point(
            rectangle.Left + ( rectangle.Width / 2 ),
            rectangle.Top );

          // The base corners use Bottom and Right, which System.Drawing defines as Top + Height
          // and Left + Width. For (10, 20, 8, 7) the corners are (10, 27) and (18, 27), on the
          // exclusive bottom and right bounds.
          Point leftPoint = new Point(
            rectangle.Left,
            rectangle.Bottom );

          Point rightPoint = new Point(
            rectangle.Right,
            rectangle.Bottom );

          // The light shade is passed with the points in the order apex, lower-right, lower-left.
          DrawTool.DrawSolidColorLines(
            graphics,
            new Point[3] { topPoint , rightPoint , leftPoint },
            System.Drawing.Color.FromArgb( backColor.A,
            System.Windows.Forms.ControlPaint.LightLight( backColor ) ),
            opacity ) ;

          // A second call, issued after the light one, adds a dark stroke from the apex to the
          // lower-left corner. This gives the left slope the darker tone.
          DrawTool.DrawSolidColorLines(
            graphics,
          topPoint,
          leftPoint,
          System.Drawing.Color.FromArgb( backColor.A,
          System.Windows.Forms.ControlPaint.Dark( backColor ) ),
          opacity );
        }
      }

      /// <summary>
      /// This family does not derive from WindowsXPPaintable, so the constructor sets no skin. All
      /// drawing happens in PaintStatic.
      /// </summary>
      public ColumnHeaderSortingGlyphIdleAscending()
      {
      }
    }

    #endregion ColumnHeaderSortingGlyphIdleAscending

    #region ColumnHeaderSortingGlyphIdleDescending : ColumnHeaderSortingGlyph

    /// <summary>
    /// Idle descending arrow: the ascending triangle turned upside down, with the two shades
    /// swapped.
    /// </summary>
    internal class ColumnHeaderSortingGlyphIdleDescending :
      ColumnHeaderSortingGlyph
    {
      public override void Paint(
        Graphics graphics,
        System.Drawing.Rectangle rectangle,
        System.Drawing.Color foreColor,
        System.Drawing.Color backColor,
        double opacity )
      {
        ColumnHeaderSortingGlyphIdleDescending.PaintStatic(
          graphics, rectangle, foreColor, backColor, opacity );
      }

      public static void PaintStatic(
        Graphics graphics,
        System.Drawing.Rectangle rectangle,
        System.Drawing.Color foreColor,
        System.Drawing.Color backColor,
        double opacity )
      {
        using ( Pen arrowPen = new Pen(
          System.Drawing.Color.FromArgb( backColor.A,
          System.Windows.Forms.ControlPaint.LightLight( backColor ) ) ) )
        {
          // Despite its name, topPoint sits at the middle of the bottom edge. For (10, 20, 8, 7)
          // it is (14, 27).
          Point topPoint = new Point(
            rectangle.Left + ( rectangle.Width / 2 ),
            rectangle.Bottom );

          // The base corners lie on the top edge. For (10, 20, 8, 7) they are (10, 20) and (18,
          // 20).
          Point leftPoint = new Point(
            rectangle.Left,
            rectangle.Top );

          Point rightPoint = new Point(
            rectangle.Right,
            rectangle.Top );

          // The dark shade is passed with the points in the order apex, upper-left, upper-right.
          // This is the reverse of the ascending arrow, which uses the light shade for this call.
          DrawTool.DrawSolidColorLines(
            graphics,
            new Point[3] { topPoint, leftPoint, rightPoint },
            System.Drawing.Color.FromArgb( backColor.A,
            System.Windows.Forms.ControlPaint.Dark( backColor ) ),
            opacity );

          // The light stroke follows, from the bottom apex to the upper-right corner, along the
          // right slope.
          DrawTool.DrawSolidColorLines(
            graphics,
          topPoint,
          rightPoint,
          System.Drawing.Color.FromArgb( backColor.A,
            System.Windows.Forms.ControlPaint.LightLight( backColor ) ),
            opacity );
        }
      }

      public ColumnHeaderSortingGlyphIdleDescending()
      {
      }

    }

    #endregion ColumnHeaderSortingGlyphIdleDescending

    #region ColumnHeaderSortingGlyphDownAscending :
    // ColumnHeaderSortingGlyphIdleAscending

    internal class ColumnHeaderSortingGlyphDownAscending :
      ColumnHeaderSortingGlyphIdleAscending
    {
      /// <summary>
      /// The down variants override only the default colors and inherit Paint from the idle arrow.
      /// Paint(graphics, rectangle) reads this.DefaultBackColor virtually and gets Black, so both
      /// shades derive from Black. Explicit colors given to the five-argument overload bypass these
      /// defaults.
      /// </summary>
      public override System.Drawing.Color DefaultForeColor
      {
        get
        {
          return System.Drawing.Color.White;
        }
      }

      /// <summary>
      /// Color.Black has alpha 255, so both derived shades come out with full alpha before opacity
      /// is applied.
      /// </summary>
      public override System.Drawing.Color DefaultBackColor
      {
        get
        {
          return System.Drawing.Color.Black;
        }
      }

    }

    #endregion ColumnHeaderSortingGlyphDownAscending

    #region ColumnHeaderSortingGlyphDownDescending :
    // ColumnHeaderSortingGlyphIdleDescending

    internal class ColumnHeaderSortingGlyphDownDescending :
      ColumnHeaderSortingGlyphIdleDescending
    {
      /// <summary>
      /// Same as the ascending down variant: only the defaults change, to White and Black. The
      /// descending drawing is inherited unchanged.
      /// </summary>
      public override System.Drawing.Color DefaultForeColor
      {
        get
        {
          return System.Drawing.Color.White;
        }
      }

      public override System.Drawing.Color DefaultBackColor
      {
        get
        {
          return System.Drawing.Color.Black;
        }
      }

    }

    #endregion ColumnHeaderSortingGlyphDownDescending

    #region IPaintable Members

    /// <summary>
    /// When no colors are passed, both arrow shades are derived from this back color.
    /// </summary>
    public virtual System.Drawing.Color DefaultBackColor
    {
      get
      {
        return System.Drawing.SystemColors.Control;
      }
    }

    /// <summary>
    /// The two shorter Paint overloads forward this value as foreColor, alongside DefaultBackColor.
    /// </summary>
    public virtual System.Drawing.Color DefaultForeColor
    {
      get
      {
        return System.Drawing.SystemColors.ControlText;
      }
    }

    /// <summary>
    /// Uses the virtual default colors and fixes opacity at 1.0.
    /// </summary>
    public virtual void Paint(
      Graphics graphics,
      System.Drawing.Rectangle rectangle )
    {
      this.Paint( graphics, rectangle, this.DefaultForeColor,
        this.DefaultBackColor, 1.0 );
    }

    /// <summary>
    /// Keeps the caller's opacity but still takes both colors from the virtual defaults.
    /// </summary>
    public virtual void Paint(
      Graphics graphics,
      System.Drawing.Rectangle rectangle,
      double opacity )
    {
      this.Paint( graphics, rectangle, this.DefaultForeColor,
        this.DefaultBackColor, opacity );
    }

    /// <summary>
    /// The fallback draws the ascending arrow. Any subclass that does not override this overload
    /// paints an ascending triangle; the descending idle class overrides it to flip the direction.
    /// </summary>
    public virtual void Paint(
      Graphics graphics,
      System.Drawing.Rectangle rectangle,
      System.Drawing.Color foreColor,
      System.Drawing.Color backColor,
      double opacity )
    {
      ColumnHeaderSortingGlyphIdleAscending.PaintStatic(
        graphics, rectangle, foreColor, backColor, opacity );
    }

    /// <summary>
    /// None of the nested arrow classes overrides this image-aware overload. A call through it
    /// produces no arrow for any sort glyph state.
    /// </summary>
    public virtual void Paint(
      Graphics graphics,
      System.Drawing.Rectangle rectangle,
      System.Drawing.Color foreColor,
      System.Drawing.Color backColor,
      System.Drawing.Image backGroundImage,
      System.Drawing.ContentAlignment backGroundImageAlignment,
      ImageStyle backGroundImageStyle,
      bool enabled,
      double opacity )
    {
      // Do nothing.
    }
    #endregion
  }//$_ColumnHeaderSortingGlyph_$

  /// <summary>
  /// Summary description for $_RowHeaderBorder_$.
  /// </summary>
  internal abstract class RowHeaderBorder : WindowsXPPaintable
  {
    #region internal class RowHeaderBorderIdle : RowHeaderBorder

    /// <summary>
    /// Row header borders reuse the column header item image and turn it on its side.
    /// </summary>
    internal class RowHeaderBorderIdle : RowHeaderBorder
    {
      public RowHeaderBorderIdle( ResourceSet resourceSet )
      {
        this.Skin =
          ImageSkinBuilder.BuildFromResource(
          resourceSet, "ShortcutBarHeaderItem" );
        // Rotate90FlipX rotates 90° clockwise and then mirrors horizontally, which amounts to a
        // transpose. A pixel at (x, y) moves to (y, x), and a W×H image becomes H×W. The old top
        // edge becomes the left edge.
        this.Skin.RotateFlip(
          System.Drawing.RotateFlipType.Rotate90FlipX );
      }

    }

    #endregion RowHeaderBorderIdle

    #region internal class RowHeaderBorderDisabled : RowHeaderBorderIdle

    /// <summary>
    /// Disabled, First, Last and Alone chain to the idle constructor, so they receive the already
    /// rotated skin. Any further RotateFlip added in one of them would apply on top of that
    /// rotation.
    /// </summary>
    internal class RowHeaderBorderDisabled : RowHeaderBorderIdle
    {
      public RowHeaderBorderDisabled( ResourceSet resourceSet ) :
        base( resourceSet )
      { }
    }

    #endregion RowHeaderBorderDisabled

    #region internal class RowHeaderBorderHot : RowHeaderBorder

    internal class RowHeaderBorderHot : RowHeaderBorder
    {
      public RowHeaderBorderHot( ResourceSet resourceSet )
      {
        this.Skin =
          ImageSkinBuilder.BuildFromResource(
          resourceSet, "ShortcutBarHeaderItemOver" );
        // Hot applies the same transpose as idle so that its image has the same orientation.
        this.Skin.RotateFlip(
          System.Drawing.RotateFlipType.Rotate90FlipX );
      }

    }

    #endregion RowHeaderBorderHot

    #region internal class RowHeaderBorderDown : RowHeaderBorder

    internal class RowHeaderBorderDown : RowHeaderBorder
    {
      public RowHeaderBorderDown( ResourceSet resourceSet )
      {
        this.Skin =
          ImageSkinBuilder.BuildFromResource(
          resourceSet, "ShortcutBarHeaderItemDown" );
        // Down also transposes its image, keeping all three row border resources in one
        // orientation.
        this.Skin.RotateFlip(
          System.Drawing.RotateFlipType.Rotate90FlipX );
      }

    }

    #endregion RowHeaderBorderDown

    #region internal class RowHeaderBorderFirst : RowHeaderBorderIdle

    internal class RowHeaderBorderFirst : RowHeaderBorderIdle
    {
      public RowHeaderBorderFirst( ResourceSet resourceSet ) :
        base( resourceSet )
      { }
    }

    #endregion RowHeaderBorderFirst

    #region internal class RowHeaderBorderLast : RowHeaderBorderIdle

    internal class RowHeaderBorderLast : RowHeaderBorderIdle
    {
      public RowHeaderBorderLast( ResourceSet resourceSet ) :
        base( resourceSet )
      { }
    }

    #endregion RowHeaderBorderLast

    #region internal class RowHeaderBorderAlone : RowHeaderBorderIdle

    internal class RowHeaderBorderAlone : RowHeaderBorderIdle
    {
      public RowHeaderBorderAlone( ResourceSet resourceSet ) :
        base( resourceSet )
      { }
    }

    #endregion RowHeaderBorderAlone

    #region internal class RowHeaderBorderLastAlone : RowHeaderBorder

    /// <summary>
    /// Derives from RowHeaderBorder directly. It repeats idle's build and rotation itself instead
    /// of chaining to the idle constructor, then adjusts the edges.
    /// </summary>
    internal class RowHeaderBorderLastAlone : RowHeaderBorder
    {
      public RowHeaderBorderLastAlone( ResourceSet resourceSet )
      {
        this.Skin =
          ImageSkinBuilder.BuildFromResource(
          resourceSet, "ShortcutBarHeaderItem" );
        this.Skin.RotateFlip(
          System.Drawing.RotateFlipType.Rotate90FlipX );
        // Runs after the rotation, so the edge swap acts on the already transposed image. The
        // column counterpart mirrors its image with RotateNoneFlipX instead.
        this.Skin.SwapEdge(
          SwapEdgeType.Vertical,
          new Margins( 0, 0, 2, 2 ) );
      }
    }

    #endregion RowHeaderBorderLastAlone
  }//$_RowHeaderBorder_$

  /// <summary>
  /// Summary description for $_RowHeaderBorderBackground_$.
  /// </summary>
  internal abstract class RowHeaderBorderBackground : WindowsXPPaintable
  {
    #region internal class RowHeaderBorderBackgroundIdle :
    // RowHeaderBorderBackground

    internal class RowHeaderBorderBackgroundIdle :
      RowHeaderBorderBackground
    {
      /// <summary>
      /// Loads the same header background as ColumnHeaderPaneIdle and transposes it, so row header
      /// backgrounds match the rotated row borders.
      /// </summary>
      public RowHeaderBorderBackgroundIdle( ResourceSet resourceSet )
      {
        this.Skin =
          ImageSkinBuilder.BuildFromResource(
          resourceSet, "ShortcutBarHeaderBackground" );
        this.Skin.RotateFlip(
          System.Drawing.RotateFlipType.Rotate90FlipX );
      }

      /// <summary>
      /// Overrides the three-argument overload to pass Color.Empty for both colors instead of any
      /// default. Opacity is forwarded unchanged to the five-argument Paint.
      /// </summary>
      public override void Paint(
        Graphics graphics,
        System.Drawing.Rectangle rectangle,
        double opacity )
      {
        this.Paint( graphics,
          rectangle,
          System.Drawing.Color.Empty,
          System.Drawing.Color.Empty,
          opacity );
      }

    }

    #endregion RowHeaderBorderBackgroundIdle
  }//$_RowHeaderBorderBackground_$

  /// <summary>
  /// Summary description for $_RowHeaderSelectionGlyph_$.
  /// </summary>
  internal abstract class RowHeaderSelectionGlyph : WindowsXPPaintable
  {
    #region internal class RowHeaderSelectionGlyphIdle :
    // RowHeaderSelectionGlyph

    internal class RowHeaderSelectionGlyphIdle :
      RowHeaderSelectionGlyph
    {
      /// <summary>
      /// All four selection glyph states receive a fresh EmptySkin rather than an image built from
      /// the resource set.
      /// </summary>
      public RowHeaderSelectionGlyphIdle( ResourceSet resourceSet )
      {
        this.Skin = new EmptySkin();
      }

    }

    #endregion RowHeaderSelectionGlyphIdle

    #region internal class RowHeaderSelectionGlyphCurrent :
    // RowHeaderSelectionGlyph

    internal class RowHeaderSelectionGlyphCurrent :
      RowHeaderSelectionGlyph
    {
      public RowHeaderSelectionGlyphCurrent( ResourceSet resourceSet )
      {
        this.Skin = new EmptySkin();
      }

    }

    #endregion RowHeaderSelectionGlyphCurrent

    #region internal class RowHeaderSelectionGlyphEdit :
    // RowHeaderSelectionGlyph

    internal class RowHeaderSelectionGlyphEdit :
      RowHeaderSelectionGlyph
    {
      public RowHeaderSelectionGlyphEdit( ResourceSet resourceSet )
      {
        this.Skin = new EmptySkin();
      }

    }

    #endregion RowHeaderSelectionGlyphEdit

    #region internal class RowHeaderSelectionGlyphInsert :
    // RowHeaderSelectionGlyph

    internal class RowHeaderSelectionGlyphInsert :
      RowHeaderSelectionGlyph
    {
      public RowHeaderSelectionGlyphInsert( ResourceSet resourceSet )
      {
        this.Skin = new EmptySkin();
      }
    }

    #endregion RowHeaderSelectionGlyphInsert
  }//$_RowHeaderSelectionGlyph_$

  /// <summary>
  /// Summary description for $_CheckBox_$.
  /// </summary>
  internal abstract class CheckBox : WindowsXPPaintable
  {
    #region internal class CheckBoxIdle : CheckBox

    /// <summary>
    /// The check box family has twelve states. Unchecked, checked and mixed each come in idle, hot,
    /// down and disabled forms, and every state has its own resource.
    /// </summary>
    internal class CheckBoxIdle : CheckBox
    {
      public CheckBoxIdle( ResourceSet resourceSet )
      {
        this.Skin =
          ImageSkinBuilder.BuildFromResource( resourceSet, "CheckBox" );
      }

    }

    #endregion checkBoxIdle

    #region internal class CheckBoxHot : CheckBox

    internal class CheckBoxHot : CheckBox
    {
      public CheckBoxHot( ResourceSet resourceSet )
      {
        this.Skin =
          ImageSkinBuilder.BuildFromResource( resourceSet, "CheckBoxOver" );
      }

    }

    #endregion checkBoxHot

    #region internal class CheckBoxDown : CheckBox

    internal class CheckBoxDown : CheckBox
    {
      public CheckBoxDown( ResourceSet resourceSet )
      {
        this.Skin =
          ImageSkinBuilder.BuildFromResource( resourceSet, "CheckBoxDown" );
      }

    }

    #endregion checkBoxDown

    #region internal class CheckBoxDisabled : CheckBox

    internal class CheckBoxDisabled : CheckBox
    {
      public CheckBoxDisabled( ResourceSet resourceSet )
      {
        this.Skin =
          ImageSkinBuilder.BuildFromResource( resourceSet, "CheckBoxDisabled" );
      }

    }

    #endregion checkBoxDisabled

    #region internal class CheckBoxCheckedDisabled : CheckBox

    /// <summary>
    /// The checked states share the stem "CheckBoxChecked", adding Disabled, Down or Over as a
    /// suffix.
    /// </summary>
    internal class CheckBoxCheckedDisabled : CheckBox
    {
      public CheckBoxCheckedDisabled( ResourceSet resourceSet )
      {
        this.Skin =
          ImageSkinBuilder.BuildFromResource(
          resourceSet, "CheckBoxCheckedDisabled" );
      }

    }

    #endregion checkBoxCheckedDisabled

    #region internal class CheckBoxChecked : CheckBox

    internal class CheckBoxChecked : CheckBox
    {
      public CheckBoxChecked( ResourceSet resourceSet )
      {
        this.Skin =
          ImageSkinBuilder.BuildFromResource(
          resourceSet, "CheckBoxChecked" );
      }

    }

    #endregion checkBoxChecked

    #region internal class CheckBoxCheckedDown : CheckBox

    internal class CheckBoxCheckedDown : CheckBox
    {
      public CheckBoxCheckedDown( ResourceSet resourceSet )
      {
        this.Skin =
          ImageSkinBuilder.BuildFromResource(
          resourceSet, "CheckBoxCheckedDown" );
      }

    }

    #endregion checkBoxCheckedDown

    #region internal class CheckBoxCheckedHot : CheckBox

    internal class CheckBoxCheckedHot : CheckBox
    {
      public CheckBoxCheckedHot( ResourceSet resourceSet )
      {
        this.Skin =
          ImageSkinBuilder.BuildFromResource(
          resourceSet, "CheckBoxCheckedOver" );
      }

    }

    #endregion checkBoxCheckedHot

    #region internal class CheckBoxMixed : CheckBox

    /// <summary>
    /// The mixed states repeat the same grid with the stem "CheckBoxMixed".
    /// </summary>
    internal class CheckBoxMixed : CheckBox
    {
      public CheckBoxMixed( ResourceSet resourceSet )
      {
        this.Skin =
          ImageSkinBuilder.BuildFromResource( resourceSet, "CheckBoxMixed" );
      }

    }

    #endregion CheckBoxMixed

    #region internal class CheckBoxMixedDown : CheckBox

    internal class CheckBoxMixedDown : CheckBox
    {
      public CheckBoxMixedDown( ResourceSet resourceSet )
      {
        this.Skin =
          ImageSkinBuilder.BuildFromResource(
          resourceSet, "CheckBoxMixedDown" );
      }

    }

    #endregion checkBoxMixedDown

    #region internal class CheckBoxMixedHot : CheckBox

    internal class CheckBoxMixedHot : CheckBox
    {
      public CheckBoxMixedHot( ResourceSet resourceSet )
      {
        this.Skin =
          ImageSkinBuilder.BuildFromResource(
          resourceSet, "CheckBoxMixedOver" );
      }

    }

    #endregion checkBoxMixedHot

    #region internal class CheckBoxMixedDisabled : CheckBox

    internal class CheckBoxMixedDisabled : CheckBox
    {
      public CheckBoxMixedDisabled( ResourceSet resourceSet )
      {
        this.Skin =
          ImageSkinBuilder.BuildFromResource(
          resourceSet, "CheckBoxMixedDisabled" );
      }
    }

    #endregion checkBoxMixedDisabled
  }//$_CheckBox_$

  /// <summary>
  /// Summary description for $_ComboBoxBorder_$.
  /// </summary>
  internal abstract class ComboBoxBorder : WindowsXPPaintable
  {
    #region internal class ComboBoxBorderIdle : ComboBoxBorder

    /// <summary>
    /// Combo box borders have only idle and disabled images, with no hot or down state.
    /// </summary>
    internal class ComboBoxBorderIdle : ComboBoxBorder
    {
      public ComboBoxBorderIdle( ResourceSet resourceSet )
      {
        this.Skin =
          ImageSkinBuilder.BuildFromResource(
          resourceSet, "ComboBoxBorder" );
      }

    }

    #endregion ComboBoxBorderIdle

    #region internal class ComboBoxBorderDisabled : ComboBoxBorder

    internal class ComboBoxBorderDisabled : ComboBoxBorder
    {
      public ComboBoxBorderDisabled( ResourceSet resourceSet )
      {
        this.Skin =
          ImageSkinBuilder.BuildFromResource(
          resourceSet, "ComboBoxBorderDisabled" );
      }
    }

    #endregion ComboBoxBorderDisabled
  }//$_ComboBoxBorder_$
}//$_namespace_$
