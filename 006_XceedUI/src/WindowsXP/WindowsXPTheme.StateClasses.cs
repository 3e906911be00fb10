/*
 * Loads a theme resource file into a ResourceSet and declares holder classes that keep one painter
 * per visual state for each themed element. GetResourceSetFromFile opens the file read-only and
 * wraps it in a ResourceReader and then a ResourceSet. It rejects the file unless a required entry
 * is present, and turns any load failure into InvalidOperationException. Each holder class is a
 * set of public IPaintable fields with no behaviour. These fields start null, so a reader must
 * handle a state that has no painter. The partial class also keeps its own Type object and a
 * shared default Margins value.
 */
using System;
using System.Resources;
using System.IO;

using Xceed.UI;

namespace Xceed.UI.WindowsXP
{
  public partial class WindowsXPTheme : Theme
  {
	/// <summary>
	/// Returns an open ResourceSet backed by the file; the caller owns it, and closing it closes
	/// the reader and, through the reader, the file stream. A null name gives
	/// ArgumentNullException. A missing, unreadable or malformed file, or one lacking the
	/// validation entry, gives InvalidOperationException.
	/// </summary>
	private static System.Resources.ResourceSet GetResourceSetFromFile( string fileName )
	{
      // Checked outside the try so a null name surfaces as ArgumentNullException instead of being
      // wrapped by the catch below.
      if( fileName == null )
         throw new System.ArgumentNullException( "fileName" );

      // Declared before the try so the catch block can close whatever was opened before the
      // failure.
      System.IO.FileStream fileStream = null;
      System.Resources.ResourceReader resourceReader = null;
      System.Resources.ResourceSet resourceSet = null;

      try
      {
         // FileMode.Open throws if the file is absent; FileShare.Read lets others open the same
         // file for reading while this stream is open.
         fileStream = new System.IO.FileStream( fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read );
         // A stream that is not in .resources format is rejected when the reader is constructed.
         resourceReader = new System.Resources.ResourceReader( fileStream );
         resourceSet = new System.Resources.ResourceSet( resourceReader );
      }
      catch( System.Exception e )
      {
         // Closes in reverse order of creation, and either may still be null; for example, if the
         // FileStream constructor threw, both are null and nothing is closed.
         if( resourceReader != null )
            resourceReader.Close();

         if( fileStream != null )
            fileStream.Close();

         // Every failure, such as FileNotFoundException or UnauthorizedAccessException, becomes
         // the same InvalidOperationException, with the original kept as InnerException.
         throw new System.InvalidOperationException( 
            "The resource file '" + fileName + "' is invalid.",
            e );
      }

      // A file that loads but lacks the entry named by ResourceToValidate is refused, so only
      // resource files carrying that entry get through.
      if( resourceSet.GetObject( WindowsXPTheme.ResourceToValidate ) == null )
      {
         throw new System.InvalidOperationException( 
            "The resource file '" + fileName + "' is invalid." );
      }

      return resourceSet;
   }

   // Theme containers
   internal class ButtonStates
   {
		/// <summary>
		/// Push-button painters; the only holder here with an Accept slot beside the shared Idle,
		/// Disabled, Down, Hot and Focused slots.
		/// </summary>
		public IPaintable Idle;		
		public IPaintable Disabled;		
		public IPaintable Down;		
		public IPaintable Hot;		
		public IPaintable Focused;		
		public IPaintable Accept;		
   }

   /// <summary>
   /// Caption button painters for five states; of its companions, the glyph holder drops Focused
   /// while the background holder keeps it.
   /// </summary>
   internal class CaptionButtonStates
   {
		public IPaintable Idle;		
		public IPaintable Disabled;		
		public IPaintable Down;		
		public IPaintable Hot;		
		public IPaintable Focused;		
   }

   internal class CaptionGlyphStates
   {
		public IPaintable Idle;		
		public IPaintable Disabled;		
		public IPaintable Down;		
		public IPaintable Hot;		
   }

   internal class CaptionButtonBackgroundStates
   {
		public IPaintable Idle;		
		public IPaintable Disabled;		
		public IPaintable Down;		
		public IPaintable Hot;		
		public IPaintable Focused;		
   }

   /// <summary>
   /// Close button in five states; unlike the caption set, both its glyph and background companions
   /// stop at four slots, without Focused.
   /// </summary>
   internal class CloseButtonStates
   {
		public IPaintable Idle;		
		public IPaintable Disabled;		
		public IPaintable Down;		
		public IPaintable Hot;		
		public IPaintable Focused;		
   }

   internal class CloseGlyphStates
   {
		public IPaintable Idle;		
		public IPaintable Disabled;		
		public IPaintable Down;		
		public IPaintable Hot;		
   }

   internal class CloseButtonBackgroundStates
   {
		public IPaintable Idle;		
		public IPaintable Disabled;		
		public IPaintable Down;		
		public IPaintable Hot;		
   }

   /// <summary>
   /// Twelve slots in three groups of four (unprefixed, Checked-prefixed and Mixed-prefixed), each
   /// with idle, disabled, down and hot variants; Checked and Mixed themselves fill the idle slot
   /// of their group.
   /// </summary>
   internal class CheckBoxStates
   {
		public IPaintable Idle;		
		public IPaintable Checked;		
		public IPaintable CheckedDisabled;		
		public IPaintable CheckedDown;		
		public IPaintable CheckedHot;		
		public IPaintable Disabled;		
		public IPaintable Down;		
		public IPaintable Mixed;		
		public IPaintable MixedDisabled;		
		public IPaintable MixedDown;		
		public IPaintable MixedHot;		
		public IPaintable Hot;		
   }

   /// <summary>
   /// Adds no members, so its instances carry the same twelve slots as CheckBoxStates but are
   /// distinct by type.
   /// </summary>
   internal class CheckBoxFlatStates :CheckBoxStates
   {
   }

   /// <summary>
   /// Same twelve inherited slots, under a type distinct from both CheckBoxStates and
   /// CheckBoxFlatStates.
   /// </summary>
   internal class CheckBoxPopupStates :CheckBoxStates
   {
   }

   /// <summary>
   /// Chevron holders come as button, glyph and background triples for each orientation; only the
   /// button holders carry Focused.
   /// </summary>
   internal class HorizontalChevronButtonStates
   {
		public IPaintable Idle;		
		public IPaintable Disabled;		
		public IPaintable Down;		
		public IPaintable Hot;		
		public IPaintable Focused;		
   }

   internal class HorizontalChevronGlyphStates
   {
		public IPaintable Idle;		
		public IPaintable Disabled;		
		public IPaintable Down;		
		public IPaintable Hot;		
   }

   internal class HorizontalChevronButtonBackgroundStates
   {
		public IPaintable Idle;		
		public IPaintable Disabled;		
		public IPaintable Down;		
		public IPaintable Hot;		
   }

   /// <summary>
   /// Vertical triple with slots identical to the horizontal one.
   /// </summary>
   internal class VerticalChevronButtonStates
   {
		public IPaintable Idle;		
		public IPaintable Disabled;		
		public IPaintable Down;		
		public IPaintable Hot;		
		public IPaintable Focused;		
   }

   internal class VerticalChevronGlyphStates
   {
		public IPaintable Idle;		
		public IPaintable Disabled;		
		public IPaintable Down;		
		public IPaintable Hot;		
   }

   internal class VerticalChevronButtonBackgroundStates
   {
		public IPaintable Idle;		
		public IPaintable Disabled;		
		public IPaintable Down;		
		public IPaintable Hot;		
   }

   /// <summary>
   /// Single-slot holder with only an Idle painter.
   /// </summary>
   internal class ColumnHeaderPaneStates
   {
		public IPaintable Idle;		
   }

   /// <summary>
   /// Besides Idle, Down and Hot, this holder has position slots First, Last, Alone and LastAlone,
   /// giving seven painters and no Disabled slot.
   /// </summary>
   internal class ColumnHeaderBordersStates
   {
		public IPaintable Idle;		
		public IPaintable Down;		
		public IPaintable First;		
		public IPaintable Last;		
		public IPaintable Alone;		
		public IPaintable Hot;		
		public IPaintable LastAlone;		
   }

   /// <summary>
   /// No idle slot: one painter for each sort direction.
   /// </summary>
   internal class ColumnHeaderSortingGlyphStates
   {
		public IPaintable SortAscending;		
		public IPaintable SortDescending;		
   }

   /// <summary>
   /// Only Idle and Disabled; unlike the combo button holders, there is no Down or Hot slot.
   /// </summary>
   internal class ComboBoxBordersStates
   {
		public IPaintable Idle;		
		public IPaintable Disabled;		
   }

   internal class ComboBoxButtonBackgroundStates
   {
		public IPaintable Idle;		
		public IPaintable Disabled;		
		public IPaintable Down;		
		public IPaintable Hot;		
   }

   /// <summary>
   /// The combo button, background and glyph holders share the same four slots, none with Focused.
   /// </summary>
   internal class ComboBoxButtonStates
   {
		public IPaintable Idle;		
		public IPaintable Disabled;		
		public IPaintable Down;		
		public IPaintable Hot;		
   }

   internal class ComboBoxGlyphStates
   {
		public IPaintable Idle;		
		public IPaintable Disabled;		
		public IPaintable Down;		
		public IPaintable Hot;		
   }

   /// <summary>
   /// Single Idle slot, like GroupBoxStates, the header pane holders and the size-box holder.
   /// </summary>
   internal class ExplorerTaskPaneBackgroundStates
   {
		public IPaintable Idle;		
   }

   internal class GroupBoxStates
   {
		public IPaintable Idle;		
   }

   /// <summary>
   /// Idle-only collapse and expand painters; NormalGroupStates and SpecialGroupStates add Hot
   /// variants of both.
   /// </summary>
   internal class GroupStates
   {
		public IPaintable CollapseIdle;		
		public IPaintable ExpandIdle;		
   }

   /// <summary>
   /// Follows the close-button pattern: Focused on the button holder, four slots on the glyph and
   /// background holders.
   /// </summary>
   internal class HelpButtonStates
   {
		public IPaintable Idle;		
		public IPaintable Disabled;		
		public IPaintable Down;		
		public IPaintable Hot;		
		public IPaintable Focused;		
   }

   internal class HelpGlyphStates
   {
		public IPaintable Idle;		
		public IPaintable Disabled;		
		public IPaintable Down;		
		public IPaintable Hot;		
   }

   internal class HelpButtonBackgroundStates
   {
		public IPaintable Idle;		
		public IPaintable Disabled;		
		public IPaintable Down;		
		public IPaintable Hot;		
   }

   internal class NormalGroupStates
   {
		public IPaintable CollapseIdle;		
		public IPaintable CollapseHot;		
		public IPaintable ExpandIdle;		
		public IPaintable ExpandHot;		
   }

   /// <summary>
   /// Ten slots: the column-header border set plus Disabled, and Hot and Down variants for
   /// LastAlone only.
   /// </summary>
   internal class RowHeaderBordersStates
   {
		public IPaintable Idle;		
		public IPaintable Disabled;		
		public IPaintable Down;		
		public IPaintable First;		
		public IPaintable Last;		
		public IPaintable Alone;		
		public IPaintable Hot;		
		public IPaintable LastAlone;		
		public IPaintable LastAloneHot;		
		public IPaintable LastAloneDown;		
   }

   internal class RowHeaderPaneStates
   {
		public IPaintable Idle;		
   }

   /// <summary>
   /// Four glyph slots, Idle, Edit, Insert and Current, with no hover or pressed variants.
   /// </summary>
   internal class RowHeaderSelectionGlyphStates
   {
		public IPaintable Idle;		
		public IPaintable Edit;		
		public IPaintable Insert;		
		public IPaintable Current;		
   }

   /// <summary>
   /// Like CheckBoxStates without the Mixed group: eight slots, unprefixed and Checked-prefixed,
   /// each in idle, disabled, down and hot.
   /// </summary>
   internal class RadioButtonStates
   {
		public IPaintable Idle;		
		public IPaintable Checked;		
		public IPaintable CheckedDisabled;		
		public IPaintable CheckedDown;		
		public IPaintable CheckedHot;		
		public IPaintable Disabled;		
		public IPaintable Down;		
		public IPaintable Hot;		
   }

   internal class ScrollBarSizeBoxStates
   {
		public IPaintable Idle;		
   }

   /// <summary>
   /// Gripper, shaft and thumb each have a plain holder and a Vertical-suffixed holder, all with
   /// the same four slots.
   /// </summary>
   internal class ScrollGripperStates
   {
		public IPaintable Idle;		
		public IPaintable Disabled;		
		public IPaintable Down;		
		public IPaintable Hot;		
   }

   internal class ScrollGripperVerticalStates
   {
		public IPaintable Idle;		
		public IPaintable Disabled;		
		public IPaintable Down;		
		public IPaintable Hot;		
   }

   internal class ScrollShaftStates
   {
		public IPaintable Idle;		
		public IPaintable Disabled;		
		public IPaintable Down;		
		public IPaintable Hot;		
   }

   internal class ScrollShaftVerticalStates
   {
		public IPaintable Idle;		
		public IPaintable Disabled;		
		public IPaintable Down;		
		public IPaintable Hot;		
   }

   internal class ScrollThumbStates
   {
		public IPaintable Idle;		
		public IPaintable Disabled;		
		public IPaintable Down;		
		public IPaintable Hot;		
   }

   internal class ScrollThumbVerticalStates
   {
		public IPaintable Idle;		
		public IPaintable Disabled;		
		public IPaintable Down;		
		public IPaintable Hot;		
   }

   /// <summary>
   /// Arrow parts get one holder per direction and per layer (button, glyph, background); there are
   /// twelve scroll holders here, each limited to Idle, Disabled, Down and Hot.
   /// </summary>
   internal class ScrollDownButtonStates
   {
		public IPaintable Idle;		
		public IPaintable Disabled;		
		public IPaintable Down;		
		public IPaintable Hot;		
   }

   internal class ScrollRightButtonStates
   {
		public IPaintable Idle;		
		public IPaintable Disabled;		
		public IPaintable Down;		
		public IPaintable Hot;		
   }

   internal class ScrollLeftButtonStates
   {
		public IPaintable Idle;		
		public IPaintable Disabled;		
		public IPaintable Down;		
		public IPaintable Hot;		
   }

   internal class ScrollUpButtonStates
   {
		public IPaintable Idle;		
		public IPaintable Disabled;		
		public IPaintable Down;		
		public IPaintable Hot;		
   }

   internal class ScrollDownGlyphStates
   {
		public IPaintable Idle;		
		public IPaintable Disabled;		
		public IPaintable Down;		
		public IPaintable Hot;		
   }

   internal class ScrollRightGlyphStates
   {
		public IPaintable Idle;		
		public IPaintable Disabled;		
		public IPaintable Down;		
		public IPaintable Hot;		
   }

   internal class ScrollLeftGlyphStates
   {
		public IPaintable Idle;		
		public IPaintable Disabled;		
		public IPaintable Down;		
		public IPaintable Hot;		
   }

   internal class ScrollUpGlyphStates
   {
		public IPaintable Idle;		
		public IPaintable Disabled;		
		public IPaintable Down;		
		public IPaintable Hot;		
   }

   internal class ScrollDownButtonBackgroundStates
   {
		public IPaintable Idle;		
		public IPaintable Disabled;		
		public IPaintable Down;		
		public IPaintable Hot;		
   }

   internal class ScrollRightButtonBackgroundStates
   {
		public IPaintable Idle;		
		public IPaintable Disabled;		
		public IPaintable Down;		
		public IPaintable Hot;		
   }

   internal class ScrollLeftButtonBackgroundStates
   {
		public IPaintable Idle;		
		public IPaintable Disabled;		
		public IPaintable Down;		
		public IPaintable Hot;		
   }

   internal class ScrollUpButtonBackgroundStates
   {
		public IPaintable Idle;		
		public IPaintable Disabled;		
		public IPaintable Down;		
		public IPaintable Hot;		
   }

   /// <summary>
   /// Spin arrows mirror the scroll-arrow layout exactly: four directions, three layers, four slots
   /// each.
   /// </summary>
   internal class SpinDownButtonStates
   {
		public IPaintable Idle;		
		public IPaintable Disabled;		
		public IPaintable Down;		
		public IPaintable Hot;		
   }

   internal class SpinRightButtonStates
   {
		public IPaintable Idle;		
		public IPaintable Disabled;		
		public IPaintable Down;		
		public IPaintable Hot;		
   }

   internal class SpinLeftButtonStates
   {
		public IPaintable Idle;		
		public IPaintable Disabled;		
		public IPaintable Down;		
		public IPaintable Hot;		
   }

   internal class SpinUpButtonStates
   {
		public IPaintable Idle;		
		public IPaintable Disabled;		
		public IPaintable Down;		
		public IPaintable Hot;		
   }

   internal class SpinDownGlyphStates
   {
		public IPaintable Idle;		
		public IPaintable Disabled;		
		public IPaintable Down;		
		public IPaintable Hot;		
   }

   internal class SpinRightGlyphStates
   {
		public IPaintable Idle;		
		public IPaintable Disabled;		
		public IPaintable Down;		
		public IPaintable Hot;		
   }

   internal class SpinLeftGlyphStates
   {
		public IPaintable Idle;		
		public IPaintable Disabled;		
		public IPaintable Down;		
		public IPaintable Hot;		
   }

   internal class SpinUpGlyphStates
   {
		public IPaintable Idle;		
		public IPaintable Disabled;		
		public IPaintable Down;		
		public IPaintable Hot;		
   }

   internal class SpinDownButtonBackgroundStates
   {
		public IPaintable Idle;		
		public IPaintable Disabled;		
		public IPaintable Down;		
		public IPaintable Hot;		
   }

   internal class SpinRightButtonBackgroundStates
   {
		public IPaintable Idle;		
		public IPaintable Disabled;		
		public IPaintable Down;		
		public IPaintable Hot;		
   }

   internal class SpinLeftButtonBackgroundStates
   {
		public IPaintable Idle;		
		public IPaintable Disabled;		
		public IPaintable Down;		
		public IPaintable Hot;		
   }

   internal class SpinUpButtonBackgroundStates
   {
		public IPaintable Idle;		
		public IPaintable Disabled;		
		public IPaintable Down;		
		public IPaintable Hot;		
   }

   /// <summary>
   /// Same four slots as NormalGroupStates, under a separate type.
   /// </summary>
   internal class SpecialGroupStates
   {
		public IPaintable CollapseIdle;		
		public IPaintable CollapseHot;		
		public IPaintable ExpandIdle;		
		public IPaintable ExpandHot;		
   }

   /// <summary>
   /// Idle and Disabled only, matching ComboBoxBordersStates.
   /// </summary>
   internal class TextBoxBorderStates
   {
		public IPaintable Idle;		
		public IPaintable Disabled;		
   }

   /// <summary>
   /// Ten slots with no Disabled or Focused entry; Checked and Mixed have Over variants, and Mixed
   /// alone has drop-down variants in idle, over and down.
   /// </summary>
   internal class ToolBarButtonStates
   {
		public IPaintable Idle;		
		public IPaintable Down;		
		public IPaintable Hot;		
		public IPaintable Checked;		
		public IPaintable CheckedOver;		
		public IPaintable Mixed;		
		public IPaintable MixedOver;		
		public IPaintable MixedDropDown;		
		public IPaintable MixedDropDownOver;		
		public IPaintable MixedDropDownDown;		
   }

   /// <summary>
   /// Drops the checked and mixed slots of ToolBarButtonStates but adds Focused and Disabled.
   /// </summary>
   internal class ExplorerToolBarButtonStates
   {
		public IPaintable Idle;		
		public IPaintable Down;		
		public IPaintable Hot;		
		public IPaintable Focused;		
		public IPaintable Disabled;		
   }

   /// <summary>
   /// Idle-only collapse and expand painters, the same shape as GroupStates.
   /// </summary>
   internal class TreeStates
   {
		public IPaintable CollapseIdle;		
		public IPaintable ExpandIdle;		
   }


   /// <summary>
   /// Type object for WindowsXPTheme, set once at type initialization; the field is internal and
   /// not readonly.
   /// </summary>
   internal static Type WindowsXPThemeType = typeof( WindowsXPTheme );

   /// <summary>
   /// Shared instance created once at type initialization; readonly fixes only the reference, and
   /// 0, 2, 1 and 1 are passed in the Margins constructor's parameter order.
   /// </summary>
   private static readonly Margins DefaultColumnHeaderFixedSplitter = new Margins( 0, 2, 1, 1 );
  }
}
