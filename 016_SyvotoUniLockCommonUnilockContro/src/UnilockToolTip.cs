/*
 * Draws a small owner-painted tooltip that renders into an off-screen buffer and copies that
 * buffer to the screen in OnPaint. The text, font, size and SizeMode setters call TooltipSize,
 * which in Text mode measures the text and resizes the control; any resize reallocates the buffer
 * through the Resize handler. Show makes the control visible and repaints it. Depending on
 * SizeMode, OnPaint draws one centered string, one measured text block, a line per
 * SecurityLevelType, or the text split into lines, with the last two going through AddMultiLine.
 */
using System;
using System.Collections.Generic;

using System.Drawing;
using System.Windows.Forms;

using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockControls.DrawingTools;

namespace Syvoto.UniLock.Common.UnilockControls
{
  public class UnilockToolTip : System.Windows.Forms.Control
  {
    /// <summary>
    /// Read only by AddMultiLine: TextFormatFlags.Right puts each line against the right edge, and
    /// any other value starts it at x = 0.
    /// </summary>
    public TextFormatFlags TextAlign;
    /// <summary>
    /// Points at the back buffer's Graphics after each allocation; OnPaint and TooltipSize read the
    /// buffer directly instead.
    /// </summary>
    public Graphics theGraphics;

    private BufferedGraphicsContext m_GraphicManager;
    private BufferedGraphics m_ManagedBackBuffer;

    private readonly StringFormat m_Formatting = new StringFormat();
    private Font m_TooltipFont = new Font("Tahoma", 8.25f);
    /// <summary>
    /// Starting size 33 x 14; in Text mode TooltipSize overwrites it with the measured size.
    /// </summary>
    private Size m_TooltipSize = new Size(33, 14);
    private string m_TooltipText = "";
    private Point m_TooltipPoint = new Point(0, 0);
    private const bool SHOW_STATE = true;

    public static Color SelectColor = Color.FromArgb(245, 175, 160);
    public static Color HighLightColor = Color.FromArgb(255, 192, 111);
    public static Color GreyedColor = Color.Gainsboro;
    public static Color GreyedTextColor = Color.DarkGray;

    private ToolTipSizeMode m_SizeMode;

    private System.ComponentModel.IContainer components;

    public bool DrawLevels;

    #region Public Methods

    public UnilockToolTip()
    {
      BackColor = HighLightColor;
      ForeColor =                           Color.Black;
      Size = m_TooltipSize;

      m_Formatting.Alignment = 
        StringAlignment.Center;

      // Opaque and AllPaintingInWmPaint, together with the empty OnPaintBackground, leave every
      // pixel to OnPaint, which fills the whole area first.
      SetStyle(ControlStyles.Opaque, true);
      SetStyle(ControlStyles.SupportsTransparentBackColor, true);
      SetStyle(ControlStyles.UserPaint, true);
      SetStyle(ControlStyles.AllPaintingInWmPaint, true);
      SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

      InitializeComponent();

      // The buffer is one pixel larger than the control in each direction, 34 x 15 at the default
      // size. If no manager is available, no buffer is allocated.
      if (InitalizeGraphicManager())
      {
        m_GraphicManager.MaximumBuffer =
          new Size(Width + 1, Height + 1);

        m_ManagedBackBuffer =
          m_GraphicManager.Allocate
            (CreateGraphics(), ClientRectangle);

        theGraphics =
          m_ManagedBackBuffer.Graphics;
      }

      // Hidden until one of the Show overloads runs.
      Visible = false;

      // This is a static event, so the back buffer is released on application exit even if the
      // control is never disposed.
      Application.ApplicationExit += 
        MemoryCleanup;
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Reuses the manager once it is set. When BufferedGraphicsManager.Current yields null, it logs
    /// a trace error and returns false, and callers then skip allocation.
    /// </summary>
    private bool InitalizeGraphicManager()
    {
      if (m_GraphicManager == null)
        m_GraphicManager = BufferedGraphicsManager.Current;

      var graphicManagerIsReady =
        m_GraphicManager != null;

      if (!graphicManagerIsReady)
      {
        SyvotoTrace.Tracer.TraceError
          (DebugInfo.GetMethodInfo("Unable to initalize GraphicManager"));
      }

      return graphicManagerIsReady;
    }

    #endregion

    #region Public Properties
    public Font ToolTipFont
    {
      get => m_TooltipFont;
      set
      {
        m_TooltipFont = value;
        TooltipSize();
      }
    }

    public Size ToolTipSize
    {
      get => m_TooltipSize;
      set
      {
        m_TooltipSize = value;
        TooltipSize();
      }
    }
    public string ToolTipText
    {
      get => m_TooltipText;
      set
      {
        // Only a changed text triggers TooltipSize, so repeated Show calls with the same text do
        // not re-measure.
        if (value != m_TooltipText)
        {
          m_TooltipText = value;

          TooltipSize();
        }
      }
    }

    [System.ComponentModel.Category("UnilockToolTip Attributes")]
    [System.ComponentModel.Description("ToolTipPoint")]
    public Point ToolTipPoint
    {
      get => m_TooltipPoint;
      set
      {
        // Stores the point and moves the control there in one assignment.
        Location = m_TooltipPoint = value;
      }
    }

    public ToolTipSizeMode SizeMode
    {
      get => m_SizeMode;

      set
      {
        m_SizeMode = value;
        TooltipSize();
      }
    }
    #endregion

    #region Methods
    /// <summary>
    /// Invalidate only schedules the repaint; OnPaint draws nothing while the control is hidden.
    /// </summary>
    public void Show()
    {
      if (!Visible) 
        Visible = true;

      if (Visible)     
        Invalidate();
    }

    /// <summary>
    /// The paint arguments are not used.
    /// </summary>
    public void Show(PaintEventArgs e)
    {
      Show();
    }

    public void Show(string theText, Point thePoint)
    {
      ToolTipText = theText;
      ToolTipPoint = thePoint;
      Show();
    }

    /// <summary>
    /// Fixed leaves the control size alone, Free and MultiLine copy m_TooltipSize to Size, and Text
    /// measures the text first.
    /// </summary>
    protected void TooltipSize()
    {
      switch (m_SizeMode)
      {
        case ToolTipSizeMode.Fixed:
          break;

        case ToolTipSizeMode.Text:
          // Used for messagee only so far...
          var graphics = m_ManagedBackBuffer.Graphics;
          // Measures the text using the current size as the proposed size and the back buffer's
          // Graphics, so the buffer must already be allocated. A measured 40 x 13 becomes 40 x 16,
          // and the width is kept at least 1. Setting Size raises Resize, which reallocates the
          // buffer before Refresh repaints.
          m_TooltipSize = TextRenderer.MeasureText(graphics, m_TooltipText, m_TooltipFont, m_TooltipSize, TextFormatFlags.Default);
          m_TooltipSize.Height += 3;
          m_TooltipSize.Width = Math.Max(m_TooltipSize.Width, 1);
          Size = m_TooltipSize;
          Refresh();
          break;

        case ToolTipSizeMode.Free:
          Size = m_TooltipSize;
          break;

        case ToolTipSizeMode.MultiLine:
          Size = m_TooltipSize;
          break;

        default:
          break;
      }
    }
    #endregion

    #region Drawing
    protected override void OnPaint(PaintEventArgs pe)
    {
      // Running y position for MultiLine mode; each line moves down by its measured height plus
      // 4 pixels.
      int y2 = 0;
      Size theTextSize = new Size(0, 0);

      if (Visible)
      {
        // Get the initialized graphics object
        var theGraphics =
          m_ManagedBackBuffer.Graphics;

        using (var solidBrush = new ULSolidBrush())
        {
          theGraphics.FillRectangle
            (solidBrush.Get(BackColor),
              0, 0, Width, Height);

          // This second fill uses the brush's parameterless colour. The border drawn after it uses
          // Width - 1 and Height - 1 so its right and bottom edges fall inside the control.
          theGraphics.FillRectangle
            (solidBrush.Get(),
              0, 0, Width, Height);

          // control border
          using (var pen = new ULPen())
            theGraphics.DrawRectangle
              (pen.Get(ForeColor),
              0, 0, Width - 1, Height - 1);


          switch (SizeMode)
          {
            case ToolTipSizeMode.Fixed:
              // Center alignment draws the string centered on x = Width / 2 + 1, which is 17 at
              // the default width of 33.
              theGraphics.DrawString
                      (m_TooltipText, m_TooltipFont,
                      solidBrush.Get(ForeColor),
                      Width / 2 + 1, 0, m_Formatting);
              break;

            case ToolTipSizeMode.Text:  // (Only used for displaying messages)
              TextRenderer.DrawText
                      (theGraphics, m_TooltipText, m_TooltipFont,
                      new Point(0, 1), ForeColor, TextFormatFlags.Default);
              break;

            case ToolTipSizeMode.Free:
              // Draws one line per SecurityLevelType, each centered on the y that
              // ULLevelEvent.EventYPos gives for the control height; the tooltip text is not used
              // here.
              foreach (SecurityLevelType tmpLevelType in Enum.GetValues(typeof(SecurityLevelType)))
              {
                y2 = ULLevelEvent.EventYPos(tmpLevelType, Height);
                string tmpText = ULLevelEventDescription.GetLongText(tmpLevelType);
                AddMultiLine(theGraphics, y2, tmpText);
              }

              break;

            case ToolTipSizeMode.MultiLine:

              List<string> theLines = new List<string>(m_TooltipText.Split('\r'));

              foreach (string theLine in theLines)
              {
                string tmpText = theLine.Trim();
                theTextSize = TextRenderer.MeasureText(theGraphics, tmpText, m_TooltipFont);
                y2 += theTextSize.Height + 4;
                AddMultiLine(theGraphics, y2, tmpText);
              }
              break;
          }
        }

        // The buffer is copied to the screen after base.OnPaint, so anything Paint subscribers
        // draw onto pe.Graphics is covered by the buffer image.
        base.OnPaint(pe);

        // Blast the off-screen image to the visible screen using the PaintEventArgs graphics object.
        m_ManagedBackBuffer.Render(pe.Graphics);
      }
    }

    private void AddMultiLine(Graphics graphics, int y2, string lineText)
    {
      using (Font multiLineFont = new Font("Tahoma", 8.25f))
      {
        // Uses its own Tahoma 8.25 font rather than ToolTipFont and measures with TextAlign. The
        // line is placed so its vertical middle lands on y2; for example, a height of 13 at y2 =
        // 17 gives a top of 11.
        Size lineSize = TextRenderer.MeasureText(lineText, multiLineFont, new Size(30, 16), TextAlign);

        Point pos;

        switch (TextAlign)
        {
          case TextFormatFlags.Right:
            pos = new Point(Width - lineSize.Width, y2 - lineSize.Height / 2);
            break;
          default:
            pos = new Point(0, y2 - lineSize.Height / 2);
            break;
        }
        TextRenderer.DrawText(graphics, lineText, multiLineFont, pos, ForeColor);
      }
    }

    #endregion

    #region EventHandlers

    protected override void OnPaintBackground(PaintEventArgs e)
    {
    }

    private void MemoryCleanup(object sender, EventArgs e)
    {
      if (m_ManagedBackBuffer != null)
      {
        m_ManagedBackBuffer.Dispose();
      }
    }

    /// <summary>
    /// Replaces the buffer on every resize so it matches the new size plus one pixel; Text mode in
    /// TooltipSize relies on this.
    /// </summary>
    private void UnilockToolTip_Resize(object sender, EventArgs e)
    {
      if (m_ManagedBackBuffer != null) 
        m_ManagedBackBuffer.Dispose();

      if (InitalizeGraphicManager())
      {
        m_GraphicManager.MaximumBuffer = new Size(Width + 1, Height + 1);
        m_ManagedBackBuffer = m_GraphicManager.Allocate(CreateGraphics(), ClientRectangle);
        theGraphics = m_ManagedBackBuffer.Graphics;
      }
    }
    #endregion

    #region Component Designer generated code

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      SuspendLayout();
      // 
      // UnilockToolTip
      // 
      Cursor = Cursors.Hand;
      ForeColor = SystemColors.ControlText;
      Resize += new EventHandler(this.UnilockToolTip_Resize);
      ResumeLayout(false);
    }

    #endregion
  }
}
