/*
 * Paints the Windows XP look of scroll bars and their glyphs, text box borders, toolbar buttons
 * and tree expand glyphs by turning a UI state object into one of several prebuilt painter objects
 * and calling its Paint method. Each internal Select method reads the state's flags in a fixed
 * priority and hands back the chosen IPaintable through out parameters. The public Paint overrides
 * call their selector and then paint into the given rectangle; shorter overloads either fill in
 * system colours and forward to a fuller overload, or paint with opacity only. The scroll bar
 * selectors return six painters at once, and the Init overloads fill per-state holders with
 * painters built from the shared m_resourceSet.
 */
using System;
using System.Drawing;
using System.Resources;

using System.Windows.Forms;

namespace Xceed.UI.WindowsXP
{
    public partial class WindowsXPTheme : Theme
    {
        #region Internal MethodsNHIDE-

        /// <summary>
        /// Picks the left scroll button painter for a button state. The flags are tested in the
        /// order Idle, Down, Hot, Disabled, and the first true one decides, so a state reporting
        /// both Idle and Down gets the Idle painter. The method is virtual, so a derived theme can
        /// change the choice and all three PaintScrollLeftButton overloads pick up the change.
        /// </summary>
        internal virtual void SelectScrollLeftButtonPaintables( ButtonUIState state, out IPaintable ScrollLeftButtonPaintable )
        {
            if( state.IsIdle )
            {
                ScrollLeftButtonPaintable = this.ScrollLeftButton.Idle;
                return;
            }
            if( state.IsDown )
            {
                ScrollLeftButtonPaintable = this.ScrollLeftButton.Down;
                return;
            }
            if( state.IsHot )
            {
                ScrollLeftButtonPaintable = this.ScrollLeftButton.Hot;
                return;
            }
            if( state.IsDisabled )
            {
                ScrollLeftButtonPaintable = this.ScrollLeftButton.Disabled;
                return;
            }
            else
            {
                // Reached only when none of the four flags is set, so Idle is also the fallback
                // look.
                ScrollLeftButtonPaintable = this.ScrollLeftButton.Idle;
                return;
            }
        }

        /// <summary>
        /// Paints the selected left button look with opacity only and no caller colours.
        /// </summary>
        public override void PaintScrollLeftButton( Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity )
        {
            IPaintable ScrollLeftButtonPaintable;
            SelectScrollLeftButtonPaintables( uiState, out ScrollLeftButtonPaintable );
            ScrollLeftButtonPaintable.Paint( graphics, rectangle, opacity );
        }

        /// <summary>
        /// Uses the same selection, but passes the caller's fore and back colours on to the
        /// painter.
        /// </summary>
        public override void PaintScrollLeftButton( Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity )
        {
            IPaintable ScrollLeftButtonPaintable;
            SelectScrollLeftButtonPaintables( uiState, out ScrollLeftButtonPaintable );
            ScrollLeftButtonPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
        }

        /// <summary>
        /// Selects the look as the other overloads do and paints it through the colour-and-opacity
        /// call, so for a given state the result matches the colour overload.
        /// </summary>
        public override void PaintScrollLeftButton( Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, System.Drawing.Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity )
        {
            IPaintable ScrollLeftButtonPaintable;
            SelectScrollLeftButtonPaintables( uiState, out ScrollLeftButtonPaintable );
            ScrollLeftButtonPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
        }

        /// <summary>
        /// Mirrors SelectScrollLeftButtonPaintables for the right button, with the same flag order
        /// and the same Idle fallback. Keep the two selectors in step when changing priorities, or
        /// left and right buttons in the same state will look different.
        /// </summary>
        internal virtual void SelectScrollRightButtonPaintables( ButtonUIState state, out IPaintable ScrollRightButtonPaintable )
        {
            if( state.IsIdle )
            {
                ScrollRightButtonPaintable = this.ScrollRightButton.Idle;
                return;
            }
            if( state.IsDown )
            {
                ScrollRightButtonPaintable = this.ScrollRightButton.Down;
                return;
            }
            if( state.IsHot )
            {
                ScrollRightButtonPaintable = this.ScrollRightButton.Hot;
                return;
            }
            if( state.IsDisabled )
            {
                ScrollRightButtonPaintable = this.ScrollRightButton.Disabled;
                return;
            }
            else
            {
                ScrollRightButtonPaintable = this.ScrollRightButton.Idle;
                return;
            }
        }

        /// <summary>
        /// Paints the selected right button look with opacity only.
        /// </summary>
        public override void PaintScrollRightButton( Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity )
        {
            IPaintable ScrollRightButtonPaintable;
            SelectScrollRightButtonPaintables( uiState, out ScrollRightButtonPaintable );
            ScrollRightButtonPaintable.Paint( graphics, rectangle, opacity );
        }

        /// <summary>
        /// Forwards the caller's colours and opacity to the right button painter chosen for the
        /// state.
        /// </summary>
        public override void PaintScrollRightButton( Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity )
        {
            IPaintable ScrollRightButtonPaintable;
            SelectScrollRightButtonPaintables( uiState, out ScrollRightButtonPaintable );
            ScrollRightButtonPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
        }

        /// <summary>
        /// Picks the right button look and paints it with the caller's colours and opacity, using
        /// the same call as the colour overload.
        /// </summary>
        public override void PaintScrollRightButton( Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity )
        {
            IPaintable ScrollRightButtonPaintable;
            SelectScrollRightButtonPaintables( uiState, out ScrollRightButtonPaintable );
            ScrollRightButtonPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
        }

        /// <summary>
        /// Forwards to the full overload with the system control text and control colours, no
        /// image, default alignment and Stretch, so all three background overloads end up in one
        /// body.
        /// </summary>
        public override void PaintScrollButtonBackground( Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity )
        {
            this.PaintScrollButtonBackground( graphics, rectangle, uiState, SystemColors.ControlText, SystemColors.Control, null, default( ContentAlignment ), ImageStyle.Stretch, opacity );
        }

        /// <summary>
        /// Keeps the caller's colours and fills in the image arguments with the same defaults as
        /// the opacity-only overload.
        /// </summary>
        public override void PaintScrollButtonBackground( Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity )
        {
            this.PaintScrollButtonBackground( graphics, rectangle, uiState, foreColor, backColor, null, default( ContentAlignment ), ImageStyle.Stretch, opacity );
        }

        /// <summary>
        /// Draws the background with the painter that SelectScrollUpButtonPaintables picks for the
        /// state, so the up button look serves as the scroll button background. Fore colour, back
        /// colour and opacity are passed on.
        /// </summary>
        public override void PaintScrollButtonBackground( Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, System.Drawing.Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity )
        {
            IPaintable ScrollUpButtonPaintable;
            SelectScrollUpButtonPaintables( uiState, out ScrollUpButtonPaintable );
            ScrollUpButtonPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
        }

        /// <summary>
        /// Glyph selection uses the same priority as the buttons: Idle, then Down, Hot, Disabled,
        /// with Idle as the fallback. Glyphs only have an opacity-only form and a colour form, with
        /// no image overload.
        /// </summary>
        internal virtual void SelectScrollUpGlyphPaintables( ButtonUIState state, out IPaintable ScrollUpGlyphPaintable )
        {
            if( state.IsIdle )
            {
                ScrollUpGlyphPaintable = this.ScrollUpGlyph.Idle;
                return;
            }
            if( state.IsDown )
            {
                ScrollUpGlyphPaintable = this.ScrollUpGlyph.Down;
                return;
            }
            if( state.IsHot )
            {
                ScrollUpGlyphPaintable = this.ScrollUpGlyph.Hot;
                return;
            }
            if( state.IsDisabled )
            {
                ScrollUpGlyphPaintable = this.ScrollUpGlyph.Disabled;
                return;
            }
            else
            {
                ScrollUpGlyphPaintable = this.ScrollUpGlyph.Idle;
                return;
            }
        }

        /// <summary>
        /// Paints the up glyph look chosen for the state into the given rectangle, with opacity
        /// only.
        /// </summary>
        public override void PaintScrollUpGlyph( Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity )
        {
            IPaintable ScrollUpGlyphPaintable;
            SelectScrollUpGlyphPaintables( uiState, out ScrollUpGlyphPaintable );
            ScrollUpGlyphPaintable.Paint( graphics, rectangle, opacity );
        }

        /// <summary>
        /// Same selection as above, but with the caller's fore and back colours forwarded.
        /// </summary>
        public override void PaintScrollUpGlyph( Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity )
        {
            IPaintable ScrollUpGlyphPaintable;
            SelectScrollUpGlyphPaintables( uiState, out ScrollUpGlyphPaintable );
            ScrollUpGlyphPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
        }

        /// <summary>
        /// Same four-flag priority as the other selectors, reading the ScrollDownGlyph state set.
        /// </summary>
        internal virtual void SelectScrollDownGlyphPaintables( ButtonUIState state, out IPaintable ScrollDownGlyphPaintable )
        {
            if( state.IsIdle )
            {
                ScrollDownGlyphPaintable = this.ScrollDownGlyph.Idle;
                return;
            }
            if( state.IsDown )
            {
                ScrollDownGlyphPaintable = this.ScrollDownGlyph.Down;
                return;
            }
            if( state.IsHot )
            {
                ScrollDownGlyphPaintable = this.ScrollDownGlyph.Hot;
                return;
            }
            if( state.IsDisabled )
            {
                ScrollDownGlyphPaintable = this.ScrollDownGlyph.Disabled;
                return;
            }
            else
            {
                ScrollDownGlyphPaintable = this.ScrollDownGlyph.Idle;
                return;
            }
        }

        /// <summary>
        /// Paints the down glyph look chosen for the state, with opacity only.
        /// </summary>
        public override void PaintScrollDownGlyph( Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity )
        {
            IPaintable ScrollDownGlyphPaintable;
            SelectScrollDownGlyphPaintables( uiState, out ScrollDownGlyphPaintable );
            ScrollDownGlyphPaintable.Paint( graphics, rectangle, opacity );
        }

        /// <summary>
        /// Paints the down glyph with the caller's colours and opacity.
        /// </summary>
        public override void PaintScrollDownGlyph( Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity )
        {
            IPaintable ScrollDownGlyphPaintable;
            SelectScrollDownGlyphPaintables( uiState, out ScrollDownGlyphPaintable );
            ScrollDownGlyphPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
        }

        /// <summary>
        /// Left glyph selector with the usual order Idle, Down, Hot, Disabled and the Idle
        /// fallback.
        /// </summary>
        internal virtual void SelectScrollLeftGlyphPaintables( ButtonUIState state, out IPaintable ScrollLeftGlyphPaintable )
        {
            if( state.IsIdle )
            {
                ScrollLeftGlyphPaintable = this.ScrollLeftGlyph.Idle;
                return;
            }
            if( state.IsDown )
            {
                ScrollLeftGlyphPaintable = this.ScrollLeftGlyph.Down;
                return;
            }
            if( state.IsHot )
            {
                ScrollLeftGlyphPaintable = this.ScrollLeftGlyph.Hot;
                return;
            }
            if( state.IsDisabled )
            {
                ScrollLeftGlyphPaintable = this.ScrollLeftGlyph.Disabled;
                return;
            }
            else
            {
                ScrollLeftGlyphPaintable = this.ScrollLeftGlyph.Idle;
                return;
            }
        }

        /// <summary>
        /// Opacity-only paint of the selected left glyph look.
        /// </summary>
        public override void PaintScrollLeftGlyph( Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity )
        {
            IPaintable ScrollLeftGlyphPaintable;
            SelectScrollLeftGlyphPaintables( uiState, out ScrollLeftGlyphPaintable );
            ScrollLeftGlyphPaintable.Paint( graphics, rectangle, opacity );
        }

        /// <summary>
        /// Colour paint of the selected left glyph look.
        /// </summary>
        public override void PaintScrollLeftGlyph( Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity )
        {
            IPaintable ScrollLeftGlyphPaintable;
            SelectScrollLeftGlyphPaintables( uiState, out ScrollLeftGlyphPaintable );
            ScrollLeftGlyphPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
        }

        /// <summary>
        /// Right glyph selector. It follows the same order and fallback as the left one, so a
        /// shared state gives matching left and right glyphs.
        /// </summary>
        internal virtual void SelectScrollRightGlyphPaintables( ButtonUIState state, out IPaintable ScrollRightGlyphPaintable )
        {
            if( state.IsIdle )
            {
                ScrollRightGlyphPaintable = this.ScrollRightGlyph.Idle;
                return;
            }
            if( state.IsDown )
            {
                ScrollRightGlyphPaintable = this.ScrollRightGlyph.Down;
                return;
            }
            if( state.IsHot )
            {
                ScrollRightGlyphPaintable = this.ScrollRightGlyph.Hot;
                return;
            }
            if( state.IsDisabled )
            {
                ScrollRightGlyphPaintable = this.ScrollRightGlyph.Disabled;
                return;
            }
            else
            {
                ScrollRightGlyphPaintable = this.ScrollRightGlyph.Idle;
                return;
            }
        }

        /// <summary>
        /// Opacity-only paint of the selected right glyph look.
        /// </summary>
        public override void PaintScrollRightGlyph( Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity )
        {
            IPaintable ScrollRightGlyphPaintable;
            SelectScrollRightGlyphPaintables( uiState, out ScrollRightGlyphPaintable );
            ScrollRightGlyphPaintable.Paint( graphics, rectangle, opacity );
        }

        /// <summary>
        /// Colour paint of the selected right glyph look.
        /// </summary>
        public override void PaintScrollRightGlyph( Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity )
        {
            IPaintable ScrollRightGlyphPaintable;
            SelectScrollRightGlyphPaintables( uiState, out ScrollRightGlyphPaintable );
            ScrollRightGlyphPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
        }

        /// <summary>
        /// Selects the six part painters of a vertical scroll bar in one pass. All six start at
        /// Idle, and Disabled replaces all of them and returns. Otherwise at most one part changes
        /// (or the thumb together with its gripper), chosen by the first true flag in this order:
        /// previous button down/hot, next button down/hot, next shaft down/hot, previous shaft
        /// down/hot, thumb down/hot. Example: a state with both IsNextShaftHot and IsThumbHot set
        /// gets a Hot lower shaft and an Idle thumb.
        /// </summary>
        internal virtual void SelectVerticalScrollBarPaintables( ScrollBarUIState state, out IPaintable upButtonPaintable, out IPaintable upShaftPaintable, out IPaintable thumbPaintable, out IPaintable gripperPaintable, out IPaintable downShaftPaintable, out IPaintable downButtonPaintable )
        {
            upButtonPaintable = this.ScrollUpButton.Idle;
            // Both shafts start from the same ScrollShaftVertical set. They are separate outputs
            // so that one side can switch to Hot or Down while the other stays Idle.
            upShaftPaintable = this.ScrollShaftVertical.Idle;
            thumbPaintable = this.ScrollThumbVertical.Idle;
            gripperPaintable = this.ScrollGripperVertical.Idle;
            downShaftPaintable = this.ScrollShaftVertical.Idle;
            downButtonPaintable = this.ScrollDownButton.Idle;

            // Disabled wins over every part flag, and it is the only branch that changes more than
            // two outputs.
            if( state.IsDisabled )
            {
                upButtonPaintable = this.ScrollUpButton.Disabled;
                upShaftPaintable = this.ScrollShaftVertical.Disabled;
                thumbPaintable = this.ScrollThumbVertical.Disabled;
                gripperPaintable = this.ScrollGripperVertical.Disabled;
                downShaftPaintable = this.ScrollShaftVertical.Disabled;
                downButtonPaintable = this.ScrollDownButton.Disabled;
                return;
            }
            // Each branch below sets one part and returns at once, so later flags are ignored
            // after the first match. The previous flags map to the up button and up shaft, and the
            // next flags map to the down ones.
            if( state.IsPreviousButtonDown )
            {
                upButtonPaintable = this.ScrollUpButton.Down;
                return;
            }
            if( state.IsPreviousButtonHot )
            {
                upButtonPaintable = this.ScrollUpButton.Hot;
                return;
            }
            if( state.IsNextButtonDown )
            {
                downButtonPaintable = this.ScrollDownButton.Down;
                return;
            }
            if( state.IsNextButtonHot )
            {
                downButtonPaintable = this.ScrollDownButton.Hot;
                return;
            }
            // Shaft flags are checked next side first, then previous side, so when both shafts
            // report a state the lower shaft wins.
            if( state.IsNextShaftDown )
            {
                downShaftPaintable = this.ScrollShaftVertical.Down;
                return;
            }
            if( state.IsNextShaftHot )
            {
                downShaftPaintable = this.ScrollShaftVertical.Hot;
                return;
            }
            if( state.IsPreviousShaftDown )
            {
                upShaftPaintable = this.ScrollShaftVertical.Down;
                return;
            }
            if( state.IsPreviousShaftHot )
            {
                upShaftPaintable = this.ScrollShaftVertical.Hot;
                return;
            }
            // The thumb and gripper change together, so the gripper always shows the same state as
            // the thumb.
            if( state.IsThumbDown )
            {
                thumbPaintable = this.ScrollThumbVertical.Down;
                gripperPaintable = this.ScrollGripperVertical.Down;
                return;
            }
            if( state.IsThumbHot )
            {
                thumbPaintable = this.ScrollThumbVertical.Hot;
                gripperPaintable = this.ScrollGripperVertical.Hot;
                return;
            }
        }

        /// <summary>
        /// Supplies the system control text and control colours and defers to the colour overload,
        /// so both vertical overloads paint through one body, unlike the horizontal pair.
        /// </summary>
        public override void PaintVerticalScrollBar( Graphics graphics, Rectangle rectangle, ScrollBarUIState uiState, double opacity, Rectangle upButtonRectangle, Rectangle upShaftRectangle, Rectangle thumbRectangle, Rectangle downShaftRectangle, Rectangle downButtonRectangle )
        {
            this.PaintVerticalScrollBar( graphics, rectangle, uiState, SystemColors.ControlText, SystemColors.Control, opacity, upButtonRectangle, upShaftRectangle, thumbRectangle, downShaftRectangle, downButtonRectangle );
        }

        /// <summary>
        /// Paints the parts in the order up button, up shaft, thumb, gripper, down shaft, down
        /// button, and skips any part whose rectangle is empty.
        /// </summary>
        public override void PaintVerticalScrollBar( Graphics graphics, Rectangle rectangle, ScrollBarUIState uiState, Color foreColor, Color backColor, double opacity, Rectangle upButtonRectangle, Rectangle upShaftRectangle, Rectangle thumbRectangle, Rectangle downShaftRectangle, Rectangle downButtonRectangle )
        {
            IPaintable upButtonPaintable;
            IPaintable upShaftPaintable;
            IPaintable thumbPaintable;
            IPaintable gripperPaintable;
            IPaintable downShaftPaintable;
            IPaintable downButtonPaintable;

            // Selection runs once for all six parts, so one state produces one consistent set of
            // looks.
            this.SelectVerticalScrollBarPaintables( uiState, out upButtonPaintable, out upShaftPaintable, out thumbPaintable, out gripperPaintable, out downShaftPaintable, out downButtonPaintable );

            if( !upButtonRectangle.IsEmpty )
                upButtonPaintable.Paint( graphics, upButtonRectangle, foreColor, backColor, opacity );

            if( !upShaftRectangle.IsEmpty )
                upShaftPaintable.Paint( graphics, upShaftRectangle, foreColor, backColor, opacity );

            // The thumb and gripper use the opacity-only call, while the buttons and shafts get
            // the caller's colours.
            if( !thumbRectangle.IsEmpty )
            {
                // The gripper is drawn into the same rectangle after the thumb, so it lands on
                // top. With the height test below, a 21-pixel-high thumb gets a gripper and a
                // 20-pixel one does not.
                thumbPaintable.Paint( graphics, thumbRectangle, opacity );

                // 20 is the minimal height that a thumb must have to be painted with a gripper.
                if( thumbRectangle.Height > 20 )
                    gripperPaintable.Paint( graphics, thumbRectangle, opacity );
            }

            // The lower shaft and the down button come last and use the caller's colours, like the
            // upper parts.
            if( !downShaftRectangle.IsEmpty )
                downShaftPaintable.Paint( graphics, downShaftRectangle, foreColor, backColor, opacity );

            if( !downButtonRectangle.IsEmpty )
                downButtonPaintable.Paint( graphics, downButtonRectangle, foreColor, backColor, opacity );
        }

        /// <summary>
        /// Horizontal counterpart of SelectVerticalScrollBarPaintables. It has the same Idle
        /// defaults, Disabled override and flag order, but uses ScrollShaft, ScrollThumb,
        /// ScrollGripper and the left and right button sets. Previous maps to left and next maps to
        /// right. Keep both selectors in step so horizontal and vertical bars react to the same
        /// flags alike.
        /// </summary>
        internal virtual void SelectHorizontalScrollBarPaintables( ScrollBarUIState uiState, out IPaintable leftButtonPaintable, out IPaintable leftShaftPaintable, out IPaintable thumbPaintable, out IPaintable gripperPaintable, out IPaintable rightShaftPaintable, out IPaintable rightButtonPaintable )
        {
            leftButtonPaintable = this.ScrollLeftButton.Idle;
            // Both shafts come from the one ScrollShaft set, so either side can change its look on
            // its own.
            leftShaftPaintable = this.ScrollShaft.Idle;
            thumbPaintable = this.ScrollThumb.Idle;
            gripperPaintable = this.ScrollGripper.Idle;
            rightShaftPaintable = this.ScrollShaft.Idle;
            rightButtonPaintable = this.ScrollRightButton.Idle;

            // Disabled overrides every part and ends selection before any part flag is read.
            if( uiState.IsDisabled )
            {
                leftButtonPaintable = this.ScrollLeftButton.Disabled;
                leftShaftPaintable = this.ScrollShaft.Disabled;
                thumbPaintable = this.ScrollThumb.Disabled;
                gripperPaintable = this.ScrollGripper.Disabled;
                rightShaftPaintable = this.ScrollShaft.Disabled;
                rightButtonPaintable = this.ScrollRightButton.Disabled;
                return;
            }
            if( uiState.IsPreviousButtonDown )
            {
                leftButtonPaintable = this.ScrollLeftButton.Down;
                return;
            }
            if( uiState.IsPreviousButtonHot )
            {
                leftButtonPaintable = this.ScrollLeftButton.Hot;
                return;
            }
            if( uiState.IsNextButtonDown )
            {
                rightButtonPaintable = this.ScrollRightButton.Down;
                return;
            }
            if( uiState.IsNextButtonHot )
            {
                rightButtonPaintable = this.ScrollRightButton.Hot;
                return;
            }
            // As with the vertical bar, the right (next) shaft is checked before the left
            // (previous) one.
            if( uiState.IsNextShaftDown )
            {
                rightShaftPaintable = this.ScrollShaft.Down;
                return;
            }
            if( uiState.IsNextShaftHot )
            {
                rightShaftPaintable = this.ScrollShaft.Hot;
                return;
            }
            if( uiState.IsPreviousShaftDown )
            {
                leftShaftPaintable = this.ScrollShaft.Down;
                return;
            }
            if( uiState.IsPreviousShaftHot )
            {
                leftShaftPaintable = this.ScrollShaft.Hot;
                return;
            }
            // The thumb and gripper switch together so their looks stay matched.
            if( uiState.IsThumbDown )
            {
                thumbPaintable = this.ScrollThumb.Down;
                gripperPaintable = this.ScrollGripper.Down;
                return;
            }
            // The last branch needs no return because nothing follows it.
            if( uiState.IsThumbHot )
            {
                thumbPaintable = this.ScrollThumb.Hot;
                gripperPaintable = this.ScrollGripper.Hot;
            }
        }

        /// <summary>
        /// Paints every part with opacity only, so no caller colours are involved. Each part is
        /// skipped when its rectangle is empty, and the parts are drawn left to right with the
        /// gripper after the thumb.
        /// </summary>
        public override void PaintHorizontalScrollBar( Graphics graphics, Rectangle rectangle, ScrollBarUIState uiState, double opacity, Rectangle leftButtonRectangle, Rectangle leftShaftRectangle, Rectangle thumbRectangle, Rectangle rightShaftRectangle, Rectangle rightButtonRectangle )
        {
            IPaintable leftButtonPaintable = this.ScrollLeftButton.Idle;
            IPaintable leftShaftPaintable = this.ScrollShaft.Idle;
            IPaintable thumbPaintable = this.ScrollThumb.Idle;
            IPaintable gripperPaintable = this.ScrollGripper.Idle;
            IPaintable rightShaftPaintable = this.ScrollShaft.Idle;
            IPaintable rightButtonPaintable = this.ScrollRightButton.Idle;

            this.SelectHorizontalScrollBarPaintables( uiState, out leftButtonPaintable, out leftShaftPaintable, out thumbPaintable, out gripperPaintable, out rightShaftPaintable, out rightButtonPaintable );

            if( !leftButtonRectangle.IsEmpty )
                leftButtonPaintable.Paint( graphics, leftButtonRectangle, opacity );

            if( !leftShaftRectangle.IsEmpty )
                leftShaftPaintable.Paint( graphics, leftShaftRectangle, opacity );

            // The gripper rule here tests width: a 21-pixel-wide thumb gets a gripper, and a
            // 20-pixel one does not.
            if( !thumbRectangle.IsEmpty )
            {
                thumbPaintable.Paint( graphics, thumbRectangle, opacity );

                // 20 is the minimal width that a thumb must have to be painted with a gripper.
                if( thumbRectangle.Width > 20 )
                    gripperPaintable.Paint( graphics, thumbRectangle, opacity );
            }

            if( !rightShaftRectangle.IsEmpty )
                rightShaftPaintable.Paint( graphics, rightShaftRectangle, opacity );

            if( !rightButtonRectangle.IsEmpty )
                rightButtonPaintable.Paint( graphics, rightButtonRectangle, opacity );
        }

        /// <summary>
        /// Buttons and shafts get the caller's colours, while the thumb and gripper use opacity
        /// only. Only the thumb is guarded by an emptiness check; the buttons and shafts are always
        /// handed to their painters with whatever rectangle arrives.
        /// </summary>
        public override void PaintHorizontalScrollBar( Graphics graphics, Rectangle rectangle, ScrollBarUIState uiState, Color foreColor, Color backColor, double opacity, Rectangle leftButtonRectangle, Rectangle leftShaftRectangle, Rectangle thumbRectangle, Rectangle rightShaftRectangle, Rectangle rightButtonRectangle )
        {
            IPaintable leftButtonPaintable = this.ScrollLeftButton.Idle;
            IPaintable leftShaftPaintable = this.ScrollShaft.Idle;
            IPaintable thumbPaintable = this.ScrollThumb.Idle;
            IPaintable gripperPaintable = this.ScrollGripper.Idle;
            IPaintable rightShaftPaintable = this.ScrollShaft.Idle;
            IPaintable rightButtonPaintable = this.ScrollRightButton.Idle;

            this.SelectHorizontalScrollBarPaintables( uiState, out leftButtonPaintable, out leftShaftPaintable, out thumbPaintable, out gripperPaintable, out rightShaftPaintable, out rightButtonPaintable );

            leftButtonPaintable.Paint( graphics, leftButtonRectangle, foreColor, backColor, opacity );
            leftShaftPaintable.Paint( graphics, leftShaftRectangle, foreColor, backColor, opacity );
            if( !thumbRectangle.IsEmpty )
            {
                thumbPaintable.Paint( graphics, thumbRectangle, opacity );

                // 20 is the minimal width that a thumb must have to be painted with a gripper.
                if( thumbRectangle.Width > 20 )
                    gripperPaintable.Paint( graphics, thumbRectangle, opacity );
            }
            rightShaftPaintable.Paint( graphics, rightShaftRectangle, foreColor, backColor, opacity );
            rightButtonPaintable.Paint( graphics, rightButtonRectangle, foreColor, backColor, opacity );
        }

        /// <summary>
        /// Text boxes have only two looks: Disabled when the state says so and Idle otherwise. No
        /// other flag is read.
        /// </summary>
        internal virtual void SelectTextBoxPaintables( TextBoxUIState uiState, out IPaintable TextBoxStatePaintable )
        {
            if( uiState.IsDisabled )
                TextBoxStatePaintable = this.TextBoxBorder.Disabled;
            else
                TextBoxStatePaintable = this.TextBoxBorder.Idle;
        }

        /// <summary>
        /// Fills the whole rectangle with backColor first and then, unless the state is borderless,
        /// draws the border on top, so the fill never covers the border. The brush is created per
        /// call and disposed by the using block. Opacity applies only to the border, not to the
        /// fill.
        /// </summary>
        public override void PaintTextBoxBorders( Graphics graphics, Rectangle rectangle, TextBoxUIState uiState, Color foreColor, Color backColor, double opacity )
        {
            IPaintable TextBoxStatePaintable = this.TextBoxBorder.Idle;
            this.SelectTextBoxPaintables( uiState, out TextBoxStatePaintable );

            using( Brush fillBrush = new SolidBrush( backColor ) )
                graphics.FillRectangle( fillBrush, rectangle );

            if( !uiState.IsBorderless )
                TextBoxStatePaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
        }

        /// <summary>
        /// Same sequence, but the fill uses the system control brush and the border uses the
        /// opacity-only call. SystemBrushes.Control is a shared framework brush, so it is used
        /// without a using block.
        /// </summary>
        public override void PaintTextBoxBorders( Graphics graphics, Rectangle rectangle, TextBoxUIState uiState, double opacity )
        {
            IPaintable TextBoxStatePaintable = this.TextBoxBorder.Idle;
            this.SelectTextBoxPaintables( uiState, out TextBoxStatePaintable );

            // Also fill the control using the default control color
            graphics.FillRectangle( SystemBrushes.Control, rectangle );

            if( !uiState.IsBorderless )
                TextBoxStatePaintable.Paint( graphics, rectangle, opacity );
        }

        #region SelectToolBarButtonPaintable

        /// <summary>
        /// Only Down and Hot get their own toolbar painters here; Idle, Disabled, Focused and any
        /// other state all map to Idle. Because Idle is tested first, an idle-flagged state never
        /// shows Down or Hot.
        /// </summary>
        internal virtual void SelectToolBarButtonPaintables( ButtonUIState state, out IPaintable ToolBarButtonPaintable )
        {
            if( state.IsIdle )
            {
                ToolBarButtonPaintable = this.ToolBarButton.Idle;
                return;
            }
            if( state.IsDown )
            {
                ToolBarButtonPaintable = this.ToolBarButton.Down;
                return;
            }
            if( state.IsHot )
            {
                ToolBarButtonPaintable = this.ToolBarButton.Hot;
                return;
            }
            if( state.IsDisabled )
            {
                ToolBarButtonPaintable = this.ToolBarButton.Idle;
                return;
            }
            if( state.IsFocused )
            {
                ToolBarButtonPaintable = this.ToolBarButton.Idle;
                return;
            }
            else
            {
                ToolBarButtonPaintable = this.ToolBarButton.Idle;
                return;
            }
        }
        #endregion

        /// <summary>
        /// Paints the selected toolbar look with opacity only.
        /// </summary>
        public override void PaintToolBarButton( Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity )
        {
            IPaintable ToolBarButtonPaintable;
            SelectToolBarButtonPaintables( uiState, out ToolBarButtonPaintable );
            ToolBarButtonPaintable.Paint( graphics, rectangle, opacity );
        }

        /// <summary>
        /// Paints the selected toolbar look with the caller's fore and back colours.
        /// </summary>
        public override void PaintToolBarButton( Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity )
        {
            IPaintable ToolBarButtonPaintable;
            SelectToolBarButtonPaintables( uiState, out ToolBarButtonPaintable );
            ToolBarButtonPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
        }

        /// <summary>
        /// The only toolbar overload that forwards the background image, its alignment and its
        /// style. It also passes !uiState.IsDisabled as an extra argument, so the enabled flag
        /// reaches the painter even though the selector returns Idle for disabled buttons.
        /// </summary>
        public override void PaintToolBarButton( Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, System.Drawing.Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity )
        {
            IPaintable ToolBarButtonPaintable;
            SelectToolBarButtonPaintables( uiState, out ToolBarButtonPaintable );
            ToolBarButtonPaintable.Paint( graphics, rectangle, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, !uiState.IsDisabled, opacity );
        }

        /// <summary>
        /// The tree glyph depends only on IsCollapsed: a collapsed node gets ExpandIdle and
        /// anything else gets CollapseIdle. No hot, down or disabled variant is chosen here.
        /// </summary>
        internal virtual void SelectTreePaintables( TreeUIState state, out IPaintable treePaintable )
        {
            treePaintable = this.Tree.CollapseIdle;

            if( state.IsCollapsed )
                treePaintable = this.Tree.ExpandIdle;
        }

        /// <summary>
        /// Forwards the fore and back colours to the chosen tree painter; the overload below leaves
        /// them out.
        /// </summary>
        public override void PaintTree( Graphics graphics, Rectangle rectangle, TreeUIState uiState, Color foreColor, Color backColor, double opacity )
        {
            IPaintable treePaintable = this.Tree.CollapseIdle;
            SelectTreePaintables( uiState, out treePaintable );
            treePaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
        }

        public override void PaintTree( Graphics graphics, Rectangle rectangle, TreeUIState uiState, double opacity )
        {
            IPaintable treePaintable = this.Tree.CollapseIdle;
            SelectTreePaintables( uiState, out treePaintable );
            treePaintable.Paint( graphics, rectangle, opacity );
        }
        #endregion

        #region Public MethodsNHIDE-

        /// <summary>
        /// Read-only from outside; the value changes only where m_name is assigned.
        /// </summary>
        public override string Name
        {
            get
            {
                return m_name;
            }
        }

        protected virtual void OnChanged( object sender, EventArgs e )
        {
        }

        #endregion

        /// <summary>
        /// Fills a button state holder with one painter per state, each built from the shared
        /// m_resourceSet. Accept is not a new painter but the same object as Focused, so accept and
        /// focused buttons look alike and share any state that painter keeps.
        /// </summary>
        internal virtual void Init( WindowsXPTheme.ButtonStates states )
        {
            states.Idle = new Button.ButtonIdle( m_resourceSet );
            states.Disabled = new Button.ButtonDisabled( m_resourceSet );
            states.Hot = new Button.ButtonHot( m_resourceSet );
            states.Down = new Button.ButtonDown( m_resourceSet );
            states.Focused = new Button.ButtonFocused( m_resourceSet );
            states.Accept = states.Focused;
        }

        /// <summary>
        /// Caption glyphs get four states; this method does not set Focused.
        /// </summary>
        internal virtual void Init( WindowsXPTheme.CaptionGlyphStates states )
        {
            states.Idle = new CaptionGlyph.CaptionGlyphIdle( m_resourceSet );
            states.Disabled = new CaptionGlyph.CaptionGlyphDisabled( m_resourceSet );
            states.Hot = new CaptionGlyph.CaptionGlyphHot( m_resourceSet );
            states.Down = new CaptionGlyph.CaptionGlyphDown( m_resourceSet );
        }

        /// <summary>
        /// Caption buttons get five states, including their own Focused painter.
        /// </summary>
        internal virtual void Init( WindowsXPTheme.CaptionButtonStates states )
        {
            states.Idle = new CaptionButton.CaptionButtonIdle( m_resourceSet );
            states.Disabled = new CaptionButton.CaptionButtonDisabled( m_resourceSet );
            states.Hot = new CaptionButton.CaptionButtonHot( m_resourceSet );
            states.Down = new CaptionButton.CaptionButtonDown( m_resourceSet );
            states.Focused = new CaptionButton.CaptionButtonFocused( m_resourceSet );
        }

        /// <summary>
        /// Caption button backgrounds get five states, each a separate painter over the same
        /// resource set.
        /// </summary>
        internal virtual void Init( WindowsXPTheme.CaptionButtonBackgroundStates states )
        {
            states.Idle = new CaptionButtonBackground.CaptionButtonBackgroundIdle( m_resourceSet );
            states.Disabled = new CaptionButtonBackground.CaptionButtonBackgroundDisabled( m_resourceSet );
            states.Hot = new CaptionButtonBackground.CaptionButtonBackgroundHot( m_resourceSet );
            states.Down = new CaptionButtonBackground.CaptionButtonBackgroundDown( m_resourceSet );
            states.Focused = new CaptionButtonBackground.CaptionButtonBackgroundFocused( m_resourceSet );
        }

        /// <summary>
        /// Close buttons get five states, including Focused.
        /// </summary>
        internal virtual void Init( WindowsXPTheme.CloseButtonStates states )
        {
            states.Idle = new CloseButton.CloseButtonIdle( m_resourceSet );
            states.Disabled = new CloseButton.CloseButtonDisabled( m_resourceSet );
            states.Hot = new CloseButton.CloseButtonHot( m_resourceSet );
            states.Down = new CloseButton.CloseButtonDown( m_resourceSet );
            states.Focused = new CloseButton.CloseButtonFocused( m_resourceSet );
        }

        /// <summary>
        /// Close button backgrounds get four states; this method does not set Focused.
        /// </summary>
        internal virtual void Init( WindowsXPTheme.CloseButtonBackgroundStates states )
        {
            states.Idle = new CloseButtonBackground.CloseButtonBackgroundIdle( m_resourceSet );
            states.Disabled = new CloseButtonBackground.CloseButtonBackgroundDisabled( m_resourceSet );
            states.Hot = new CloseButtonBackground.CloseButtonBackgroundHot( m_resourceSet );
            states.Down = new CloseButtonBackground.CloseButtonBackgroundDown( m_resourceSet );
        }

        /// <summary>
        /// Close glyphs get four states; this method does not set Focused.
        /// </summary>
        internal virtual void Init( WindowsXPTheme.CloseGlyphStates states )
        {
            states.Idle = new CloseGlyph.CloseGlyphIdle( m_resourceSet );
            states.Disabled = new CloseGlyph.CloseGlyphDisabled( m_resourceSet );
            states.Hot = new CloseGlyph.CloseGlyphHot( m_resourceSet );
            states.Down = new CloseGlyph.CloseGlyphDown( m_resourceSet );
        }

        /// <summary>
        /// Explorer-style toolbar buttons get five states, including Focused.
        /// </summary>
        internal virtual void Init( WindowsXPTheme.ExplorerToolBarButtonStates states )
        {
            states.Idle = new ExplorerToolBarButton.ExplorerToolBarButtonIdle( m_resourceSet );
            states.Disabled = new ExplorerToolBarButton.ExplorerToolBarButtonDisabled( m_resourceSet );
            states.Hot = new ExplorerToolBarButton.ExplorerToolBarButtonHot( m_resourceSet );
            states.Down = new ExplorerToolBarButton.ExplorerToolBarButtonDown( m_resourceSet );
            states.Focused = new ExplorerToolBarButton.ExplorerToolBarButtonFocused( m_resourceSet );
        }

        /// <summary>
        /// Toolbar buttons get Idle, Hot and Down plus checked and mixed variants with their over
        /// and drop-down forms. This method assigns no Disabled or Focused painter.
        /// </summary>
        internal virtual void Init( WindowsXPTheme.ToolBarButtonStates states )
        {
            states.Idle = new ToolBarButton.ToolBarButtonIdle( m_resourceSet );
            states.Hot = new ToolBarButton.ToolBarButtonHot( m_resourceSet );
            states.Down = new ToolBarButton.ToolBarButtonDown( m_resourceSet );
            states.Checked = new ToolBarButton.ToolBarButtonChecked( m_resourceSet );
            states.CheckedOver = new ToolBarButton.ToolBarButtonCheckedOver( m_resourceSet );
            states.Mixed = new ToolBarButton.ToolBarButtonMixed( m_resourceSet );
            states.MixedOver = new ToolBarButton.ToolBarButtonMixedOver( m_resourceSet );
            states.MixedDropDown = new ToolBarButton.ToolBarButtonMixedDropDown( m_resourceSet );
            states.MixedDropDownDown = new ToolBarButton.ToolBarButtonMixedDropDownDown( m_resourceSet );
            states.MixedDropDownOver = new ToolBarButton.ToolBarButtonMixedDropDownOver( m_resourceSet );
        }
    }
}
