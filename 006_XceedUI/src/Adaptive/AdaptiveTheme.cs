/*
 * Paints each overridden themed element by handing the call to another Theme object held in one
 * private field, so a subclass can change the whole look by replacing that object through the
 * protected ActiveTheme property. Every override passes its arguments through unchanged and in the
 * same order; the boolean query and the splitter margins return the held theme's value.
 * Construction runs AdjustToSystemColors at once. That method resets this theme under a lock,
 * repeats the adjustment on the held theme when it is itself adaptive, and then calls
 * OnThemeChanged. Dispose releases the held theme when it is disposable and clears the field,
 * after which the forwarding members have nothing to call.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Security.Permissions;
using Xceed.UI;

namespace Xceed.UI.Adaptive
{
    /// <summary>
    /// Abstract, so a concrete subclass must supply the held theme; nothing in this class creates
    /// one. Callers paint through this object as a Theme, while the drawing is done by whatever
    /// m_activeTheme holds.
    /// </summary>
    public abstract class AdaptiveTheme : Theme, IDisposable
    {
        /// <summary>
        /// The theme that receives every forwarded call. It is null from construction until a
        /// subclass assigns ActiveTheme, and null again after Dispose(true). None of the members
        /// check it before using it, so while it is null, any paint member, the boolean query or
        /// ColumnHeaderFixedSplitter throws NullReferenceException.
        /// </summary>
        Theme m_activeTheme;

        /// <summary>
        /// Public disposal entry point in the standard two-method pattern. Managed cleanup runs
        /// through Dispose(true), and finalization is then suppressed because the finalizer would
        /// have nothing left to do.
        /// </summary>
        public void Dispose()
        {
            // Passing true is what allows the held theme to be disposed; the finalizer path passes
            // false and skips that work.
            Dispose(true);
            // Removes this object from the finalization queue so ~AdaptiveTheme does not run
            // later. Because this comes after Dispose(true), a throw while disposing the held
            // theme leaves the finalizer registered; that later run passes false and does nothing.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Overridable cleanup hook. An override that does not call this base version leaves the
        /// held theme undisposed. A second call has no further effect, because the first call
        /// leaves m_activeTheme null and the guard below then skips everything.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Both conditions are needed. From the finalizer (disposing false), the held theme may
            // already have been finalized by the garbage collector, so it is not touched. When the
            // field is already null, as after a second Dispose or when no theme was ever assigned,
            // there is nothing to release.
            if (disposing && m_activeTheme != null)
            {
                // The held theme is typed only as Theme, so disposability is tested at run time
                // with an as-cast rather than assumed.
                IDisposable disposeableTheme = m_activeTheme as IDisposable;

                // A held theme that does not implement IDisposable gives null here and is simply
                // dropped without cleanup.
                if (disposeableTheme != null)
                    disposeableTheme.Dispose();

                // The reference is cleared whether or not the theme was disposable, so later
                // Dispose calls take the early exit. Any paint call made after disposal then
                // reaches a null field.
                m_activeTheme = null;
            }
        }

        /// <summary>
        /// Creates the theme with no held theme and immediately aligns it with the current system
        /// colors, so an instance is already reset when the constructor returns.
        /// </summary>
        public AdaptiveTheme()
            : base()
        {
            // AdjustToSystemColors is virtual, so an override in a subclass runs here before that
            // subclass's constructor body; only its field initializers have executed by then.
            // m_activeTheme is still null unless such an override assigned it first, so the
            // as-cast inside finds nothing and the nested adjustment is skipped, while Reset and
            // OnThemeChanged still run. Example: a subclass constructor that sets ActiveTheme to a
            // new theme X receives X only after this call has already finished.
            this.AdjustToSystemColors();
        }

        /// <summary>
        /// Runs only when Dispose was never called, since Dispose suppresses finalization.
        /// </summary>
        ~AdaptiveTheme()
        {
            // Passes false so the held theme is left alone; on this path the method does nothing
            // beyond its guard.
            Dispose(false);
        }

        /// <summary>
        /// Protected hook through which subclasses choose the theme that does the painting; code
        /// outside the class hierarchy cannot read or replace it.
        /// </summary>
        protected Theme ActiveTheme
        {
            get
            {
                // Returns the current reference directly, which may be null before assignment or
                // after disposal.
                return m_activeTheme;
            }
            set
            {
                // Stores the new reference and nothing else. The previous theme is neither
                // disposed nor notified, no OnThemeChanged call is made, and null is accepted.
                // Whoever replaces the theme therefore decides what happens to the old one and
                // whether to announce the change.
                m_activeTheme = value;
            }
        }

        #region Methods

        // Theme
        public override bool GetIsThemeVisualRenderOnVista()
        {
            // The answer is whatever the held theme reports, so it can change between calls if a
            // subclass switches ActiveTheme.
            return m_activeTheme.GetIsThemeVisualRenderOnVista();
        }

        // Button
        public override void PaintButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity)
        {
            // Button has three overloads: with colors and a background image, with colors only,
            // and with state and opacity only. Each forwards to the overload of the same shape on
            // the held theme. This class never fills in default colors or images for the shorter
            // forms; that choice is left to the held theme.
            m_activeTheme.PaintButton(graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity);
        }

        public override void PaintButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity)
        {
            // Colors are Color structs and are copied into the call; their alpha values pass along
            // untouched, and opacity travels as its own last argument.
            m_activeTheme.PaintButton(graphics, rectangle, uiState, foreColor, backColor, opacity);
        }

        public override void PaintButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity)
        {
            // Opacity is a double forwarded without clamping or validation here, so any value,
            // including one outside the range the held theme expects, reaches it exactly as given.
            m_activeTheme.PaintButton(graphics, rectangle, uiState, opacity);
        }

        // CheckBox.
        public override void PaintCheckBox(Graphics graphics, Rectangle rectangle, CheckBoxUIState uiState, ContentAlignment alignment, double opacity)
        {
            // The shortest CheckBox overload carries a ContentAlignment instead of colors. That
            // alignment is a separate value from backgroundImageAlignment in the longest overload,
            // and each is forwarded in its own position.
            m_activeTheme.PaintCheckBox(graphics, rectangle, uiState, alignment, opacity);
        }

        public override void PaintCheckBox(Graphics graphics, Rectangle rectangle, CheckBoxUIState uiState, Color foreColor, Color backColor, double opacity)
        {
            // Colors-only variant; like the button family, nothing here supplies an image when the
            // caller gives none.
            m_activeTheme.PaintCheckBox(graphics, rectangle, uiState, foreColor, backColor, opacity);
        }

        public override void PaintCheckBox(Graphics graphics, Rectangle rectangle, CheckBoxUIState uiState, Color foreColor, Color backColor, Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity)
        {
            // Fullest variant. The background image reference is forwarded as is, so a null image
            // reaches the held theme unchanged.
            m_activeTheme.PaintCheckBox(graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity);
        }

        // GroupByRow.
        public override void PaintGroupByRow(Graphics graphics, Rectangle rectangle, GroupByRowState uiState, Color foreColor, Color backColor, GradientMode gradientMode, double[] offsets, Color[] colors, Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity)
        {
            // GroupByRow has only this single, fullest overload in this class. The gradient
            // arguments are forwarded as they arrive. Arrays are reference types, so the held
            // theme receives the same offsets and colors instances the caller built, and any
            // change it makes to their contents is visible to the caller. Nothing here checks that
            // the two arrays have matching lengths.
            m_activeTheme.PaintGroupByRow(graphics, rectangle, uiState, foreColor, backColor, gradientMode, offsets, colors, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity);
        }

        // HeaderFooter.
        public override void PaintSelectedState(Graphics graphics, Rectangle rectangle, SelectionUIState uiState, Color foreColor, Color backColor, GradientMode gradientMode, double[] offsets, Color[] colors, Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity)
        {
            // Selected-state painting takes the gradient mode and the offset and color arrays in
            // the same positions as GroupByRow. The argument order must match the held theme's
            // member exactly, because swapping the two adjacent Color parameters would still
            // compile.
            m_activeTheme.PaintSelectedState(graphics, rectangle, uiState, foreColor, backColor, gradientMode, offsets, colors, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity);
        }

        public override void PaintHotState(Graphics graphics, Rectangle rectangle, SelectionUIState uiState, Color foreColor, Color backColor, GradientMode gradientMode, double[] offsets, Color[] colors, Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity)
        {
            // Same parameter list as PaintSelectedState, but the call goes to the held theme's
            // PaintHotState. Between two members this alike, a wrong target name would still
            // compile.
            m_activeTheme.PaintHotState(graphics, rectangle, uiState, foreColor, backColor, gradientMode, offsets, colors, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity);
        }

        // HorizontalChevronButton.
        public override void PaintHorizontalChevronButton(Graphics graphics, Rectangle rectangle, ButtonUIState state, double opacity)
        {
            // The horizontal chevron has separate whole-button, background-only and glyph-only
            // members on the held theme. A caller can therefore paint background and glyph in two
            // steps or the button in one; this class does not build either from the other.
            m_activeTheme.PaintHorizontalChevronButton(graphics, rectangle, state, opacity);
        }

        public override void PaintHorizontalChevronButton(Graphics graphics, Rectangle rectangle, ButtonUIState state, Color foreColor, Color backColor, double opacity)
        {
            // The parameter is named state here and uiState in the richer overload. Only its
            // position matters to the forwarding, not its name.
            m_activeTheme.PaintHorizontalChevronButton(graphics, rectangle, state, foreColor, backColor, opacity);
        }

        public override void PaintHorizontalChevronButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity)
        {
            // The fullest whole-button form adds the background image, its alignment and its
            // style, ahead of opacity as in every other image overload in this class.
            m_activeTheme.PaintHorizontalChevronButton(graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity);
        }

        public override void PaintHorizontalChevronButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity)
        {
            // Background-only members take the same three shapes as the whole-button members.
            m_activeTheme.PaintHorizontalChevronButtonBackground(graphics, rectangle, uiState, opacity);
        }

        public override void PaintHorizontalChevronButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity)
        {
            m_activeTheme.PaintHorizontalChevronButtonBackground(graphics, rectangle, uiState, foreColor, backColor, opacity);
        }

        public override void PaintHorizontalChevronButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity)
        {
            m_activeTheme.PaintHorizontalChevronButtonBackground(graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity);
        }

        public override void PaintHorizontalChevronGlyph(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity)
        {
            // Glyph members have no image overload in this class: a glyph takes at most fore and
            // back colors besides state and opacity.
            m_activeTheme.PaintHorizontalChevronGlyph(graphics, rectangle, uiState, opacity);
        }

        public override void PaintHorizontalChevronGlyph(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity)
        {
            m_activeTheme.PaintHorizontalChevronGlyph(graphics, rectangle, uiState, foreColor, backColor, opacity);
        }

        // VerticalChevronButton.
        public override void PaintVerticalChevronButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity)
        {
            // The vertical chevron mirrors the horizontal set member for member: three button
            // shapes, three background shapes and two glyph shapes.
            m_activeTheme.PaintVerticalChevronButton(graphics, rectangle, uiState, opacity);
        }

        public override void PaintVerticalChevronButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity)
        {
            m_activeTheme.PaintVerticalChevronButton(graphics, rectangle, uiState,  foreColor, backColor, opacity);
        }

        public override void PaintVerticalChevronButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity)
        {
            m_activeTheme.PaintVerticalChevronButton(graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity);
        }

        public override void PaintVerticalChevronButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity)
        {
            m_activeTheme.PaintVerticalChevronButtonBackground(graphics, rectangle, uiState, opacity);
        }

        public override void PaintVerticalChevronButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity)
        {
            m_activeTheme.PaintVerticalChevronButtonBackground(graphics, rectangle, uiState, foreColor, backColor, opacity);
        }

        public override void PaintVerticalChevronButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity)
        {
            m_activeTheme.PaintVerticalChevronButtonBackground(graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity);
        }

        public override void PaintVerticalChevronGlyph(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity)
        {
            // The vertical glyph forms match the horizontal ones, with state, optional colors and
            // opacity.
            m_activeTheme.PaintVerticalChevronGlyph(graphics, rectangle, uiState, opacity);
        }

        public override void PaintVerticalChevronGlyph(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity)
        {
            m_activeTheme.PaintVerticalChevronGlyph(graphics, rectangle, uiState, foreColor, backColor, opacity);
        }

        // Close Button.
        public override void PaintCloseButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity)
        {
            // The close button follows the same button, background and glyph split as the
            // chevrons, and each overload reaches the held theme's member with the same name and
            // argument order.
            m_activeTheme.PaintCloseButton(graphics, rectangle, uiState, opacity);
        }

        public override void PaintCloseButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity)
        {
            m_activeTheme.PaintCloseButton(graphics, rectangle, uiState, foreColor, backColor, opacity);
        }

        public override void PaintCloseButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity)
        {
            m_activeTheme.PaintCloseButton(graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity);
        }

        public override void PaintCloseButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity)
        {
            m_activeTheme.PaintCloseButtonBackground(graphics, rectangle, uiState, opacity);
        }

        public override void PaintCloseButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity)
        {
            m_activeTheme.PaintCloseButtonBackground(graphics, rectangle, uiState, foreColor, backColor, opacity);
        }

        public override void PaintCloseButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity)
        {
            m_activeTheme.PaintCloseButtonBackground(graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity);
        }

        public override void PaintCloseGlyph(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity)
        {
            // Close glyphs, like other glyphs here, have only the state-only and colors forms.
            m_activeTheme.PaintCloseGlyph(graphics, rectangle, uiState, opacity);
        }

        public override void PaintCloseGlyph(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity)
        {
            m_activeTheme.PaintCloseGlyph(graphics, rectangle, uiState, foreColor, backColor, opacity);
        }

        // Minimize Button.
        public override void PaintMinimizeButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity)
        {
            // Minimize, maximize and restore each have only the image-bearing overload in this
            // class. If Theme declares shorter overloads of these, calls to them are not routed
            // through this forwarding.
            m_activeTheme.PaintMinimizeButton(graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity);
        }

        public override void PaintMaximizeButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity)
        {
            m_activeTheme.PaintMaximizeButton(graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity);
        }

        public override void PaintRestoreButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity)
        {
            m_activeTheme.PaintRestoreButton(graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity);
        }

        // Caption Button.
        public override void PaintCaptionButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity)
        {
            // The caption button repeats the button, background and glyph pattern used for close
            // and chevron buttons.
            m_activeTheme.PaintCaptionButton(graphics, rectangle, uiState, opacity);
        }

        public override void PaintCaptionButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity)
        {
            m_activeTheme.PaintCaptionButton(graphics, rectangle, uiState, foreColor, backColor, opacity);
        }

        public override void PaintCaptionButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity)
        {
            m_activeTheme.PaintCaptionButton(graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity);
        }

        public override void PaintCaptionButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity)
        {
            m_activeTheme.PaintCaptionButtonBackground(graphics, rectangle, uiState, opacity);
        }

        public override void PaintCaptionButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity)
        {
            m_activeTheme.PaintCaptionButtonBackground(graphics, rectangle, uiState, foreColor, backColor, opacity);
        }

        public override void PaintCaptionButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity)
        {
            m_activeTheme.PaintCaptionButtonBackground(graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity);
        }

        public override void PaintCaptionGlyph(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity)
        {
            m_activeTheme.PaintCaptionGlyph(graphics, rectangle, uiState, opacity);
        }

        public override void PaintCaptionGlyph(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity)
        {
            m_activeTheme.PaintCaptionGlyph(graphics, rectangle, uiState, foreColor, backColor, opacity);
        }

        // Row Header.
        public override void PaintRowHeader(Graphics graphics, Rectangle rectangle, RowHeaderUIState uiState, double opacity, Rectangle glyphRectangle)
        {
            // Row header overloads place opacity before the trailing glyphRectangle, unlike the
            // families where opacity comes last. The glyph rectangle is forwarded untouched, so
            // any placement of the glyph inside rectangle is worked out by the caller or the held
            // theme, not here.
            m_activeTheme.PaintRowHeader(graphics, rectangle, uiState, opacity, glyphRectangle);
        }

        public override void PaintRowHeader(Graphics graphics, Rectangle rectangle, RowHeaderUIState uiState, Color foreColor, Color backColor, Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity, Rectangle glyphRectangle)
        {
            m_activeTheme.PaintRowHeader(graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity, glyphRectangle);
        }

        public override void PaintRowHeader(Graphics graphics, Rectangle rectangle, RowHeaderUIState uiState, Color foreColor, Color backColor, double opacity, Rectangle glyphRectangle)
        {
            m_activeTheme.PaintRowHeader(graphics, rectangle, uiState, foreColor, backColor, opacity, glyphRectangle);
        }

        /// <summary>
        /// Pane overloads take no UI state, only the area, optional colors and image, and opacity,
        /// so nothing passed from here can vary the pane with interaction state.
        /// </summary>
        public override void PaintRowHeaderPane(Graphics graphics, Rectangle rectangle, double opacity)
        {
            m_activeTheme.PaintRowHeaderPane(graphics, rectangle, opacity);
        }

        public override void PaintRowHeaderPane(Graphics graphics, Rectangle rectangle, Color foreColor, Color backColor, double opacity)
        {
            m_activeTheme.PaintRowHeaderPane(graphics, rectangle, foreColor, backColor, opacity);
        }

        public override void PaintRowHeaderPane(Graphics graphics, Rectangle rectangle, Color foreColor, Color backColor, Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity)
        {
            m_activeTheme.PaintRowHeaderPane(graphics, rectangle, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity);
        }

        // ColumnHeader.
        public override void PaintColumnHeader(Graphics graphics, Rectangle rectangle, ColumnHeaderUIState uiState, double opacity, Rectangle textRectangle, Rectangle glyphRectangle)
        {
            // Column header passes two extra rectangles after opacity, textRectangle and then
            // glyphRectangle. Both are Rectangle, so reversing them would still compile and would
            // give each region the other's bounds. Only matching names to positions keeps them in
            // order.
            m_activeTheme.PaintColumnHeader(graphics, rectangle, uiState, opacity, textRectangle, glyphRectangle);
        }

        public override void PaintColumnHeader(Graphics graphics, Rectangle rectangle, ColumnHeaderUIState uiState, Color foreColor, Color backColor, double opacity, Rectangle textRectangle, Rectangle glyphRectangle)
        {
            m_activeTheme.PaintColumnHeader(graphics, rectangle, uiState, foreColor, backColor, opacity, textRectangle, glyphRectangle);
        }

        public override void PaintColumnHeader(Graphics graphics, Rectangle rectangle, ColumnHeaderUIState uiState, Color foreColor, Color backColor, Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity, Rectangle textRectangle, Rectangle glyphRectangle)
        {
            m_activeTheme.PaintColumnHeader(graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity, textRectangle, glyphRectangle);
        }

        public override Margins ColumnHeaderFixedSplitter
        {
            get
            {
                // Returns the held theme's Margins unchanged with no caching, so the value callers
                // see changes whenever the subclass changes ActiveTheme, and the getter throws if
                // the held theme is null.
                return m_activeTheme.ColumnHeaderFixedSplitter;
            }
        }

        public override void PaintColumnHeaderFixedSplitter(Graphics graphics, Rectangle rectangle, ColumnHeaderUIState uiState, double opacity, Rectangle glyphRectangle)
        {
            // Splitter painting takes a trailing glyphRectangle after opacity, in the same
            // position as the row header.
            m_activeTheme.PaintColumnHeaderFixedSplitter(graphics, rectangle, uiState, opacity, glyphRectangle);
        }

        public override void PaintColumnHeaderFixedSplitter(Graphics graphics, Rectangle rectangle, ColumnHeaderUIState uiState, Color foreColor, Color backColor, double opacity, Rectangle glyphRectangle)
        {
            m_activeTheme.PaintColumnHeaderFixedSplitter(graphics, rectangle, uiState, foreColor, backColor, opacity, glyphRectangle);
        }

        public override void PaintColumnHeaderFixedSplitter(Graphics graphics, Rectangle rectangle, ColumnHeaderUIState uiState, Color foreColor, Color backColor, Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity, Rectangle glyphRectangle)
        {
            m_activeTheme.PaintColumnHeaderFixedSplitter(graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity, glyphRectangle);
        }

        public override void PaintColumnHeaderBackground(Graphics graphics, Rectangle rectangle, ColumnHeaderUIState uiState, double opacity)
        {
            // Column header background has the usual three shapes with opacity last, since there
            // are no trailing rectangles.
            m_activeTheme.PaintColumnHeaderBackground(graphics, rectangle, uiState, opacity);
        }

        public override void PaintColumnHeaderBackground(Graphics graphics, Rectangle rectangle, ColumnHeaderUIState uiState, Color foreColor, Color backColor, double opacity)
        {
            m_activeTheme.PaintColumnHeaderBackground(graphics, rectangle, uiState, foreColor, backColor, opacity);
        }

        public override void PaintColumnHeaderBackground(Graphics graphics, Rectangle rectangle, ColumnHeaderUIState uiState, Color foreColor, Color backColor, Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity)
        {
            m_activeTheme.PaintColumnHeaderBackground(graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity);
        }

        public override void PaintColumnHeaderPane(Graphics graphics, Rectangle rectangle, double opacity)
        {
            // The column header pane mirrors the row header pane: no UI state and three shapes.
            m_activeTheme.PaintColumnHeaderPane(graphics, rectangle, opacity);
        }

        public override void PaintColumnHeaderPane(Graphics graphics, Rectangle rectangle, Color foreColor, Color backColor, double opacity)
        {
            m_activeTheme.PaintColumnHeaderPane(graphics, rectangle, foreColor, backColor, opacity);
        }

        public override void PaintColumnHeaderPane(Graphics graphics, Rectangle rectangle, Color foreColor, Color backColor, Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity)
        {
            m_activeTheme.PaintColumnHeaderPane(graphics, rectangle, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity);
        }

        // Group.
        public override void PaintGroup(Graphics graphics, Rectangle rectangle, GroupUIState uiState, Color foreColor, Color backColor, Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity)
        {
            // Group overloads are declared from longest to shortest, the reverse of most families.
            // Declaration order has no effect, since overload resolution chooses by argument
            // types.
            m_activeTheme.PaintGroup(graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity);
        }

        public override void PaintGroup(Graphics graphics, Rectangle rectangle, GroupUIState uiState, Color foreColor, Color backColor, double opacity)
        {
            m_activeTheme.PaintGroup(graphics, rectangle, uiState, foreColor, backColor, opacity);
        }

        public override void PaintGroup(Graphics graphics, Rectangle rectangle, GroupUIState uiState, double opacity)
        {
            m_activeTheme.PaintGroup(graphics, rectangle, uiState, opacity);
        }

        // HelpButton.
        public override void PaintHelpGlyph(Graphics graphics, Rectangle rectangle, ButtonUIState state, double opacity)
        {
            // Help glyph and help button follow the close button layout: two glyph shapes, then
            // three button shapes and three background shapes.
            m_activeTheme.PaintHelpGlyph(graphics, rectangle, state, opacity);
        }

        public override void PaintHelpGlyph(Graphics graphics, Rectangle rectangle, ButtonUIState state, Color foreColor, Color backColor, double opacity)
        {
            m_activeTheme.PaintHelpGlyph(graphics, rectangle, state, foreColor, backColor, opacity);
        }

        public override void PaintHelpButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity)
        {
            m_activeTheme.PaintHelpButton(graphics, rectangle, uiState, opacity);
        }

        public override void PaintHelpButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity)
        {
            m_activeTheme.PaintHelpButton(graphics, rectangle, uiState, foreColor, backColor, opacity);
        }

        public override void PaintHelpButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity)
        {
            m_activeTheme.PaintHelpButton(graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity);
        }

        public override void PaintHelpButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity)
        {
            m_activeTheme.PaintHelpButtonBackground(graphics, rectangle, uiState, opacity);
        }

        public override void PaintHelpButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity)
        {
            m_activeTheme.PaintHelpButtonBackground(graphics, rectangle, uiState, foreColor, backColor, opacity);
        }

        public override void PaintHelpButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity)
        {
            m_activeTheme.PaintHelpButtonBackground(graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity);
        }

        // ComboBox.
        public override void PaintComboBox(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity, Rectangle textRectangle, Rectangle buttonRectangle)
        {
            // The combo box takes textRectangle and then buttonRectangle after opacity. As with
            // column headers, both are Rectangle, so only their positions bind each to its role.
            m_activeTheme.PaintComboBox(graphics, rectangle, uiState, opacity, textRectangle, buttonRectangle);
        }

        public override void PaintComboBox(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity, Rectangle textRectangle, Rectangle buttonRectangle)
        {
            m_activeTheme.PaintComboBox(graphics, rectangle, uiState, foreColor, backColor, opacity, textRectangle, buttonRectangle);
        }

        public override void PaintComboBox(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity, Rectangle textRectangle, Rectangle buttonRectangle)
        {
            m_activeTheme.PaintComboBox(graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity, textRectangle, buttonRectangle);
        }

        // ComboBoxButton.
        public override void PaintComboBoxButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity)
        {
            // The combo box button, its background, its borders and its glyph are separate members
            // on the held theme. Each takes the standard shapes, except that the glyph has no
            // image overload.
            m_activeTheme.PaintComboBoxButton(graphics, rectangle, uiState, opacity);
        }

        public override void PaintComboBoxButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity)
        {
            m_activeTheme.PaintComboBoxButton(graphics, rectangle, uiState, foreColor, backColor, opacity);
        }

        public override void PaintComboBoxButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity)
        {
            m_activeTheme.PaintComboBoxButton(graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity);
        }

        public override void PaintComboBoxButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity)
        {
            m_activeTheme.PaintComboBoxButtonBackground(graphics, rectangle, uiState, opacity);
        }

        public override void PaintComboBoxButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity)
        {
            m_activeTheme.PaintComboBoxButtonBackground(graphics, rectangle, uiState, foreColor, backColor, opacity);
        }

        public override void PaintComboBoxButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity)
        {
            m_activeTheme.PaintComboBoxButtonBackground(graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity);
        }

        // ComboBoxBorders.
        public override void PaintComboBoxBorders(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity)
        {
            // Borders use ButtonUIState like the button members, so the same state value type
            // drives both border and button painting.
            m_activeTheme.PaintComboBoxBorders(graphics, rectangle, uiState, opacity);
        }

        public override void PaintComboBoxBorders(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity)
        {
            m_activeTheme.PaintComboBoxBorders(graphics, rectangle, uiState, foreColor, backColor, opacity);
        }

        public override void PaintComboBoxBorders(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity)
        {
            m_activeTheme.PaintComboBoxBorders(graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity);
        }

        // Glyph.
        public override void PaintComboBoxGlyph(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity)
        {
            m_activeTheme.PaintComboBoxGlyph(graphics, rectangle, uiState, opacity);
        }

        public override void PaintComboBoxGlyph(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity)
        {
            m_activeTheme.PaintComboBoxGlyph(graphics, rectangle, uiState, foreColor, backColor, opacity);
        }

        // NormalGroup.
        public override void PaintNormalGroup(Graphics graphics, Rectangle rectangle, NormalGroupUIState uiState, Color foreColor, Color backColor, double opacity)
        {
            // NormalGroup takes NormalGroupUIState rather than GroupUIState, so it is a separate
            // family from PaintGroup even though the argument shapes match.
            m_activeTheme.PaintNormalGroup(graphics, rectangle, uiState, foreColor, backColor, opacity);
        }

        public override void PaintNormalGroup(Graphics graphics, Rectangle rectangle, NormalGroupUIState uiState, double opacity)
        {
            m_activeTheme.PaintNormalGroup(graphics, rectangle, uiState, opacity);
        }

        public override void PaintNormalGroup(Graphics graphics, Rectangle rectangle, NormalGroupUIState uiState, Color foreColor, Color backColor, Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity)
        {
            m_activeTheme.PaintNormalGroup(graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity);
        }

        // SpinUpButton.
        public override void PaintSpinUpButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity)
        {
            // The four spin buttons each have three shapes and map one to one onto held-theme
            // members named for the same direction.
            m_activeTheme.PaintSpinUpButton(graphics, rectangle, uiState, opacity);
        }

        public override void PaintSpinUpButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity)
        {
            m_activeTheme.PaintSpinUpButton(graphics, rectangle, uiState, foreColor, backColor, opacity);
        }

        public override void PaintSpinUpButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity)
        {
            m_activeTheme.PaintSpinUpButton(graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity);
        }

        // SpinDownButton.
        public override void PaintSpinDownButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity)
        {
            m_activeTheme.PaintSpinDownButton(graphics, rectangle, uiState, opacity);
        }

        public override void PaintSpinDownButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity)
        {
            m_activeTheme.PaintSpinDownButton(graphics, rectangle, uiState, foreColor, backColor, opacity);
        }

        public override void PaintSpinDownButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity)
        {
            m_activeTheme.PaintSpinDownButton(graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity);
        }

        // SpinLeftButton.
        public override void PaintSpinLeftButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity)
        {
            m_activeTheme.PaintSpinLeftButton(graphics, rectangle, uiState, opacity);
        }

        public override void PaintSpinLeftButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity)
        {
            m_activeTheme.PaintSpinLeftButton(graphics, rectangle, uiState, foreColor, backColor, opacity);
        }

        public override void PaintSpinLeftButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity)
        {
            m_activeTheme.PaintSpinLeftButton(graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity);
        }

        // SpinRightButton.
        public override void PaintSpinRightButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity)
        {
            m_activeTheme.PaintSpinRightButton(graphics, rectangle, uiState, opacity);
        }

        public override void PaintSpinRightButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity)
        {
            m_activeTheme.PaintSpinRightButton(graphics, rectangle, uiState, foreColor, backColor, opacity);
        }

        public override void PaintSpinRightButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity)
        {
            m_activeTheme.PaintSpinRightButton(graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity);
        }

        // SpinUpButtonBackground.
        public override void PaintSpinUpButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity)
        {
            // Spin backgrounds are declared up, right, left, down. File order has no effect, but
            // each direction still needs its own matching member on the held theme.
            m_activeTheme.PaintSpinUpButtonBackground(graphics, rectangle, uiState, opacity);
        }

        public override void PaintSpinUpButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity)
        {
            m_activeTheme.PaintSpinUpButtonBackground(graphics, rectangle, uiState, foreColor, backColor, opacity);
        }

        public override void PaintSpinUpButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity)
        {
            m_activeTheme.PaintSpinUpButtonBackground(graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity);
        }

        // SpinRightButtonBackground.
        public override void PaintSpinRightButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity)
        {
            m_activeTheme.PaintSpinRightButtonBackground(graphics, rectangle, uiState, opacity);
        }

        public override void PaintSpinRightButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity)
        {
            m_activeTheme.PaintSpinRightButtonBackground(graphics, rectangle, uiState, foreColor, backColor, opacity);
        }

        public override void PaintSpinRightButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity)
        {
            m_activeTheme.PaintSpinRightButtonBackground(graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity);
        }

        // SpinLeftButtonBackground.
        public override void PaintSpinLeftButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity)
        {
            m_activeTheme.PaintSpinLeftButtonBackground(graphics, rectangle, uiState, opacity);
        }

        public override void PaintSpinLeftButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity)
        {
            m_activeTheme.PaintSpinLeftButtonBackground(graphics, rectangle, uiState, foreColor, backColor, opacity);
        }

        public override void PaintSpinLeftButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity)
        {
            m_activeTheme.PaintSpinLeftButtonBackground(graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity);
        }

        // SpinDownButtonBackground.
        public override void PaintSpinDownButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity)
        {
            m_activeTheme.PaintSpinDownButtonBackground(graphics, rectangle, uiState, opacity);
        }

        public override void PaintSpinDownButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity)
        {
            m_activeTheme.PaintSpinDownButtonBackground(graphics, rectangle, uiState, foreColor, backColor, opacity);
        }

        public override void PaintSpinDownButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity)
        {
            m_activeTheme.PaintSpinDownButtonBackground(graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity);
        }

        // SpinUpGlyph.
        public override void PaintSpinUpGlyph(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity)
        {
            // Spin glyphs have two shapes each, with optional colors and no image.
            m_activeTheme.PaintSpinUpGlyph(graphics, rectangle, uiState, opacity);
        }

        public override void PaintSpinUpGlyph(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity)
        {
            m_activeTheme.PaintSpinUpGlyph(graphics, rectangle, uiState, foreColor, backColor, opacity);
        }

        // SpinDownGlyph.
        public override void PaintSpinDownGlyph(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity)
        {
            m_activeTheme.PaintSpinDownGlyph(graphics, rectangle, uiState, opacity);
        }

        public override void PaintSpinDownGlyph(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity)
        {
            m_activeTheme.PaintSpinDownGlyph(graphics, rectangle, uiState, foreColor, backColor, opacity);
        }

        // SpinLeftGlyph.
        public override void PaintSpinLeftGlyph(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity)
        {
            m_activeTheme.PaintSpinLeftGlyph(graphics, rectangle, uiState, opacity);
        }

        public override void PaintSpinLeftGlyph(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity)
        {
            m_activeTheme.PaintSpinLeftGlyph(graphics, rectangle, uiState, foreColor, backColor, opacity);
        }

        // SpinRightGlyph.
        public override void PaintSpinRightGlyph(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity)
        {
            m_activeTheme.PaintSpinRightGlyph(graphics, rectangle, uiState, opacity);
        }

        public override void PaintSpinRightGlyph(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity)
        {
            m_activeTheme.PaintSpinRightGlyph(graphics, rectangle, uiState, foreColor, backColor, opacity);
        }

        // ScrollButton.
        public override void PaintScrollUpButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity)
        {
            // Scroll buttons are declared up, right, left, down, and each is forwarded with the
            // standard three shapes.
            m_activeTheme.PaintScrollUpButton(graphics, rectangle, uiState, opacity);
        }

        public override void PaintScrollUpButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity)
        {
            m_activeTheme.PaintScrollUpButton(graphics, rectangle, uiState, foreColor, backColor, opacity);
        }

        public override void PaintScrollUpButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity)
        {
            m_activeTheme.PaintScrollUpButton(graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity);
        }

        public override void PaintScrollRightButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity)
        {
            m_activeTheme.PaintScrollRightButton(graphics, rectangle, uiState, opacity);
        }

        public override void PaintScrollRightButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity)
        {
            m_activeTheme.PaintScrollRightButton(graphics, rectangle, uiState, foreColor, backColor, opacity);
        }

        public override void PaintScrollRightButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity)
        {
            m_activeTheme.PaintScrollRightButton(graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity);
        }

        public override void PaintScrollLeftButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity)
        {
            m_activeTheme.PaintScrollLeftButton(graphics, rectangle, uiState, opacity);
        }

        public override void PaintScrollLeftButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity)
        {
            m_activeTheme.PaintScrollLeftButton(graphics, rectangle, uiState, foreColor, backColor, opacity);
        }

        public override void PaintScrollLeftButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity)
        {
            m_activeTheme.PaintScrollLeftButton(graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity);
        }

        public override void PaintScrollDownButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity)
        {
            m_activeTheme.PaintScrollDownButton(graphics, rectangle, uiState, opacity);
        }

        public override void PaintScrollDownButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity)
        {
            m_activeTheme.PaintScrollDownButton(graphics, rectangle, uiState, foreColor, backColor, opacity);
        }

        public override void PaintScrollDownButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity)
        {
            m_activeTheme.PaintScrollDownButton(graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity);
        }

        // ScrollButtonBackground.
        public override void PaintScrollButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity)
        {
            // One background family serves all four scroll directions. No direction is passed, so
            // the held theme cannot tell the directions apart from these arguments.
            m_activeTheme.PaintScrollButtonBackground(graphics, rectangle, uiState, opacity);
        }

        public override void PaintScrollButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity)
        {
            m_activeTheme.PaintScrollButtonBackground(graphics, rectangle, uiState, foreColor, backColor, opacity);
        }

        public override void PaintScrollButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity)
        {
            m_activeTheme.PaintScrollButtonBackground(graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity);
        }

        // ScrollGlyph.
        public override void PaintScrollUpGlyph(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity)
        {
            // Scroll glyphs, unlike the scroll background, are split by direction, with two shapes
            // each.
            m_activeTheme.PaintScrollUpGlyph(graphics, rectangle, uiState, opacity);
        }

        public override void PaintScrollUpGlyph(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity)
        {
            m_activeTheme.PaintScrollUpGlyph(graphics, rectangle, uiState, foreColor, backColor, opacity);
        }

        public override void PaintScrollDownGlyph(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity)
        {
            m_activeTheme.PaintScrollDownGlyph(graphics, rectangle, uiState, opacity);
        }

        public override void PaintScrollDownGlyph(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity)
        {
            m_activeTheme.PaintScrollDownGlyph(graphics, rectangle, uiState, foreColor, backColor, opacity);
        }

        public override void PaintScrollLeftGlyph(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity)
        {
            m_activeTheme.PaintScrollLeftGlyph(graphics, rectangle, uiState, opacity);
        }

        public override void PaintScrollLeftGlyph(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity)
        {
            m_activeTheme.PaintScrollLeftGlyph(graphics, rectangle, uiState, foreColor, backColor, opacity);
        }

        public override void PaintScrollRightGlyph(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity)
        {
            m_activeTheme.PaintScrollRightGlyph(graphics, rectangle, uiState, opacity);
        }

        public override void PaintScrollRightGlyph(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity)
        {
            m_activeTheme.PaintScrollRightGlyph(graphics, rectangle, uiState, foreColor, backColor, opacity);
        }

        // VerticalScrollBar.
        public override void PaintVerticalScrollBar(Graphics graphics, Rectangle rectangle, ScrollBarUIState uiState, double opacity, Rectangle upButtonRectangle, Rectangle upShaftRectangle, Rectangle thumbRectangle, Rectangle downShaftRectangle, Rectangle downButtonRectangle)
        {
            // The vertical scroll bar passes five rectangles after opacity, in top-to-bottom
            // order: up button, upper shaft, thumb, lower shaft, down button. All five share one
            // type, so their position is the only thing tying each region to its role. The held
            // theme receives them unchanged, and nothing here checks that they lie inside
            // rectangle.
            m_activeTheme.PaintVerticalScrollBar(graphics, rectangle, uiState, opacity, upButtonRectangle, upShaftRectangle, thumbRectangle, downShaftRectangle, downButtonRectangle);
        }

        public override void PaintVerticalScrollBar(Graphics graphics, Rectangle rectangle, ScrollBarUIState uiState, Color foreColor, Color backColor, double opacity, Rectangle upButtonRectangle, Rectangle upShaftRectangle, Rectangle thumbRectangle, Rectangle downShaftRectangle, Rectangle downButtonRectangle)
        {
            m_activeTheme.PaintVerticalScrollBar(graphics, rectangle, uiState, foreColor, backColor, opacity, upButtonRectangle, upShaftRectangle, thumbRectangle, downShaftRectangle, downButtonRectangle);
        }

        // HorizontalScrollBar.
        public override void PaintHorizontalScrollBar(Graphics graphics, Rectangle rectangle, ScrollBarUIState uiState, double opacity, Rectangle leftButtonRectangle, Rectangle leftShaftRectangle, Rectangle thumbRectangle, Rectangle rightShaftRectangle, Rectangle rightButtonRectangle)
        {
            // The horizontal variant uses left-to-right order: left button, left shaft, thumb,
            // right shaft, right button. Neither scroll bar has an image overload in this class.
            m_activeTheme.PaintHorizontalScrollBar(graphics, rectangle, uiState, opacity, leftButtonRectangle, leftShaftRectangle, thumbRectangle, rightShaftRectangle, rightButtonRectangle);
        }

        public override void PaintHorizontalScrollBar(Graphics graphics, Rectangle rectangle, ScrollBarUIState uiState, Color foreColor, Color backColor, double opacity, Rectangle leftButtonRectangle, Rectangle leftShaftRectangle, Rectangle thumbRectangle, Rectangle rightShaftRectangle, Rectangle rightButtonRectangle)
        {
            m_activeTheme.PaintHorizontalScrollBar(graphics, rectangle, uiState, foreColor, backColor, opacity, leftButtonRectangle, leftShaftRectangle, thumbRectangle, rightShaftRectangle, rightButtonRectangle);
        }

        // TextBoxBorders.
        public override void PaintTextBoxBorders(Graphics graphics, Rectangle rectangle, TextBoxUIState uiState, Color foreColor, Color backColor, double opacity)
        {
            // Text box borders have only the colors and state-only shapes in this class, declared
            // colors first.
            m_activeTheme.PaintTextBoxBorders(graphics, rectangle, uiState, foreColor, backColor, opacity);
        }

        public override void PaintTextBoxBorders(Graphics graphics, Rectangle rectangle, TextBoxUIState uiState, double opacity)
        {
            // State-only form; TextBoxUIState is its own type, separate from the button state used
            // by the combo box borders.
            m_activeTheme.PaintTextBoxBorders(graphics, rectangle, uiState, opacity);
        }

        // ToolBarButton.
        public override void PaintToolBarButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity)
        {
            // The tool bar button uses the standard three shapes.
            m_activeTheme.PaintToolBarButton(graphics, rectangle, uiState, opacity);
        }

        public override void PaintToolBarButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity)
        {
            m_activeTheme.PaintToolBarButton(graphics, rectangle, uiState, foreColor, backColor, opacity);
        }

        public override void PaintToolBarButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity)
        {
            m_activeTheme.PaintToolBarButton(graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity);
        }

        public override void PaintTree(Graphics graphics, Rectangle rectangle, TreeUIState uiState, Color foreColor, Color backColor, double opacity)
        {
            // Tree painting takes TreeUIState and has no image overload here; like every other
            // member, it depends on m_activeTheme being set.
            m_activeTheme.PaintTree(graphics, rectangle, uiState, foreColor, backColor, opacity);
        }

        public override void PaintTree(Graphics graphics, Rectangle rectangle, TreeUIState uiState, double opacity)
        {
            // Last forwarding member. Any member Theme adds later is not routed through the held
            // theme unless it is overridden here in the same way.
            m_activeTheme.PaintTree(graphics, rectangle, uiState, opacity);
        }

        /// <summary>
        /// Refreshes this theme from the system colors and passes the change on. EditorBrowsable
        /// Never hides the method from code completion but does not stop callers. The first
        /// StrongNameIdentityPermission is a link demand on the immediate caller, and the second is
        /// an inheritance demand on any class that derives from this one. Both name the same public
        /// key, so under code access security they are satisfied by code carrying that strong-name
        /// identity.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [StrongNameIdentityPermission(SecurityAction.LinkDemand, PublicKey = "002400000480000094000000060200000024000052534131000400000100010071E9D3E8FB4B521B04EA8F76D94C5FE657793FF51E88DD9DD1AD6D056525454770A74B63478A1B63ED2AD979E65BEE25DE44BA686242CE430F0C7DF1475C18BEB5467555F740961A969E5E411CA4567C73B471F32815041356C9A106309D46EF9F232CB4BB0B0746475B5DB8CE1D4FCF17D99A80A0F7205DFD03D43B109583C2")]
        [StrongNameIdentityPermission(SecurityAction.InheritanceDemand, PublicKey = "002400000480000094000000060200000024000052534131000400000100010071E9D3E8FB4B521B04EA8F76D94C5FE657793FF51E88DD9DD1AD6D056525454770A74B63478A1B63ED2AD979E65BEE25DE44BA686242CE430F0C7DF1475C18BEB5467555F740961A969E5E411CA4567C73B471F32815041356C9A106309D46EF9F232CB4BB0B0746475B5DB8CE1D4FCF17D99A80A0F7205DFD03D43B109583C2")]
        public virtual void AdjustToSystemColors()
        {
            // Locks on the instance itself, so Reset and the nested adjustment do not interleave
            // with another thread calling this method on the same object. Outside code that also
            // locks this instance contends for the same monitor.
            lock (this)
            {
                // Reset runs first, so this theme's own values are refreshed before the held theme
                // is touched; the held theme is refreshed only by the nested call below.
                this.Reset();

                // The held theme is adjusted only when the cast succeeds, meaning it is itself an
                // AdaptiveTheme. A plain Theme, or a null field as during construction, yields
                // null and is skipped.
                AdaptiveTheme adaptiveTheme = this.ActiveTheme as AdaptiveTheme;

                // With the base implementation, an adaptive theme holding another adaptive theme
                // runs in this order: outer Reset, inner Reset, inner OnThemeChanged, outer
                // OnThemeChanged. The inner lock is taken while the outer one is still held.
                if (adaptiveTheme != null)
                    adaptiveTheme.AdjustToSystemColors();
            }

            // Called after the lock is released, so whatever OnThemeChanged runs does not execute
            // while this instance's monitor is held. EventArgs.Empty is used because no details
            // about the change are passed.
            this.OnThemeChanged(EventArgs.Empty);
        }

        #endregion

    }
}
