/*
 * Builds the skin objects for the Windows XP look of spin buttons: for each arrow direction there
 * are abstract families derived from WindowsXPPaintable, and each family nests one concrete class
 * per state (Idle, Down, Disabled, Hot). Every concrete class does all its work in its
 * constructor. It asks ImageSkinBuilder.BuildFromResource to build a skin from a named entry of
 * the ResourceSet it is given, and stores the result in the inherited Skin property. For a given
 * direction, the Background and Glyph families read the same resource keys and differ only in the
 * LayerRenderMethod they pass, while the Button families call the overload that takes no render
 * method. A caller picks direction, layer and state by constructing the matching nested class, and
 * must supply a ResourceSet that contains the keys; the classes share no other state.
 */
using System.Resources;
using System.Windows.Forms;
using Xceed.UI;
using Xceed.UI.Skins;

namespace Xceed.UI.WindowsXP
{
  #region [ SpinDownButton BACKGROUND LAYER ] Classes

  /// <summary>
  /// Base of the background-layer skins for the down arrow; its four states are nested inside it,
  /// so callers reach them as SpinDownButtonBackground.SpinDownButtonBackgroundIdle and so on.
  /// </summary>
  internal abstract class SpinDownButtonBackground : WindowsXPPaintable
  {
    /// <summary>
    /// Protected and empty, so only derived classes can create instances, and the base sets no
    /// Skin; each state class has to assign Skin in its own constructor or it is left unset.
    /// </summary>
    protected SpinDownButtonBackground()
    {
    }

    #region [ LAYER : IDLE ]

    /// <summary>
    /// Idle state of the down-arrow background, built from the key that carries no state suffix.
    /// </summary>
    internal class SpinDownButtonBackgroundIdle : SpinDownButtonBackground
    {
      #region Constructor

      public SpinDownButtonBackgroundIdle(System.Resources.ResourceSet resourceSet)
      {
        // "SpinDownButton" is also read by SpinDownGlyphIdle; passing LayerRenderMethod.Background
        // here is the only thing that makes this skin differ from that glyph skin.
        this.Skin = ImageSkinBuilder.BuildFromResource(
          resourceSet,
          "SpinDownButton",
          LayerRenderMethod.Background);
      }
      #endregion Constructor
    }
    #endregion [ LAYER : IDLE ]

    #region [ LAYER : DOWN ]

    /// <summary>
    /// Down state of the down-arrow background; its key appends "Down" to the idle key.
    /// </summary>
    internal class SpinDownButtonBackgroundDown : SpinDownButtonBackground
    {
      #region Constructor

      public SpinDownButtonBackgroundDown(System.Resources.ResourceSet resourceSet)
      {
        // Shares the "SpinDownButtonDown" entry with SpinDownGlyphDown, so changing that resource
        // changes both layers at once.
        this.Skin = ImageSkinBuilder.BuildFromResource(
          resourceSet,
          "SpinDownButtonDown",
          LayerRenderMethod.Background);
      }
      #endregion Constructor
    }
    #endregion [ LAYER : DOWN ]

    #region [ LAYER : DISABLED ]

    /// <summary>
    /// Disabled state of the down-arrow background, read from the key with the "Disabled" suffix.
    /// </summary>
    internal class SpinDownButtonBackgroundDisabled : SpinDownButtonBackground
    {
      #region Constructor

      public SpinDownButtonBackgroundDisabled(System.Resources.ResourceSet resourceSet)
      {
        // The builder receives the same resource set that the other states use, so every state key
        // has to be present in that one set.
        this.Skin = ImageSkinBuilder.BuildFromResource(
          resourceSet,
          "SpinDownButtonDisabled",
          LayerRenderMethod.Background);
      }
      #endregion Constructor
    }
    #endregion [ LAYER : DISABLED ]

    #region [ LAYER : HOT ]

    /// <summary>
    /// Hot state; besides its base it lists IPaintable directly, and its resource key ends in
    /// "Over" rather than "Hot".
    /// </summary>
    internal class SpinDownButtonBackgroundHot : SpinDownButtonBackground, IPaintable
    {
      #region Constructor

      public SpinDownButtonBackgroundHot(System.Resources.ResourceSet resourceSet)
      {
        // "SpinDownButtonOver" with Background mirrors SpinDownGlyphHot, which reads the same key
        // with Glyph.
        this.Skin = ImageSkinBuilder.BuildFromResource(
          resourceSet,
          "SpinDownButtonOver",
          LayerRenderMethod.Background);
      }
      #endregion Constructor
    }
    #endregion [ LAYER : HOT ]
  }
  #endregion [ SpinDownButton BACKGROUND LAYER ] Classes

  #region [ SpinDownButton GLYPH LAYER ] Classes

  /// <summary>
  /// Base of the glyph-layer skins for the down arrow; it follows SpinDownButtonBackground state
  /// for state, using the same keys with LayerRenderMethod.Glyph.
  /// </summary>
  internal abstract class SpinDownGlyph : WindowsXPPaintable
  {
    /// <summary>
    /// Protected so that only the nested state classes instantiate the family; it adds nothing to
    /// what WindowsXPPaintable sets up.
    /// </summary>
    protected SpinDownGlyph()
    {
    }

    #region [ LAYER : IDLE ]

    /// <summary>
    /// Idle glyph of the down arrow, paired with SpinDownButtonBackgroundIdle.
    /// </summary>
    internal class SpinDownGlyphIdle : SpinDownGlyph
    {
      #region Constructor

      public SpinDownGlyphIdle(System.Resources.ResourceSet resourceSet)
      {
        // Glyph is the only argument that separates this skin from the idle background built from
        // the same "SpinDownButton" entry.
        this.Skin = ImageSkinBuilder.BuildFromResource(
          resourceSet,
          "SpinDownButton",
          LayerRenderMethod.Glyph);
      }
      #endregion Constructor
    }
    #endregion [ LAYER : IDLE ]

    #region [ LAYER : DOWN ]

    /// <summary>
    /// Down-state glyph, read from the key with the "Down" suffix.
    /// </summary>
    internal class SpinDownGlyphDown : SpinDownGlyph
    {
      #region Constructor

      public SpinDownGlyphDown(System.Resources.ResourceSet resourceSet)
      {
        this.Skin = ImageSkinBuilder.BuildFromResource(
          resourceSet,
          "SpinDownButtonDown",
          LayerRenderMethod.Glyph);
      }
      #endregion Constructor
    }
    #endregion [ LAYER : DOWN ]

    #region [ LAYER : DISABLED ]

    /// <summary>
    /// Disabled glyph; it uses the same "SpinDownButtonDisabled" entry as the disabled background.
    /// </summary>
    internal class SpinDownGlyphDisabled : SpinDownGlyph
    {
      #region Constructor

      public SpinDownGlyphDisabled(System.Resources.ResourceSet resourceSet)
      {
        this.Skin = ImageSkinBuilder.BuildFromResource(
          resourceSet,
          "SpinDownButtonDisabled",
          LayerRenderMethod.Glyph);
      }
      #endregion Constructor
    }
    #endregion [ LAYER : DISABLED ]

    #region [ LAYER : HOT ]

    /// <summary>
    /// Hot glyph, which again names IPaintable explicitly like the other Hot classes in this file.
    /// </summary>
    internal class SpinDownGlyphHot : SpinDownGlyph, IPaintable
    {
      #region Constructor

      public SpinDownGlyphHot(System.Resources.ResourceSet resourceSet)
      {
        // The key ends in "Over", matching the Hot background of this direction.
        this.Skin = ImageSkinBuilder.BuildFromResource(
          resourceSet,
          "SpinDownButtonOver",
          LayerRenderMethod.Glyph);
      }
      #endregion Constructor
    }
    #endregion [ LAYER : HOT ]
  }
  #endregion [ SpinDownButton GLYPH LAYER ] Classes

  #region [ SpinLeftButton BUTTON LAYER ] Classes

  /// <summary>
  /// Base of the button-layer skins for the left arrow; unlike the background and glyph families,
  /// its states pass no LayerRenderMethod.
  /// </summary>
  internal abstract class SpinLeftButton : WindowsXPPaintable
  {
    /// <summary>
    /// Protected and empty: the nested state classes alone decide which skin is built.
    /// </summary>
    protected SpinLeftButton()
    {
    }

    #region [ LAYER : IDLE ]

    /// <summary>
    /// Idle button skin for the left arrow.
    /// </summary>
    internal class SpinLeftButtonIdle : SpinLeftButton
    {
      #region Constructor

      public SpinLeftButtonIdle(System.Resources.ResourceSet resourceSet)
      {
        // This uses the two-argument overload, so the builder applies whatever it does when no
        // LayerRenderMethod is supplied; the background and glyph classes use the same
        // "SpinLeftButton" key with an explicit method.
        this.Skin = ImageSkinBuilder.BuildFromResource(
           resourceSet,
           "SpinLeftButton");
      }
      #endregion Constructor
    }
    #endregion [ LAYER : IDLE ]

    #region [ LAYER : DOWN ]

    /// <summary>
    /// Down-state button skin for the left arrow.
    /// </summary>
    internal class SpinLeftButtonDown : SpinLeftButton
    {
      #region Constructor

      public SpinLeftButtonDown(System.Resources.ResourceSet resourceSet)
      {
        // "SpinLeftButtonDown" is also read by SpinLeftButtonBackgroundDown and SpinLeftGlyphDown,
        // each with its own render method.
        this.Skin = ImageSkinBuilder.BuildFromResource(
           resourceSet,
           "SpinLeftButtonDown");
      }
      #endregion Constructor
    }
    #endregion [ LAYER : DOWN ]

    #region [ LAYER : DISABLED ]

    /// <summary>
    /// Disabled button skin for the left arrow.
    /// </summary>
    internal class SpinLeftButtonDisabled : SpinLeftButton
    {
      #region Constructor

      public SpinLeftButtonDisabled(System.Resources.ResourceSet resourceSet)
      {
        this.Skin = ImageSkinBuilder.BuildFromResource(
           resourceSet,
           "SpinLeftButtonDisabled");
      }
      #endregion Constructor
    }
    #endregion [ LAYER : DISABLED ]

    #region [ LAYER : HOT ]

    /// <summary>
    /// Hot button skin for the left arrow; it lists IPaintable directly and reads the "Over" key.
    /// </summary>
    internal class SpinLeftButtonHot : SpinLeftButton, IPaintable
    {
      #region Constructor

      public SpinLeftButtonHot(System.Resources.ResourceSet resourceSet)
      {
        this.Skin = ImageSkinBuilder.BuildFromResource(
          resourceSet,
          "SpinLeftButtonOver");
      }
      #endregion Constructor
    }
    #endregion [ LAYER : HOT ]
  }
  #endregion [ SpinLeftButton BUTTON LAYER ] Classes

  #region [ SpinLeftButton BACKGROUND LAYER ] Classes

  /// <summary>
  /// Base of the background-layer skins for the left arrow, laid out like SpinDownButtonBackground
  /// with the "SpinLeftButton" key family.
  /// </summary>
  internal abstract class SpinLeftButtonBackground : WindowsXPPaintable
  {
    /// <summary>
    /// Only derived classes can call this; it leaves Skin for each state constructor to assign.
    /// </summary>
    protected SpinLeftButtonBackground()
    {
    }

    #region [ LAYER : IDLE ]

    /// <summary>
    /// Idle left-arrow background.
    /// </summary>
    internal class SpinLeftButtonBackgroundIdle : SpinLeftButtonBackground
    {
      #region Constructor

      public SpinLeftButtonBackgroundIdle(System.Resources.ResourceSet resourceSet)
      {
        // The same key as SpinLeftButtonIdle, narrowed here by LayerRenderMethod.Background.
        this.Skin = ImageSkinBuilder.BuildFromResource(
          resourceSet,
          "SpinLeftButton",
          LayerRenderMethod.Background);
      }
      #endregion Constructor
    }
    #endregion [ LAYER : IDLE ]

    #region [ LAYER : DOWN ]

    /// <summary>
    /// Down-state left-arrow background.
    /// </summary>
    internal class SpinLeftButtonBackgroundDown : SpinLeftButtonBackground
    {
      #region Constructor

      public SpinLeftButtonBackgroundDown(System.Resources.ResourceSet resourceSet)
      {
        this.Skin = ImageSkinBuilder.BuildFromResource(
          resourceSet,
          "SpinLeftButtonDown",
          LayerRenderMethod.Background);
      }
      #endregion Constructor
    }
    #endregion [ LAYER : DOWN ]

    #region [ LAYER : DISABLED ]

    /// <summary>
    /// Disabled left-arrow background.
    /// </summary>
    internal class SpinLeftButtonBackgroundDisabled : SpinLeftButtonBackground
    {
      #region Constructor

      public SpinLeftButtonBackgroundDisabled(System.Resources.ResourceSet resourceSet)
      {
        this.Skin = ImageSkinBuilder.BuildFromResource(
          resourceSet,
          "SpinLeftButtonDisabled",
          LayerRenderMethod.Background);
      }
      #endregion Constructor
    }
    #endregion [ LAYER : DISABLED ]

    #region [ LAYER : HOT ]

    /// <summary>
    /// Hot left-arrow background, read from the "Over" key.
    /// </summary>
    internal class SpinLeftButtonBackgroundHot : SpinLeftButtonBackground, IPaintable
    {
      #region Constructor

      public SpinLeftButtonBackgroundHot(System.Resources.ResourceSet resourceSet)
      {
        this.Skin = ImageSkinBuilder.BuildFromResource(
          resourceSet,
          "SpinLeftButtonOver",
          LayerRenderMethod.Background);
      }
      #endregion Constructor
    }
    #endregion [ LAYER : HOT ]
  }
  #endregion [ SpinLeftButton BACKGROUND LAYER ] Classes

  #region [ SpinLeftButton GLYPH LAYER ] Classes

  /// <summary>
  /// Base of the glyph-layer skins for the left arrow; for each state it reads the same key as the
  /// matching background class, passing Glyph instead.
  /// </summary>
  internal abstract class SpinLeftGlyph : WindowsXPPaintable
  {
    protected SpinLeftGlyph()
    {
    }

    #region [ LAYER : IDLE ]

    /// <summary>
    /// Idle left-arrow glyph.
    /// </summary>
    internal class SpinLeftGlyphIdle : SpinLeftGlyph
    {
      #region Constructor

      public SpinLeftGlyphIdle(System.Resources.ResourceSet resourceSet)
      {
        // Paired with SpinLeftButtonBackgroundIdle: same key, Glyph render method.
        this.Skin = ImageSkinBuilder.BuildFromResource(
          resourceSet,
          "SpinLeftButton",
          LayerRenderMethod.Glyph);
      }
      #endregion Constructor
    }
    #endregion [ LAYER : IDLE ]

    #region [ LAYER : DOWN ]

    /// <summary>
    /// Down-state left-arrow glyph.
    /// </summary>
    internal class SpinLeftGlyphDown : SpinLeftGlyph
    {
      #region Constructor

      public SpinLeftGlyphDown(System.Resources.ResourceSet resourceSet)
      {
        this.Skin = ImageSkinBuilder.BuildFromResource(
          resourceSet,
          "SpinLeftButtonDown",
          LayerRenderMethod.Glyph);
      }
      #endregion Constructor
    }
    #endregion [ LAYER : DOWN ]

    #region [ LAYER : DISABLED ]

    /// <summary>
    /// Disabled left-arrow glyph.
    /// </summary>
    internal class SpinLeftGlyphDisabled : SpinLeftGlyph
    {
      #region Constructor

      public SpinLeftGlyphDisabled(System.Resources.ResourceSet resourceSet)
      {
        this.Skin = ImageSkinBuilder.BuildFromResource(
          resourceSet,
          "SpinLeftButtonDisabled",
          LayerRenderMethod.Glyph);
      }
      #endregion Constructor
    }
    #endregion [ LAYER : DISABLED ]

    #region [ LAYER : HOT ]

    /// <summary>
    /// Hot left-arrow glyph, which names IPaintable explicitly.
    /// </summary>
    internal class SpinLeftGlyphHot : SpinLeftGlyph, IPaintable
    {
      #region Constructor

      public SpinLeftGlyphHot(System.Resources.ResourceSet resourceSet)
      {
        this.Skin = ImageSkinBuilder.BuildFromResource(
          resourceSet,
          "SpinLeftButtonOver",
          LayerRenderMethod.Glyph);
      }
      #endregion Constructor
    }
    #endregion [ LAYER : HOT ]
  }
  #endregion [ SpinLeftButton GLYPH LAYER ] Classes

  #region [ SpinRightButton BUTTON LAYER ] Classes

  /// <summary>
  /// Base of the button-layer skins for the right arrow; like SpinLeftButton, its states call the
  /// overload without a render method.
  /// </summary>
  internal abstract class SpinRightButton : WindowsXPPaintable
  {
    protected SpinRightButton()
    {
    }

    #region [ LAYER : IDLE ]

    /// <summary>
    /// Idle right-arrow button skin, built from the key that has no suffix.
    /// </summary>
    internal class SpinRightButtonIdle : SpinRightButton
    {
      #region Constructor

      public SpinRightButtonIdle(System.Resources.ResourceSet resourceSet)
      {
        // No LayerRenderMethod is passed, so this skin is built differently from the idle
        // right-arrow background and glyph, even though all three read "SpinRightButton".
        this.Skin = ImageSkinBuilder.BuildFromResource(
          resourceSet,
          "SpinRightButton");
      }
      #endregion Constructor
    }
    #endregion [ LAYER : IDLE ]

    #region [ LAYER : DOWN ]

    /// <summary>
    /// Down-state right-arrow button skin.
    /// </summary>
    internal class SpinRightButtonDown : SpinRightButton
    {
      #region Constructor

      public SpinRightButtonDown(System.Resources.ResourceSet resourceSet)
      {
        this.Skin = ImageSkinBuilder.BuildFromResource(
          resourceSet,
          "SpinRightButtonDown");
      }
      #endregion Constructor
    }
    #endregion [ LAYER : DOWN ]

    #region [ LAYER : DISABLED ]

    /// <summary>
    /// Disabled right-arrow button skin.
    /// </summary>
    internal class SpinRightButtonDisabled : SpinRightButton
    {
      #region Constructor

      public SpinRightButtonDisabled(System.Resources.ResourceSet resourceSet)
      {
        this.Skin = ImageSkinBuilder.BuildFromResource(
          resourceSet,
          "SpinRightButtonDisabled");
      }
      #endregion Constructor
    }
    #endregion [ LAYER : DISABLED ]

    #region [ LAYER : HOT ]

    /// <summary>
    /// Hot right-arrow button skin; its key ends in "Over".
    /// </summary>
    internal class SpinRightButtonHot : SpinRightButton, IPaintable
    {
      #region Constructor

      public SpinRightButtonHot(System.Resources.ResourceSet resourceSet)
      {
        this.Skin = ImageSkinBuilder.BuildFromResource(
          resourceSet,
          "SpinRightButtonOver");
      }
      #endregion Constructor
    }
    #endregion [ LAYER : HOT ]
  }
  #endregion [ SpinRightButton BUTTON LAYER ] Classes

  #region [ SpinRightButton BACKGROUND LAYER ] Classes

  /// <summary>
  /// Base of the background-layer skins for the right arrow, with the same four states and suffixes
  /// as the left-arrow family.
  /// </summary>
  internal abstract class SpinRightButtonBackground : WindowsXPPaintable
  {
    protected SpinRightButtonBackground()
    {
    }

    #region [ LAYER : IDLE ]

    /// <summary>
    /// Idle right-arrow background.
    /// </summary>
    internal class SpinRightButtonBackgroundIdle : SpinRightButtonBackground
    {
      #region Constructor

      public SpinRightButtonBackgroundIdle(System.Resources.ResourceSet resourceSet)
      {
        // Background is what separates this skin from SpinRightGlyphIdle, which reads the same
        // entry.
        this.Skin = ImageSkinBuilder.BuildFromResource(
          resourceSet,
          "SpinRightButton",
          LayerRenderMethod.Background);
      }
      #endregion Constructor
    }
    #endregion [ LAYER : IDLE ]

    #region [ LAYER : DOWN ]

    /// <summary>
    /// Down-state right-arrow background.
    /// </summary>
    internal class SpinRightButtonBackgroundDown : SpinRightButtonBackground
    {
      #region Constructor

      public SpinRightButtonBackgroundDown(System.Resources.ResourceSet resourceSet)
      {
        this.Skin = ImageSkinBuilder.BuildFromResource(
          resourceSet,
          "SpinRightButtonDown",
          LayerRenderMethod.Background);
      }
      #endregion Constructor
    }
    #endregion [ LAYER : DOWN ]

    #region [ LAYER : DISABLED ]

    /// <summary>
    /// Disabled right-arrow background.
    /// </summary>
    internal class SpinRightButtonBackgroundDisabled : SpinRightButtonBackground
    {
      #region Constructor

      public SpinRightButtonBackgroundDisabled(System.Resources.ResourceSet resourceSet)
      {
        this.Skin = ImageSkinBuilder.BuildFromResource(
          resourceSet,
          "SpinRightButtonDisabled",
          LayerRenderMethod.Background);
      }
      #endregion Constructor
    }
    #endregion [ LAYER : DISABLED ]

    #region [ LAYER : HOT ]

    /// <summary>
    /// Hot right-arrow background, read from "SpinRightButtonOver".
    /// </summary>
    internal class SpinRightButtonBackgroundHot : SpinRightButtonBackground, IPaintable
    {
      #region Constructor

      public SpinRightButtonBackgroundHot(System.Resources.ResourceSet resourceSet)
      {
        this.Skin = ImageSkinBuilder.BuildFromResource(
          resourceSet,
          "SpinRightButtonOver",
          LayerRenderMethod.Background);
      }
      #endregion Constructor
    }
    #endregion [ LAYER : HOT ]
  }
  #endregion [ SpinRightButton BACKGROUND LAYER ] Classes

  #region [ SpinRightButton GLYPH LAYER ] Classes

  /// <summary>
  /// Base of the glyph-layer skins for the right arrow; it mirrors SpinRightButtonBackground key
  /// for key.
  /// </summary>
  internal abstract class SpinRightGlyph : WindowsXPPaintable
  {
    protected SpinRightGlyph()
    {
    }

    #region [ LAYER : IDLE ]

    /// <summary>
    /// Idle right-arrow glyph.
    /// </summary>
    internal class SpinRightGlyphIdle : SpinRightGlyph
    {
      #region Constructor

      public SpinRightGlyphIdle(System.Resources.ResourceSet resourceSet)
      {
        this.Skin = ImageSkinBuilder.BuildFromResource(
          resourceSet,
          "SpinRightButton",
          LayerRenderMethod.Glyph);
      }
      #endregion Constructor
    }
    #endregion [ LAYER : IDLE ]

    #region [ LAYER : DOWN ]

    /// <summary>
    /// Down-state right-arrow glyph.
    /// </summary>
    internal class SpinRightGlyphDown : SpinRightGlyph
    {
      #region Constructor

      public SpinRightGlyphDown(System.Resources.ResourceSet resourceSet)
      {
        this.Skin = ImageSkinBuilder.BuildFromResource(
          resourceSet,
          "SpinRightButtonDown",
          LayerRenderMethod.Glyph);
      }
      #endregion Constructor
    }
    #endregion [ LAYER : DOWN ]

    #region [ LAYER : DISABLED ]

    /// <summary>
    /// Disabled right-arrow glyph.
    /// </summary>
    internal class SpinRightGlyphDisabled : SpinRightGlyph
    {
      #region Constructor

      public SpinRightGlyphDisabled(System.Resources.ResourceSet resourceSet)
      {
        this.Skin = ImageSkinBuilder.BuildFromResource(
          resourceSet,
          "SpinRightButtonDisabled",
          LayerRenderMethod.Glyph);
      }
      #endregion Constructor
    }
    #endregion [ LAYER : DISABLED ]

    #region [ LAYER : HOT ]

    /// <summary>
    /// Hot right-arrow glyph.
    /// </summary>
    internal class SpinRightGlyphHot : SpinRightGlyph, IPaintable
    {
      #region Constructor

      public SpinRightGlyphHot(System.Resources.ResourceSet resourceSet)
      {
        this.Skin = ImageSkinBuilder.BuildFromResource(
          resourceSet,
          "SpinRightButtonOver",
          LayerRenderMethod.Glyph);
      }
      #endregion Constructor
    }
    #endregion [ LAYER : HOT ]
  }
  #endregion [ SpinRightButton GLYPH LAYER ] Classes

  #region [ SpinUpButton BUTTON LAYER ] Classes

  /// <summary>
  /// Base of the button-layer skins for the up arrow; its states use the two-argument overload, as
  /// the other button families do.
  /// </summary>
  internal abstract class SpinUpButton : WindowsXPPaintable
  {
    protected SpinUpButton()
    {
    }

    #region [ LAYER : IDLE ]

    /// <summary>
    /// Idle up-arrow button skin, read from "SpinUpButton", the key its background and glyph
    /// siblings also use.
    /// </summary>
    internal class SpinUpButtonIdle : SpinUpButton
    {
      #region Constructor

      public SpinUpButtonIdle( System.Resources.ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource(
           resourceSet,
           "SpinUpButton");
      }
      #endregion Constructor
    }
    #endregion [ LAYER : IDLE ]

    #region [ LAYER : DOWN ]

    /// <summary>
    /// Down-state up-arrow button skin.
    /// </summary>
    internal class SpinUpButtonDown : SpinUpButton
    {
      #region Constructor

      public SpinUpButtonDown(System.Resources.ResourceSet resourceSet)
      {
        // The key passed here is the one the builder looks up in the resource set; it is spelled
        // out in full rather than built from a suffix.
        this.Skin = ImageSkinBuilder.BuildFromResource(
           resourceSet,
           "SpinUpButtonButtonDown");
      }
      #endregion Constructor
    }
    #endregion [ LAYER : DOWN ]

    #region [ LAYER : DISABLED ]

    /// <summary>
    /// Disabled up-arrow button skin.
    /// </summary>
    internal class SpinUpButtonDisabled : SpinUpButton
    {
      #region Constructor

      public SpinUpButtonDisabled(System.Resources.ResourceSet resourceSet)
      {
        this.Skin = ImageSkinBuilder.BuildFromResource(
           resourceSet,
           "SpinUpButtonButtonDisabled");
      }
      #endregion Constructor
    }
    #endregion [ LAYER : DISABLED ]

    #region [ LAYER : HOT ]

    /// <summary>
    /// Hot up-arrow button skin, which lists IPaintable directly.
    /// </summary>
    internal class SpinUpButtonHot : SpinUpButton, IPaintable
    {
      #region Constructor

      public SpinUpButtonHot(System.Resources.ResourceSet resourceSet)
      {
        this.Skin = ImageSkinBuilder.BuildFromResource(
          resourceSet,
          "SpinUpButtonButtonOver");
      }
      #endregion Constructor
    }
    #endregion [ LAYER : HOT ]
  }
  #endregion [ SpinUpButton BUTTON LAYER ] Classes

  #region [ SpinUpButton BACKGROUND LAYER ] Classes

  /// <summary>
  /// Base of the background-layer skins for the up arrow; its keys follow the
  /// idle/"Down"/"Disabled"/"Over" pattern of the other background families.
  /// </summary>
  internal abstract class SpinUpButtonBackground : WindowsXPPaintable
  {
    protected SpinUpButtonBackground()
    {
    }

    #region [ LAYER : IDLE ]

    /// <summary>
    /// Idle up-arrow background.
    /// </summary>
    internal class SpinUpButtonBackgroundIdle : SpinUpButtonBackground
    {
      #region Constructor

      public SpinUpButtonBackgroundIdle(System.Resources.ResourceSet resourceSet)
      {
        // Shares "SpinUpButton" with SpinUpGlyphIdle; only the render method differs.
        this.Skin = ImageSkinBuilder.BuildFromResource(
          resourceSet,
          "SpinUpButton",
          LayerRenderMethod.Background);
      }
      #endregion Constructor
    }
    #endregion [ LAYER : IDLE ]

    #region [ LAYER : DOWN ]

    /// <summary>
    /// Down-state up-arrow background.
    /// </summary>
    internal class SpinUpButtonBackgroundDown : SpinUpButtonBackground
    {
      #region Constructor

      public SpinUpButtonBackgroundDown(System.Resources.ResourceSet resourceSet)
      {
        this.Skin = ImageSkinBuilder.BuildFromResource(
          resourceSet,
          "SpinUpButtonDown",
          LayerRenderMethod.Background);
      }
      #endregion Constructor
    }
    #endregion [ LAYER : DOWN ]

    #region [ LAYER : DISABLED ]

    /// <summary>
    /// Disabled up-arrow background.
    /// </summary>
    internal class SpinUpButtonBackgroundDisabled : SpinUpButtonBackground
    {
      #region Constructor

      public SpinUpButtonBackgroundDisabled(System.Resources.ResourceSet resourceSet)
      {
        this.Skin = ImageSkinBuilder.BuildFromResource(
          resourceSet,
          "SpinUpButtonDisabled",
          LayerRenderMethod.Background);
      }
      #endregion Constructor
    }
    #endregion [ LAYER : DISABLED ]

    #region [ LAYER : HOT ]

    /// <summary>
    /// Hot up-arrow background, read from "SpinUpButtonOver".
    /// </summary>
    internal class SpinUpButtonBackgroundHot : SpinUpButtonBackground, IPaintable
    {
      #region Constructor

      public SpinUpButtonBackgroundHot(System.Resources.ResourceSet resourceSet)
      {
        this.Skin = ImageSkinBuilder.BuildFromResource(
          resourceSet,
          "SpinUpButtonOver",
          LayerRenderMethod.Background);
      }
      #endregion Constructor
    }
    #endregion [ LAYER : HOT ]
  }
  #endregion [ SpinUpButton BACKGROUND LAYER ] Classes

  #region [ SpinUpButton GLYPH LAYER ] Classes

  /// <summary>
  /// Base of the glyph-layer skins for the up arrow; each state reads the same key as the matching
  /// up-arrow background, passing Glyph.
  /// </summary>
  internal abstract class SpinUpGlyph : WindowsXPPaintable
  {
    protected SpinUpGlyph()
    {
    }

    #region [ LAYER : IDLE ]

    /// <summary>
    /// Idle up-arrow glyph.
    /// </summary>
    internal class SpinUpGlyphIdle : SpinUpGlyph
    {
      #region Constructor

      public SpinUpGlyphIdle(System.Resources.ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource(
          resourceSet,
          "SpinUpButton",
          LayerRenderMethod.Glyph);
      }
      #endregion Constructor
    }
    #endregion [ LAYER : IDLE ]

    #region [ LAYER : DOWN ]

    /// <summary>
    /// Down-state up-arrow glyph.
    /// </summary>
    internal class SpinUpGlyphDown : SpinUpGlyph
    {
      #region Constructor

      public SpinUpGlyphDown( System.Resources.ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource(
          resourceSet,
          "SpinUpButtonDown",
          LayerRenderMethod.Glyph);
      }
      #endregion Constructor
    }
    #endregion [ LAYER : DOWN ]

    #region [ LAYER : DISABLED ]

    /// <summary>
    /// Disabled up-arrow glyph.
    /// </summary>
    internal class SpinUpGlyphDisabled : SpinUpGlyph
    {
      #region Constructor

      public SpinUpGlyphDisabled(System.Resources.ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource(
          resourceSet,
          "SpinUpButtonDisabled",
          LayerRenderMethod.Glyph);
      }
      #endregion Constructor
    }
    #endregion [ LAYER : DISABLED ]

    #region [ LAYER : HOT ]

    /// <summary>
    /// Hot up-arrow glyph; it names IPaintable explicitly, like every Hot class in this file.
    /// </summary>
    internal class SpinUpGlyphHot : SpinUpGlyph, IPaintable
    {
      #region Constructor

      public SpinUpGlyphHot(System.Resources.ResourceSet resourceSet)
      {
        // "SpinUpButtonOver" with Glyph pairs with SpinUpButtonBackgroundHot, which reads the same
        // entry with Background.
        this.Skin = ImageSkinBuilder.BuildFromResource(
          resourceSet,
          "SpinUpButtonOver",
          LayerRenderMethod.Glyph);
      }
      #endregion Constructor
    }
    #endregion [ LAYER : HOT ]
  }
  #endregion [ SpinUpButton GLYPH LAYER ] Classes
}
