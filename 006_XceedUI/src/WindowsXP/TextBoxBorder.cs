/*
 * Wraps the text box border image, which the nested idle class builds from a caller's ResourceSet.
 */
using System.Resources;

using Xceed.UI.Skins;

namespace Xceed.UI.WindowsXP
{ 
  internal abstract class TextBoxBorder : WindowsXPPaintable
  {
    #region Constructors

    protected TextBoxBorder()
    {
    }

    #endregion

    #region Private Inner Classes

    #region TextBoxBorderIdle Class

    internal class TextBoxBorderIdle : TextBoxBorder
    {
      #region Constructors

      public TextBoxBorderIdle( ResourceSet resourceSet )
      {
        this.Skin = ImageSkinBuilder.BuildFromResource( resourceSet, "TextBoxBorder" );
      }

      #endregion
    }

    #endregion

    #region TextBoxBorderIdle3D Class

    /// <summary>
    /// Derives from TextBoxBorderIdle and only forwards resourceSet to its constructor, so it loads
    /// the same TextBoxBorder skin and differs from it only by type.
    /// </summary>
    internal class TextBoxBorderIdle3D : TextBoxBorderIdle
    {
      #region Constructors
      
      public TextBoxBorderIdle3D( ResourceSet resourceSet )
        : base( resourceSet )
      {
      }

      #endregion
    }

    #endregion

    #endregion
  }
}
