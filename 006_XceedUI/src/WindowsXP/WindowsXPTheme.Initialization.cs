/*
 * Builds the per-state painting objects for the Windows XP theme's controls and finds the
 * ResourceSet those objects are built from. Each Init overload receives a states container and
 * fills its slots (Idle, Hot, Down, Disabled and others) with new objects constructed from the
 * m_resourceSet field. Whatever m_resourceSet holds when an Init runs is what those objects
 * receive. Some slots get no object of their own but copy another slot's value, and the two
 * chevron background overloads copy values from the ToolBarButton states. The two static methods
 * supply a ResourceSet: one scans an assembly's manifest resources for a set that contains
 * ResourceToValidate, and the other loads, or regenerates and then loads, the system theme
 * resource file under a lock.
 */
namespace Xceed.UI.WindowsXP
{
  using System;
  using System.IO;
  using Xceed.Utils.Win32;
  using System.Reflection;
  using System.Resources;
  using System.Globalization;
  using Xceed.UI.Adaptive;

  public partial class WindowsXPTheme : Theme
  {
	#region Private initialization methods

	/// <summary>
	/// Fills twelve check box slots: the unchecked, checked and mixed families, each with idle,
	/// down, disabled and hot variants. The current m_resourceSet is passed to every constructor.
	/// Each call assigns freshly constructed objects, so calling it again does not reuse the
	/// earlier instances.
	/// </summary>
	internal virtual void Init( WindowsXPTheme.CheckBoxStates states )
	{
	  states.Idle = new CheckBox.CheckBoxIdle( m_resourceSet );
	  states.Down = new CheckBox.CheckBoxDown( m_resourceSet );
	  // Disabled is built from the same class as Down, so the unchecked disabled and down slots
	  // hold separate objects of one type.
	  states.Disabled = new CheckBox.CheckBoxDown( m_resourceSet );
	  states.Hot = new CheckBox.CheckBoxHot( m_resourceSet );
	  states.Checked = new CheckBox.CheckBoxChecked( m_resourceSet );
	  states.CheckedDown = new CheckBox.CheckBoxCheckedDown( m_resourceSet );
	  states.CheckedDisabled = new CheckBox.CheckBoxCheckedDisabled( m_resourceSet );
	  states.CheckedHot = new CheckBox.CheckBoxCheckedHot( m_resourceSet );
	  states.Mixed = new CheckBox.CheckBoxMixed( m_resourceSet );
	  states.MixedDown = new CheckBox.CheckBoxMixedDown( m_resourceSet );
	  states.MixedHot = new CheckBox.CheckBoxMixedHot( m_resourceSet );
	  states.MixedDisabled = new CheckBox.CheckBoxMixedDisabled( m_resourceSet );
	}

	/// <summary>
	/// Makes the same twelve assignments, with the same classes, as the CheckBoxStates overload, so
	/// flat check boxes get separate objects of identical types. Because the method is virtual, a
	/// derived theme can override it to diverge.
	/// </summary>
	internal virtual void Init( WindowsXPTheme.CheckBoxFlatStates states )
	{
	  states.Idle = new CheckBox.CheckBoxIdle( m_resourceSet );
	  states.Down = new CheckBox.CheckBoxDown( m_resourceSet );
	  states.Disabled = new CheckBox.CheckBoxDown( m_resourceSet );
	  states.Hot = new CheckBox.CheckBoxHot( m_resourceSet );
	  states.Checked = new CheckBox.CheckBoxChecked( m_resourceSet );
	  states.CheckedDown = new CheckBox.CheckBoxCheckedDown( m_resourceSet );
	  states.CheckedDisabled = new CheckBox.CheckBoxCheckedDisabled( m_resourceSet );
	  states.CheckedHot = new CheckBox.CheckBoxCheckedHot( m_resourceSet );
	  states.Mixed = new CheckBox.CheckBoxMixed( m_resourceSet );
	  states.MixedDown = new CheckBox.CheckBoxMixedDown( m_resourceSet );
	  states.MixedHot = new CheckBox.CheckBoxMixedHot( m_resourceSet );
	  states.MixedDisabled = new CheckBox.CheckBoxMixedDisabled( m_resourceSet );
	}


	/// <summary>
	/// A third copy of the check box assignments, this one for the popup style; the objects are
	/// again new instances rather than the ones given to the other two containers.
	/// </summary>
	internal virtual void Init( WindowsXPTheme.CheckBoxPopupStates states )
	{
	  states.Idle = new CheckBox.CheckBoxIdle( m_resourceSet );
	  states.Down = new CheckBox.CheckBoxDown( m_resourceSet );
	  states.Disabled = new CheckBox.CheckBoxDown( m_resourceSet );
	  states.Hot = new CheckBox.CheckBoxHot( m_resourceSet );
	  states.Checked = new CheckBox.CheckBoxChecked( m_resourceSet );
	  states.CheckedDown = new CheckBox.CheckBoxCheckedDown( m_resourceSet );
	  states.CheckedDisabled = new CheckBox.CheckBoxCheckedDisabled( m_resourceSet );
	  states.CheckedHot = new CheckBox.CheckBoxCheckedHot( m_resourceSet );
	  states.Mixed = new CheckBox.CheckBoxMixed( m_resourceSet );
	  states.MixedDown = new CheckBox.CheckBoxMixedDown( m_resourceSet );
	  states.MixedHot = new CheckBox.CheckBoxMixedHot( m_resourceSet );
	  states.MixedDisabled = new CheckBox.CheckBoxMixedDisabled( m_resourceSet );
	}


	/// <summary>
	/// Builds nothing itself: it copies the Idle, Hot and Down values that this.ToolBarButton
	/// exposes at the moment of the call. ToolBarButton therefore has to be ready before this runs,
	/// and any later change to the tool bar button's slots is not reflected here.
	/// </summary>
	internal virtual void Init( WindowsXPTheme.HorizontalChevronButtonBackgroundStates states )
	{
	  states.Idle = this.ToolBarButton.Idle;
	  // Disabled copies ToolBarButton.Idle, so a disabled chevron background gets the same value
	  // as an idle one.
	  states.Disabled = this.ToolBarButton.Idle;
	  states.Hot = this.ToolBarButton.Hot;
	  states.Down = this.ToolBarButton.Down;
	}


	/// <summary>
	/// Four button states come from their own classes, and Focused is filled afterwards from one of
	/// them.
	/// </summary>
	internal virtual void Init( WindowsXPTheme.HorizontalChevronButtonStates states )
	{
	  states.Idle = new HorizontalChevronButton.HorizontalChevronButtonIdle( m_resourceSet );
	  states.Disabled = new HorizontalChevronButton.HorizontalChevronButtonDisabled( m_resourceSet );
	  states.Hot = new HorizontalChevronButton.HorizontalChevronButtonHot( m_resourceSet );
	  states.Down = new HorizontalChevronButton.HorizontalChevronButtonDown( m_resourceSet );

	  // Focused has no class of its own and takes the Hot value. It must follow the Hot
	  // assignment; placed earlier, it would pick up whatever Hot held before this method ran.
	  states.Focused = states.Hot;
	}


	/// <summary>
	/// The glyph drawn on the horizontal chevron gets its own four state objects, independent of
	/// the button and background containers above.
	/// </summary>
	internal virtual void Init( WindowsXPTheme.HorizontalChevronGlyphStates states )
	{
	  states.Idle = new HorizontalChevronGlyph.HorizontalChevronGlyphIdle( m_resourceSet );
	  states.Disabled = new HorizontalChevronGlyph.HorizontalChevronGlyphDisabled( m_resourceSet );
	  states.Hot = new HorizontalChevronGlyph.HorizontalChevronGlyphHot( m_resourceSet );
	  states.Down = new HorizontalChevronGlyph.HorizontalChevronGlyphDown( m_resourceSet );
	}


	/// <summary>
	/// Mirrors the horizontal chevron background: all four slots copy ToolBarButton values, with
	/// Disabled taking Idle, so the same ordering requirement on ToolBarButton applies.
	/// </summary>
	internal virtual void Init( WindowsXPTheme.VerticalChevronButtonBackgroundStates states )
	{
	  states.Idle = this.ToolBarButton.Idle;
	  states.Disabled = this.ToolBarButton.Idle;
	  states.Hot = this.ToolBarButton.Hot;
	  states.Down = this.ToolBarButton.Down;
	}


	/// <summary>
	/// Vertical counterpart of the chevron button overload, with four built states.
	/// </summary>
	internal virtual void Init( WindowsXPTheme.VerticalChevronButtonStates states )
	{
	  states.Idle = new VerticalChevronButton.VerticalChevronButtonIdle( m_resourceSet );
	  states.Disabled = new VerticalChevronButton.VerticalChevronButtonDisabled( m_resourceSet );
	  states.Hot = new VerticalChevronButton.VerticalChevronButtonHot( m_resourceSet );
	  states.Down = new VerticalChevronButton.VerticalChevronButtonDown( m_resourceSet );

	  // As in the horizontal case, Focused copies Hot and must come after it.
	  states.Focused = states.Hot;
	}


	/// <summary>
	/// Vertical chevron glyph states, one constructed object per slot.
	/// </summary>
	internal virtual void Init( WindowsXPTheme.VerticalChevronGlyphStates states )
	{
	  states.Idle = new VerticalChevronGlyph.VerticalChevronGlyphIdle( m_resourceSet );
	  states.Disabled = new VerticalChevronGlyph.VerticalChevronGlyphDisabled( m_resourceSet );
	  states.Hot = new VerticalChevronGlyph.VerticalChevronGlyphHot( m_resourceSet );
	  states.Down = new VerticalChevronGlyph.VerticalChevronGlyphDown( m_resourceSet );
	}


	/// <summary>
	/// Only Idle, Down, Hot and LastAlone get their own classes.
	/// </summary>
	internal virtual void Init( WindowsXPTheme.ColumnHeaderBordersStates states )
	{
	  states.Idle = new ColumnHeaderBorder.ColumnHeaderBorderIdle( m_resourceSet );
	  states.Down = new ColumnHeaderBorder.ColumnHeaderBorderDown( m_resourceSet );
	  // First, Last and Alone copy Idle, so they must stay after the Idle assignment or they would
	  // copy an older value.
	  states.First = states.Idle;
	  states.Last = states.Idle;
	  states.Alone = states.Idle;
	  states.Hot = new ColumnHeaderBorder.ColumnHeaderBorderHot( m_resourceSet );
	  states.LastAlone = new ColumnHeaderBorder.ColumnHeaderBorderLastAlone( m_resourceSet );
	}


	/// <summary>
	/// A single Idle slot; the pane is given no hot, down or disabled variants here.
	/// </summary>
	internal virtual void Init( WindowsXPTheme.ColumnHeaderPaneStates states )
	{
	  states.Idle = new ColumnHeaderPane.ColumnHeaderPaneIdle( m_resourceSet );
	}


	/// <summary>
	/// The sort glyphs are the one case in this part whose constructors take no arguments, so they
	/// do not depend on m_resourceSet.
	/// </summary>
	internal virtual void Init( WindowsXPTheme.ColumnHeaderSortingGlyphStates states )
	{
	  states.SortAscending = new ColumnHeaderSortingGlyph.ColumnHeaderSortingGlyphIdleAscending();
	  states.SortDescending = new ColumnHeaderSortingGlyph.ColumnHeaderSortingGlyphIdleDescending();
	}


	/// <summary>
	/// Combo box button backgrounds get four separately built states.
	/// </summary>
	internal virtual void Init( WindowsXPTheme.ComboBoxButtonBackgroundStates states )
	{
	  states.Idle = new ComboBoxButtonBackground.ComboBoxButtonBackgroundIdle( m_resourceSet );
	  states.Down = new ComboBoxButtonBackground.ComboBoxButtonBackgroundDown( m_resourceSet );
	  states.Hot = new ComboBoxButtonBackground.ComboBoxButtonBackgroundHot( m_resourceSet );
	  states.Disabled = new ComboBoxButtonBackground.ComboBoxButtonBackgroundDisabled( m_resourceSet );
	}


	/// <summary>
	/// Combo box button states are built in the order Idle, Disabled, Down, Hot. The order does not
	/// matter because no slot here copies another.
	/// </summary>
	internal virtual void Init( WindowsXPTheme.ComboBoxButtonStates states )
	{
	  states.Idle = new ComboBoxButton.ComboBoxButtonIdle( m_resourceSet );
	  states.Disabled = new ComboBoxButton.ComboBoxButtonDisabled( m_resourceSet );
	  states.Down = new ComboBoxButton.ComboBoxButtonDown( m_resourceSet );
	  states.Hot = new ComboBoxButton.ComboBoxButtonHot( m_resourceSet );
	}


	/// <summary>
	/// Combo box glyph states, one new object per slot from m_resourceSet.
	/// </summary>
	internal virtual void Init( WindowsXPTheme.ComboBoxGlyphStates states )
	{
	  states.Idle = new ComboBoxGlyph.ComboBoxGlyphIdle( m_resourceSet );
	  states.Disabled = new ComboBoxGlyph.ComboBoxGlyphDisabled( m_resourceSet );
	  states.Down = new ComboBoxGlyph.ComboBoxGlyphDown( m_resourceSet );
	  states.Hot = new ComboBoxGlyph.ComboBoxGlyphHot( m_resourceSet );
	}


	/// <summary>
	/// Only Idle and Disabled are set for combo box borders; there are no hot or down variants
	/// here.
	/// </summary>
	internal virtual void Init( WindowsXPTheme.ComboBoxBordersStates states )
	{
	  states.Idle = new ComboBoxBorder.ComboBoxBorderIdle( m_resourceSet );
	  states.Disabled = new ComboBoxBorder.ComboBoxBorderDisabled( m_resourceSet );
	}


	/// <summary>
	/// The task pane background has a single Idle state.
	/// </summary>
	internal virtual void Init( WindowsXPTheme.ExplorerTaskPaneBackgroundStates states )
	{
	  states.Idle = new ExplorerTaskPaneBackground.ExplorerTaskPaneBackgroundIdle( m_resourceSet );
	}


	/// <summary>
	/// The group box gets only an Idle state.
	/// </summary>
	internal virtual void Init( WindowsXPTheme.GroupBoxStates states )
	{
	  states.Idle = new GroupBox.GroupBoxIdle( m_resourceSet );
	}


	/// <summary>
	/// Uses the same Tree classes as the TreeStates overload at the end of this region. Each call
	/// still constructs its own instances, so the two containers do not share objects.
	/// </summary>
	internal virtual void Init( WindowsXPTheme.GroupStates states )
	{
	  states.ExpandIdle = new Tree.TreeExpandIdle( m_resourceSet );
	  states.CollapseIdle = new Tree.TreeCollapseIdle( m_resourceSet );
	}


	/// <summary>
	/// Normal groups separate collapse and expand glyphs, each with idle and hot variants, for four
	/// objects in all.
	/// </summary>
	internal virtual void Init( WindowsXPTheme.NormalGroupStates states )
	{
	  states.CollapseIdle = new NormalGroup.NormalGroupCollapseIdle( m_resourceSet );
	  states.CollapseHot = new NormalGroup.NormalGroupCollapseHot( m_resourceSet );
	  states.ExpandIdle = new NormalGroup.NormalGroupExpandIdle( m_resourceSet );
	  states.ExpandHot = new NormalGroup.NormalGroupExpandHot( m_resourceSet );
	}


	/// <summary>
	/// Radio buttons get eight states, unchecked and checked each with idle, down, disabled and hot
	/// variants. Unlike the check box overloads, there is no mixed family, and Disabled has its own
	/// class.
	/// </summary>
	internal virtual void Init( WindowsXPTheme.RadioButtonStates states )
	{
	  states.Idle = new RadioButton.RadioButtonIdle( m_resourceSet );
	  states.Down = new RadioButton.RadioButtonDown( m_resourceSet );
	  states.Disabled = new RadioButton.RadioButtonDisabled( m_resourceSet );
	  states.Hot = new RadioButton.RadioButtonHot( m_resourceSet );
	  states.Checked = new RadioButton.RadioButtonChecked( m_resourceSet );
	  states.CheckedDown = new RadioButton.RadioButtonCheckedDown( m_resourceSet );
	  states.CheckedDisabled = new RadioButton.RadioButtonCheckedDisabled( m_resourceSet );
	  states.CheckedHot = new RadioButton.RadioButtonCheckedHot( m_resourceSet );
	}


	/// <summary>
	/// Help button background, four built states.
	/// </summary>
	internal virtual void Init( WindowsXPTheme.HelpButtonBackgroundStates states )
	{
	  states.Idle = new HelpButtonBackground.HelpButtonBackgroundIdle( m_resourceSet );
	  states.Down = new HelpButtonBackground.HelpButtonBackgroundDown( m_resourceSet );
	  states.Disabled = new HelpButtonBackground.HelpButtonBackgroundDisabled( m_resourceSet );
	  states.Hot = new HelpButtonBackground.HelpButtonBackgroundHot( m_resourceSet );
	}


	/// <summary>
	/// Four built help button states, followed by a Focused slot copied from one of them.
	/// </summary>
	internal virtual void Init( WindowsXPTheme.HelpButtonStates states )
	{
	  states.Idle = new HelpButton.HelpButtonIdle( m_resourceSet );
	  states.Down = new HelpButton.HelpButtonDown( m_resourceSet );
	  states.Disabled = new HelpButton.HelpButtonDisabled( m_resourceSet );
	  states.Hot = new HelpButton.HelpButtonHot( m_resourceSet );
	  // Focused copies Hot, so it must stay after the Hot assignment above.
	  states.Focused = states.Hot;
	}


	/// <summary>
	/// Help glyph, four built states.
	/// </summary>
	internal virtual void Init( WindowsXPTheme.HelpGlyphStates states )
	{
	  states.Idle = new HelpGlyph.HelpGlyphIdle( m_resourceSet );
	  states.Down = new HelpGlyph.HelpGlyphDown( m_resourceSet );
	  states.Disabled = new HelpGlyph.HelpGlyphDisabled( m_resourceSet );
	  states.Hot = new HelpGlyph.HelpGlyphHot( m_resourceSet );
	}


	/// <summary>
	/// The row header pane's Idle slot is filled from a RowHeaderBorderBackground class rather than
	/// from a class named after the pane.
	/// </summary>
	internal virtual void Init( WindowsXPTheme.RowHeaderPaneStates states )
	{
	  states.Idle = new RowHeaderBorderBackground.RowHeaderBorderBackgroundIdle( m_resourceSet );
	}


	/// <summary>
	/// Only Idle, Hot, Down and LastAlone are constructed; the other six slots copy values from
	/// these.
	/// </summary>
	internal virtual void Init( WindowsXPTheme.RowHeaderBordersStates states )
	{
	  states.Idle = new RowHeaderBorder.RowHeaderBorderIdle( m_resourceSet );
	  states.Hot = new RowHeaderBorder.RowHeaderBorderHot( m_resourceSet );
	  states.Down = new RowHeaderBorder.RowHeaderBorderDown( m_resourceSet );
	  // Alone, First, Last and Disabled all copy Idle, so these four lines must come after Idle is
	  // set.
	  states.Alone = states.Idle;
	  states.First = states.Idle;
	  states.Last = states.Idle;
	  states.Disabled = states.Idle;
	  states.LastAlone = new RowHeaderBorder.RowHeaderBorderLastAlone( m_resourceSet );
	  // LastAloneHot and LastAloneDown copy Hot and Down rather than deriving from LastAlone. They
	  // depend on Hot and Down being assigned earlier in this method.
	  states.LastAloneHot = states.Hot;
	  states.LastAloneDown = states.Down;
	}


	/// <summary>
	/// The four selection glyphs (idle, current, edit and insert) are each a separate constructed
	/// object.
	/// </summary>
	internal virtual void Init( WindowsXPTheme.RowHeaderSelectionGlyphStates states )
	{
	  states.Idle = new RowHeaderSelectionGlyph.RowHeaderSelectionGlyphIdle( m_resourceSet );
	  states.Current = new RowHeaderSelectionGlyph.RowHeaderSelectionGlyphCurrent( m_resourceSet );
	  states.Edit = new RowHeaderSelectionGlyph.RowHeaderSelectionGlyphEdit( m_resourceSet );
	  states.Insert = new RowHeaderSelectionGlyph.RowHeaderSelectionGlyphInsert( m_resourceSet );
	}


	/// <summary>
	/// The size box has only an Idle state.
	/// </summary>
	internal virtual void Init( WindowsXPTheme.ScrollBarSizeBoxStates states )
	{
	  states.Idle = new ScrollBarSizeBox.ScrollBarSizeBoxIdle( m_resourceSet );
	}


	/// <summary>
	/// Horizontal scroll gripper, four built states.
	/// </summary>
	internal virtual void Init( WindowsXPTheme.ScrollGripperStates states )
	{
	  states.Idle = new ScrollGripper.ScrollGripperIdle( m_resourceSet );
	  states.Disabled = new ScrollGripper.ScrollGripperDisabled( m_resourceSet );
	  states.Down = new ScrollGripper.ScrollGripperDown( m_resourceSet );
	  states.Hot = new ScrollGripper.ScrollGripperHot( m_resourceSet );
	}


	/// <summary>
	/// The vertical gripper has its own classes rather than reusing the horizontal ones.
	/// </summary>
	internal virtual void Init( WindowsXPTheme.ScrollGripperVerticalStates states )
	{
	  states.Idle = new ScrollGripperVertical.ScrollGripperVerticalIdle( m_resourceSet );
	  states.Disabled = new ScrollGripperVertical.ScrollGripperVerticalDisabled( m_resourceSet );
	  states.Down = new ScrollGripperVertical.ScrollGripperVerticalDown( m_resourceSet );
	  states.Hot = new ScrollGripperVertical.ScrollGripperVerticalHot( m_resourceSet );
	}


	/// <summary>
	/// Horizontal scroll thumb, four built states.
	/// </summary>
	internal virtual void Init( WindowsXPTheme.ScrollThumbStates states )
	{
	  states.Idle = new ScrollThumb.ScrollThumbIdle( m_resourceSet );
	  states.Disabled = new ScrollThumb.ScrollThumbDisabled( m_resourceSet );
	  states.Hot = new ScrollThumb.ScrollThumbHot( m_resourceSet );
	  states.Down = new ScrollThumb.ScrollThumbDown( m_resourceSet );
	}


	/// <summary>
	/// Vertical scroll thumb, four built states.
	/// </summary>
	internal virtual void Init( WindowsXPTheme.ScrollThumbVerticalStates states )
	{
	  states.Idle = new ScrollThumbVertical.ScrollThumbVerticalIdle( m_resourceSet );
	  states.Disabled = new ScrollThumbVertical.ScrollThumbVerticalDisabled( m_resourceSet );
	  states.Hot = new ScrollThumbVertical.ScrollThumbVerticalHot( m_resourceSet );
	  states.Down = new ScrollThumbVertical.ScrollThumbVerticalDown( m_resourceSet );
	}


	/// <summary>
	/// Scroll up button, four built states.
	/// </summary>
	internal virtual void Init( WindowsXPTheme.ScrollUpButtonStates states )
	{
	  states.Idle = new ScrollUpButton.ScrollUpButtonIdle( m_resourceSet );
	  states.Disabled = new ScrollUpButton.ScrollUpButtonDisabled( m_resourceSet );
	  states.Hot = new ScrollUpButton.ScrollUpButtonHot( m_resourceSet );
	  states.Down = new ScrollUpButton.ScrollUpButtonDown( m_resourceSet );
	}


	/// <summary>
	/// Scroll left button. The slots are assigned in a different order from the up button, which is
	/// harmless since no slot copies another.
	/// </summary>
	internal virtual void Init( WindowsXPTheme.ScrollLeftButtonStates states )
	{
	  states.Idle = new ScrollLeftButton.ScrollLeftButtonIdle( m_resourceSet );
	  states.Down = new ScrollLeftButton.ScrollLeftButtonDown( m_resourceSet );
	  states.Disabled = new ScrollLeftButton.ScrollLeftButtonDisabled( m_resourceSet );
	  states.Hot = new ScrollLeftButton.ScrollLeftButtonHot( m_resourceSet );
	}


	/// <summary>
	/// Scroll right button, four built states.
	/// </summary>
	internal virtual void Init( WindowsXPTheme.ScrollRightButtonStates states )
	{
	  states.Idle = new ScrollRightButton.ScrollRightButtonIdle( m_resourceSet );
	  states.Down = new ScrollRightButton.ScrollRightButtonDown( m_resourceSet );
	  states.Hot = new ScrollRightButton.ScrollRightButtonHot( m_resourceSet );
	  states.Disabled = new ScrollRightButton.ScrollRightButtonDisabled( m_resourceSet );
	}


	/// <summary>
	/// Only Idle, Hot and Down are constructed for the horizontal shaft.
	/// </summary>
	internal virtual void Init( WindowsXPTheme.ScrollShaftStates states )
	{
	  states.Idle = new ScrollShaft.ScrollShaftIdle( m_resourceSet );
	  // Disabled copies Idle and must follow it.
	  states.Disabled = states.Idle;
	  states.Hot = new ScrollShaft.ScrollShaftHot( m_resourceSet );
	  states.Down = new ScrollShaft.ScrollShaftDown( m_resourceSet );
	}


	/// <summary>
	/// Vertical shaft, with the same pattern as the horizontal one.
	/// </summary>
	internal virtual void Init( WindowsXPTheme.ScrollShaftVerticalStates states )
	{
	  states.Idle = new ScrollShaftVertical.ScrollShaftVerticalIdle( m_resourceSet );
	  // Disabled copies Idle here too, so the two lines must stay in this order.
	  states.Disabled = states.Idle;
	  states.Hot = new ScrollShaftVertical.ScrollShaftVerticalHot( m_resourceSet );
	  states.Down = new ScrollShaftVertical.ScrollShaftVerticalDown( m_resourceSet );
	}


	/// <summary>
	/// Scroll down button, four built states.
	/// </summary>
	internal virtual void Init( WindowsXPTheme.ScrollDownButtonStates states )
	{
	  states.Idle = new ScrollDownButton.ScrollDownButtonIdle( m_resourceSet );
	  states.Disabled = new ScrollDownButton.ScrollDownButtonDisabled( m_resourceSet );
	  states.Hot = new ScrollDownButton.ScrollDownButtonHot( m_resourceSet );
	  states.Down = new ScrollDownButton.ScrollDownButtonDown( m_resourceSet );
	}


	/// <summary>
	/// Up arrow glyph states are separate from the up button states above.
	/// </summary>
	internal virtual void Init( WindowsXPTheme.ScrollUpGlyphStates states )
	{
	  states.Idle = new ScrollUpGlyph.ScrollUpGlyphIdle( m_resourceSet );
	  states.Disabled = new ScrollUpGlyph.ScrollUpGlyphDisabled( m_resourceSet );
	  states.Hot = new ScrollUpGlyph.ScrollUpGlyphHot( m_resourceSet );
	  states.Down = new ScrollUpGlyph.ScrollUpGlyphDown( m_resourceSet );
	}


	/// <summary>
	/// Left arrow glyph, four built states.
	/// </summary>
	internal virtual void Init( WindowsXPTheme.ScrollLeftGlyphStates states )
	{
	  states.Idle = new ScrollLeftGlyph.ScrollLeftGlyphIdle( m_resourceSet );
	  states.Down = new ScrollLeftGlyph.ScrollLeftGlyphDown( m_resourceSet );
	  states.Disabled = new ScrollLeftGlyph.ScrollLeftGlyphDisabled( m_resourceSet );
	  states.Hot = new ScrollLeftGlyph.ScrollLeftGlyphHot( m_resourceSet );
	}


	/// <summary>
	/// Right arrow glyph, four built states.
	/// </summary>
	internal virtual void Init( WindowsXPTheme.ScrollRightGlyphStates states )
	{
	  states.Idle = new ScrollRightGlyph.ScrollRightGlyphIdle( m_resourceSet );
	  states.Down = new ScrollRightGlyph.ScrollRightGlyphDown( m_resourceSet );
	  states.Hot = new ScrollRightGlyph.ScrollRightGlyphHot( m_resourceSet );
	  states.Disabled = new ScrollRightGlyph.ScrollRightGlyphDisabled( m_resourceSet );
	}


	/// <summary>
	/// Down arrow glyph, four built states.
	/// </summary>
	internal virtual void Init( WindowsXPTheme.ScrollDownGlyphStates states )
	{
	  states.Idle = new ScrollDownGlyph.ScrollDownGlyphIdle( m_resourceSet );
	  states.Disabled = new ScrollDownGlyph.ScrollDownGlyphDisabled( m_resourceSet );
	  states.Hot = new ScrollDownGlyph.ScrollDownGlyphHot( m_resourceSet );
	  states.Down = new ScrollDownGlyph.ScrollDownGlyphDown( m_resourceSet );
	}


	/// <summary>
	/// Scroll up button backgrounds get their own four states, separate from the button and glyph
	/// containers.
	/// </summary>
	internal virtual void Init( WindowsXPTheme.ScrollUpButtonBackgroundStates states )
	{
	  states.Idle = new ScrollUpButtonBackground.ScrollUpButtonBackgroundIdle( m_resourceSet );
	  states.Disabled = new ScrollUpButtonBackground.ScrollUpButtonBackgroundDisabled( m_resourceSet );
	  states.Hot = new ScrollUpButtonBackground.ScrollUpButtonBackgroundHot( m_resourceSet );
	  states.Down = new ScrollUpButtonBackground.ScrollUpButtonBackgroundDown( m_resourceSet );
	}


	/// <summary>
	/// Scroll left button background, four built states.
	/// </summary>
	internal virtual void Init( WindowsXPTheme.ScrollLeftButtonBackgroundStates states )
	{
	  states.Idle = new ScrollLeftButtonBackground.ScrollLeftButtonBackgroundIdle( m_resourceSet );
	  states.Down = new ScrollLeftButtonBackground.ScrollLeftButtonBackgroundDown( m_resourceSet );
	  states.Disabled = new ScrollLeftButtonBackground.ScrollLeftButtonBackgroundDisabled( m_resourceSet );
	  states.Hot = new ScrollLeftButtonBackground.ScrollLeftButtonBackgroundHot( m_resourceSet );
	}


	/// <summary>
	/// Scroll right button background, four built states.
	/// </summary>
	internal virtual void Init( WindowsXPTheme.ScrollRightButtonBackgroundStates states )
	{
	  states.Idle = new ScrollRightButtonBackground.ScrollRightButtonBackgroundIdle( m_resourceSet );
	  states.Down = new ScrollRightButtonBackground.ScrollRightButtonBackgroundDown( m_resourceSet );
	  states.Hot = new ScrollRightButtonBackground.ScrollRightButtonBackgroundHot( m_resourceSet );
	  states.Disabled = new ScrollRightButtonBackground.ScrollRightButtonBackgroundDisabled( m_resourceSet );
	}


	/// <summary>
	/// Scroll down button background, four built states.
	/// </summary>
	internal virtual void Init( WindowsXPTheme.ScrollDownButtonBackgroundStates states )
	{
	  states.Idle = new ScrollDownButtonBackground.ScrollDownButtonBackgroundIdle( m_resourceSet );
	  states.Disabled = new ScrollDownButtonBackground.ScrollDownButtonBackgroundDisabled( m_resourceSet );
	  states.Hot = new ScrollDownButtonBackground.ScrollDownButtonBackgroundHot( m_resourceSet );
	  states.Down = new ScrollDownButtonBackground.ScrollDownButtonBackgroundDown( m_resourceSet );
	}


	/// <summary>
	/// Spin down button, four built states.
	/// </summary>
	internal virtual void Init( WindowsXPTheme.SpinDownButtonStates states )
	{
	  states.Idle = new SpinDownButton.SpinDownButtonIdle( m_resourceSet );
	  states.Disabled = new SpinDownButton.SpinDownButtonDisabled( m_resourceSet );
	  states.Hot = new SpinDownButton.SpinDownButtonHot( m_resourceSet );
	  states.Down = new SpinDownButton.SpinDownButtonDown( m_resourceSet );
	}


	/// <summary>
	/// Spin left button, four built states.
	/// </summary>
	internal virtual void Init( WindowsXPTheme.SpinLeftButtonStates states )
	{
	  states.Idle = new SpinLeftButton.SpinLeftButtonIdle( m_resourceSet );
	  states.Disabled = new SpinLeftButton.SpinLeftButtonDisabled( m_resourceSet );
	  states.Hot = new SpinLeftButton.SpinLeftButtonHot( m_resourceSet );
	  states.Down = new SpinLeftButton.SpinLeftButtonDown( m_resourceSet );
	}


	/// <summary>
	/// Spin right button, four built states.
	/// </summary>
	internal virtual void Init( WindowsXPTheme.SpinRightButtonStates states )
	{
	  states.Idle = new SpinRightButton.SpinRightButtonIdle( m_resourceSet );
	  states.Disabled = new SpinRightButton.SpinRightButtonDisabled( m_resourceSet );
	  states.Hot = new SpinRightButton.SpinRightButtonHot( m_resourceSet );
	  states.Down = new SpinRightButton.SpinRightButtonDown( m_resourceSet );
	}


	/// <summary>
	/// Spin up button, four built states.
	/// </summary>
	internal virtual void Init( WindowsXPTheme.SpinUpButtonStates states )
	{
	  states.Idle = new SpinUpButton.SpinUpButtonIdle( m_resourceSet );
	  states.Disabled = new SpinUpButton.SpinUpButtonDisabled( m_resourceSet );
	  states.Hot = new SpinUpButton.SpinUpButtonHot( m_resourceSet );
	  states.Down = new SpinUpButton.SpinUpButtonDown( m_resourceSet );
	}


	/// <summary>
	/// Spin down glyph, four built states.
	/// </summary>
	internal virtual void Init( WindowsXPTheme.SpinDownGlyphStates states )
	{
	  states.Idle = new SpinDownGlyph.SpinDownGlyphIdle( m_resourceSet );
	  states.Disabled = new SpinDownGlyph.SpinDownGlyphDisabled( m_resourceSet );
	  states.Hot = new SpinDownGlyph.SpinDownGlyphHot( m_resourceSet );
	  states.Down = new SpinDownGlyph.SpinDownGlyphDown( m_resourceSet );
	}


	/// <summary>
	/// Spin left glyph, four built states.
	/// </summary>
	internal virtual void Init( WindowsXPTheme.SpinLeftGlyphStates states )
	{
	  states.Idle = new SpinLeftGlyph.SpinLeftGlyphIdle( m_resourceSet );
	  states.Disabled = new SpinLeftGlyph.SpinLeftGlyphDisabled( m_resourceSet );
	  states.Hot = new SpinLeftGlyph.SpinLeftGlyphHot( m_resourceSet );
	  states.Down = new SpinLeftGlyph.SpinLeftGlyphDown( m_resourceSet );
	}


	/// <summary>
	/// Spin right glyph, four built states.
	/// </summary>
	internal virtual void Init( WindowsXPTheme.SpinRightGlyphStates states )
	{
	  states.Idle = new SpinRightGlyph.SpinRightGlyphIdle( m_resourceSet );
	  states.Disabled = new SpinRightGlyph.SpinRightGlyphDisabled( m_resourceSet );
	  states.Hot = new SpinRightGlyph.SpinRightGlyphHot( m_resourceSet );
	  states.Down = new SpinRightGlyph.SpinRightGlyphDown( m_resourceSet );
	}


	/// <summary>
	/// Spin up glyph, four built states.
	/// </summary>
	internal virtual void Init( WindowsXPTheme.SpinUpGlyphStates states )
	{
	  states.Idle = new SpinUpGlyph.SpinUpGlyphIdle( m_resourceSet );
	  states.Disabled = new SpinUpGlyph.SpinUpGlyphDisabled( m_resourceSet );
	  states.Hot = new SpinUpGlyph.SpinUpGlyphHot( m_resourceSet );
	  states.Down = new SpinUpGlyph.SpinUpGlyphDown( m_resourceSet );
	}


	/// <summary>
	/// Spin down button background, four built states.
	/// </summary>
	internal virtual void Init( WindowsXPTheme.SpinDownButtonBackgroundStates states )
	{
	  states.Idle = new SpinDownButtonBackground.SpinDownButtonBackgroundIdle( m_resourceSet );
	  states.Disabled = new SpinDownButtonBackground.SpinDownButtonBackgroundDisabled( m_resourceSet );
	  states.Hot = new SpinDownButtonBackground.SpinDownButtonBackgroundHot( m_resourceSet );
	  states.Down = new SpinDownButtonBackground.SpinDownButtonBackgroundDown( m_resourceSet );
	}


	/// <summary>
	/// Spin left button background, four built states.
	/// </summary>
	internal virtual void Init( WindowsXPTheme.SpinLeftButtonBackgroundStates states )
	{
	  states.Idle = new SpinLeftButtonBackground.SpinLeftButtonBackgroundIdle( m_resourceSet );
	  states.Disabled = new SpinLeftButtonBackground.SpinLeftButtonBackgroundDisabled( m_resourceSet );
	  states.Hot = new SpinLeftButtonBackground.SpinLeftButtonBackgroundHot( m_resourceSet );
	  states.Down = new SpinLeftButtonBackground.SpinLeftButtonBackgroundDown( m_resourceSet );
	}


	/// <summary>
	/// Spin right button background, four built states.
	/// </summary>
	internal virtual void Init( WindowsXPTheme.SpinRightButtonBackgroundStates states )
	{
	  states.Idle = new SpinRightButtonBackground.SpinRightButtonBackgroundIdle( m_resourceSet );
	  states.Disabled = new SpinRightButtonBackground.SpinRightButtonBackgroundDisabled( m_resourceSet );
	  states.Hot = new SpinRightButtonBackground.SpinRightButtonBackgroundHot( m_resourceSet );
	  states.Down = new SpinRightButtonBackground.SpinRightButtonBackgroundDown( m_resourceSet );
	}


	/// <summary>
	/// Spin up button background, four built states.
	/// </summary>
	internal virtual void Init( WindowsXPTheme.SpinUpButtonBackgroundStates states )
	{
	  states.Idle = new SpinUpButtonBackground.SpinUpButtonBackgroundIdle( m_resourceSet );
	  states.Disabled = new SpinUpButtonBackground.SpinUpButtonBackgroundDisabled( m_resourceSet );
	  states.Hot = new SpinUpButtonBackground.SpinUpButtonBackgroundHot( m_resourceSet );
	  states.Down = new SpinUpButtonBackground.SpinUpButtonBackgroundDown( m_resourceSet );
	}


	/// <summary>
	/// Special groups follow the normal group layout, collapse and expand each with idle and hot,
	/// but use the SpecialGroup classes.
	/// </summary>
	internal virtual void Init( WindowsXPTheme.SpecialGroupStates states )
	{
	  states.CollapseIdle = new SpecialGroup.SpecialGroupCollapseIdle( m_resourceSet );
	  states.CollapseHot = new SpecialGroup.SpecialGroupCollapseHot( m_resourceSet );
	  states.ExpandIdle = new SpecialGroup.SpecialGroupExpandIdle( m_resourceSet );
	  states.ExpandHot = new SpecialGroup.SpecialGroupExpandHot( m_resourceSet );
	}


	/// <summary>
	/// The text box border gets one constructed state.
	/// </summary>
	internal virtual void Init( WindowsXPTheme.TextBoxBorderStates states )
	{
	  states.Idle = new TextBoxBorder.TextBoxBorderIdle( m_resourceSet );
	  // Disabled copies Idle, so this line must follow the Idle assignment.
	  states.Disabled = states.Idle;
	}


	/// <summary>
	/// The same two Tree classes as the GroupStates overload, constructed again for this container.
	/// </summary>
	internal virtual void Init( WindowsXPTheme.TreeStates states )
	{
	  states.ExpandIdle = new Tree.TreeExpandIdle( m_resourceSet );
	  states.CollapseIdle = new Tree.TreeCollapseIdle( m_resourceSet );
	}

	#endregion

	#region Private manifest resources management

	/// <summary>
	/// Read-only view of m_resourcesFileName. The getter performs no lookup or check and returns
	/// whatever the field currently holds, including null if it was never assigned.
	/// </summary>
	internal string ResourcesFileName
	{
	  get
	  {
		return m_resourcesFileName;
	  }
	}

	/// <summary>
	/// Returns the first manifest resource set in the assembly that contains an object under the
	/// ResourceToValidate key. It throws InvalidOperationException if no candidate qualifies, which
	/// includes an assembly with no entries ending in ".resources".
	/// </summary>
	internal static ResourceSet GetResourceSetFromAssembly( Assembly assembly )
	{
	  // We must find the correct resources assembly namespace
	  // first so that we can create a ResourceManager with it.

	  string validResourceName = string.Empty;
	  // Candidates are tried in the order GetManifestResourceNames returns them, and the first one
	  // that passes validation wins even if a later one would also pass.
	  foreach( string name in assembly.GetManifestResourceNames() )
	  {
		// Only names ending in ".resources" can back a ResourceManager; other embedded files, such
		// as raw images, are skipped.
		if( name.EndsWith( ".resources" ) == true )
		{
		  // Removes the 10 characters of ".resources" to get the base name ResourceManager
		  // expects; for example, "Foo.Bar.resources" (17 characters) becomes "Foo.Bar" (7
		  // characters).
		  validResourceName = name.Substring( 0, name.Length - 10 );

		  // A separate ResourceManager is built for each candidate base name. Managers for
		  // rejected candidates are simply dropped when the loop moves on.
		  ResourceManager rm = new ResourceManager( validResourceName, assembly );

		  // Get the ResourceSet for the invariant culture.
		  ResourceSet resourceSet = rm.GetResourceSet( CultureInfo.InvariantCulture, true, true );

		  // GetObject returns null when the set has no entry under that key, so sets without the
		  // marker resource are skipped and the loop continues.
		  if( resourceSet.GetObject( ResourceToValidate ) != null )
		  {
			return resourceSet;
		  }
		}
	  }

	  // Reached only after every candidate has been tried and rejected, or when there were no
	  // candidates.
	  throw new InvalidOperationException( "The attempt to set a ResourceAssembly failed because it is not a valid UI assembly." );
	}

	//This method gets a resourcesFile that refers to the System Theme
	//and returns the resourceSet. This heavily relies on
	//SystemTheme's resourcesFile generating feature ie, SaveSystemTheme.
	internal static ResourceSet GetResourceSetFromSystem()
	{
	  // Serializes callers within the process on WindowsXPThemeType, so one thread cannot read the
	  // file while another is regenerating it through SaveSystemTheme.
	  lock( WindowsXPThemeType )
	  {
		// The same path is used for the first load, for the existence check after saving, and for
		// the error messages.
		string resourcesFile = SystemTheme.GetResourcesFileName();

		// An existing file is tried first, which avoids regenerating the theme on every call.
		if( ( File.Exists( resourcesFile ) == true ) )
		{

		  // Any failure here is swallowed, and control falls through to SaveSystemTheme. A bad
		  // file therefore costs one regeneration and a second load, not an error.
		  try
		  {
			// GetResourceSetFromFile is called with the path from
			// SystemTheme.GetResourcesFileName.
			return GetResourceSetFromFile( resourcesFile );
		  }
		  catch( Exception )
		  {
			//At the rare circumstance when the file is partially
			//written and we read it, we get an exception.
			//No matter what the exception is, we want to recreate
			//the file (should have done earlier but for some
			//unknwon reason couldnot) that is not partially 
			//written. 
		  }
		} //end of if(File.Exists(resourcesFile) == true)

		//We are here because one of the following two things
		//happened.

		//A. resourcesFile does not exist. Have never been created. 
		//B. resourcesFile exists but is partially written.

		//We will create it.		
		try
		{
		  // SaveSystemTheme is expected to write the file at the path obtained above; nothing in
		  // this method passes the path to it.
		  SystemTheme.SaveSystemTheme();
		}
		catch( Exception e )
		{
		  // The original exception is kept as the inner exception, and the message carries the
		  // file path for diagnosis.
		  throw new InvalidOperationException( @"The temporary resource file '" + resourcesFile + "' could not be created.", e );
		}


		//check if we really got to save the resourcesFile.
		if( File.Exists( resourcesFile ) == true )
		{
		  // This second load is outside any try block, so an exception from it reaches the caller
		  // unwrapped rather than triggering another regeneration.
		  return GetResourceSetFromFile( resourcesFile );
		}
		else
		{
		  //Cant save the resource file.
		  throw new InvalidOperationException( @"The resource file '" + resourcesFile + "' was not found." );
		}
	  }
	}

	#endregion

  }
}
