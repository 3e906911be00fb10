/*
 * Exposes a settable, resettable UIStyle with a change event, and a read-only Theme.
 */
using System;

namespace Xceed.UI
{
  public interface IThemed
  {
    Xceed.UI.UIStyle UIStyle { get; set; }
    void ResetUIStyle();

    event System.EventHandler UIStyleChanged;

    /// <summary>
    /// Kept out of the property grid and out of designer-generated code.
    /// </summary>
    [System.ComponentModel.Browsable( false )]
    [System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
    Xceed.UI.Theme Theme { get; }
  }
}
