// Stand-in for Dundas Chart for .NET (WinForms): the chart control. It draws its titles, the first
// chart area with its axes and grid, and every series (columns, bars, lines, step lines), on screen
// and when printed.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace Dundas.Charting.WinControl
{
    /// <summary>
    /// StackedBar series are drawn side by side like Bar series, not stacked end to end as the
    /// library draws them.
    /// </summary>
    public class Chart : Control, ISupportInitialize
    {
        private static readonly Color[] SeaGreenPalette =
            { Color.SeaGreen, Color.MediumAquamarine, Color.SteelBlue, Color.DarkCyan, Color.CadetBlue, Color.MediumSeaGreen };

        public Chart()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                     ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            ChartAreas.Owner = this;
            Legends.Owner = this;
            Titles.Owner = this;
            Series.Owner = this;
            Printing = new PrintingManager(this);
        }

        public Color BackGradientEndColor { get; set; } = Color.Empty;
        public GradientType BackGradientType { get; set; }
        public Color BorderLineColor { get; set; } = Color.Empty;
        public BorderSkin BorderSkin { get; } = new BorderSkin();
        public ChartColorPalette Palette { get; set; }
        public bool SoftShadows { get; set; } = true;
        public ChartElementCollection<ChartArea> ChartAreas { get; } = new ChartElementCollection<ChartArea>();
        public ChartElementCollection<Legend> Legends { get; } = new ChartElementCollection<Legend>();
        public ChartElementCollection<Title> Titles { get; } = new ChartElementCollection<Title>();
        public SeriesCollection Series { get; } = new SeriesCollection();
        public PrintingManager Printing { get; }

        public void BeginInit() { }
        public void EndInit() { Invalidate(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Draw(e.Graphics, ClientRectangle);
        }

        private static void Fill(Graphics g, Rectangle r, Color start, Color end, GradientType type)
        {
            if (r.Width <= 0 || r.Height <= 0 || start.IsEmpty)
                return;
            if (type == GradientType.None || end.IsEmpty)
            {
                using (var b = new SolidBrush(start)) g.FillRectangle(b, r);
                return;
            }
            float angle = type == GradientType.LeftRight ? 0f : type == GradientType.DiagonalLeft ? 45f
                        : type == GradientType.DiagonalRight ? 135f : 90f;
            using (var b = new LinearGradientBrush(r, start, end, angle))
            {
                if (type == GradientType.VerticalCenter)
                    b.SetBlendTriangularShape(0.5f);
                g.FillRectangle(b, r);
            }
        }

        private Color SeriesColor(Series s, int index)
        {
            if (!s.Color.IsEmpty)
                return s.Color;
            return Palette == ChartColorPalette.SeaGreen ? SeaGreenPalette[index % SeaGreenPalette.Length]
                   : ColorTranslator.FromWin32(0x4080C0 + index * 0x203040);
        }

        /// <summary>Draws the whole chart into the given rectangle.</summary>
        internal void Draw(Graphics g, Rectangle bounds)
        {
            // The chart's SoftShadows and each series' ShadowOffset are never read here, so no
            // shadows are drawn, unlike the library, which draws a series shadow when ShadowOffset
            // is above zero.
            g.SmoothingMode = SmoothingMode.AntiAlias;
            var r = bounds;
            if (BorderSkin.SkinStyle != BorderSkinStyle.None)
            {
                Fill(g, r, BorderSkin.PageColor, Color.Empty, GradientType.None);
                r.Inflate(-4, -4);
                Fill(g, r, BorderSkin.FrameBackColor, BorderSkin.FrameBackGradientEndColor, GradientType.TopBottom);
                r.Inflate(-8, -8);
            }
            Fill(g, r, BackColor, BackGradientEndColor, BackGradientType);
            if (!BorderLineColor.IsEmpty)
                using (var p = new Pen(BorderLineColor)) g.DrawRectangle(p, r.X, r.Y, r.Width - 1, r.Height - 1);
            r.Inflate(-6, -6);

            // Titles, top down in list order.
            foreach (var title in Titles)
            {
                var size = g.MeasureString(title.Text, Font, r.Width);
                var align = (title.Alignment & (ContentAlignment.TopLeft | ContentAlignment.MiddleLeft | ContentAlignment.BottomLeft)) != 0 ? StringAlignment.Near
                          : (title.Alignment & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0 ? StringAlignment.Far
                          : StringAlignment.Center;
                using (var sf = new StringFormat { Alignment = align })
                using (var b = new SolidBrush(ForeColor))
                    g.DrawString(title.Text, Font, b, new RectangleF(r.X, r.Y, r.Width, size.Height), sf);
                r = Rectangle.FromLTRB(r.Left, r.Top + (int)size.Height + 2, r.Right, r.Bottom);
            }

            // Legend on the right.
            var legend = Legends.FirstOrDefault();
            if (legend != null && legend.Enabled && Series.Count > 0)
            {
                int width = (int)Series.Max(s => g.MeasureString(s.Name, Font).Width) + 24;
                var lr = new Rectangle(r.Right - width, r.Top, width, Series.Count * (Font.Height + 4) + 4);
                Fill(g, lr, legend.BackColor, Color.Empty, GradientType.None);
                if (!legend.BorderColor.IsEmpty)
                    using (var p = new Pen(legend.BorderColor)) g.DrawRectangle(p, lr);
                for (int i = 0; i < Series.Count; i++)
                {
                    int y = lr.Top + 4 + i * (Font.Height + 4);
                    using (var b = new SolidBrush(SeriesColor(Series[i], i))) g.FillRectangle(b, lr.Left + 4, y + 2, 12, Font.Height - 4);
                    using (var b = new SolidBrush(ForeColor)) g.DrawString(Series[i].Name, Font, b, lr.Left + 20, y);
                }
                r = Rectangle.FromLTRB(r.Left, r.Top, r.Right - width - 4, r.Bottom);
            }

            if (ChartAreas.Count > 0)
                DrawArea(g, ChartAreas[0], r);
        }

        private void DrawArea(Graphics g, ChartArea area, Rectangle r)
        {
            bool bars = Series.Any(s => s.Type == SeriesChartType.Bar || s.Type == SeriesChartType.StackedBar);
            var points = Series.SelectMany(s => s.Points).ToList();
            // The value axis always starts at zero and ends at the largest first Y value, at least
            // 1, rounded up to a whole step. The library's automatic scale can start above zero or
            // go below it. Here a negative value gives a bar or column of negative size, which the
            // size check further down skips, so it is not drawn.
            double max = points.Count == 0 ? 1 : Math.Max(1, points.Max(p => p.YValues.Length > 0 ? p.YValues[0] : 0));
            double step = Math.Pow(10, Math.Floor(Math.Log10(max)));
            if (max / step < 2) step /= 5; else if (max / step < 5) step /= 2;
            max = Math.Ceiling(max / step) * step;
            int count = Series.Count == 0 ? 0 : Series.Max(s => s.Points.Count);
            string[] labels = new string[count];
            foreach (var s in Series)
                for (int i = 0; i < s.Points.Count; i++)
                    if (labels[i] == null)
                        labels[i] = s.Points[i].AxisLabel.Length > 0 ? s.Points[i].AxisLabel : s.Points[i].XValue.ToString();

            // Room for the value labels, the axis titles and the category labels.
            var valueAxis = bars ? area.AxisX : area.AxisY;
            var categoryAxis = bars ? area.AxisY : area.AxisX;
            int valueWidth = (int)g.MeasureString(max.ToString(), Font).Width + 4;
            int labelSize = labels.Length == 0 ? Font.Height : (int)labels.Max(l => g.MeasureString(l, Font).Width) + 4;
            bool rotate = !bars && categoryAxis.LabelsAutoFit && categoryAxis.LabelsAutoFitStyle == LabelsAutoFitStyle.LabelsAngleStep45
                          && count > 0 && labelSize * count / Math.Max(1, categoryAxis.Interval) > r.Width;
            int titleSize = string.IsNullOrEmpty(area.AxisY.Title) ? 0 : Font.Height + 2;
            Rectangle plot = bars
                ? Rectangle.FromLTRB(r.Left + titleSize + labelSize, r.Top + 4, r.Right - 8, r.Bottom - Font.Height - 4)
                : Rectangle.FromLTRB(r.Left + titleSize + valueWidth, r.Top + 4, r.Right - 8,
                                     r.Bottom - (rotate ? (int)(labelSize * 0.75) : Font.Height + 4));
            if (plot.Width <= 0 || plot.Height <= 0)
                return;
            Fill(g, plot, area.BackColor, Color.Empty, GradientType.None);

            using (var gridPen = new Pen(valueAxis.MajorGrid.LineColor))
            using (var textBrush = new SolidBrush(ForeColor))
            {
                for (double v = 0; v <= max + step / 2; v += step)
                {
                    float pos = (float)(v / max);
                    if (bars)
                    {
                        float x = plot.Left + pos * plot.Width;
                        g.DrawLine(gridPen, x, plot.Top, x, plot.Bottom);
                        g.DrawString(v.ToString(), Font, textBrush, x - valueWidth / 2f, plot.Bottom + 2);
                    }
                    else
                    {
                        float y = plot.Bottom - pos * plot.Height;
                        g.DrawLine(gridPen, plot.Left, y, plot.Right, y);
                        g.DrawString(v.ToString(), Font, textBrush, plot.Left - valueWidth, y - Font.Height / 2f);
                    }
                }

                // Category labels: every Interval-th point, starting at IntervalOffset (1-based).
                double interval = categoryAxis.Interval > 0 ? categoryAxis.Interval : 1;
                float slot = count == 0 ? 0 : (bars ? plot.Height : plot.Width) / (float)count;
                for (int i = 0; i < count; i++)
                {
                    double n = i + 1 - (categoryAxis.IntervalOffset > 0 ? categoryAxis.IntervalOffset : 1);
                    if (n < 0 || Math.Abs(n % interval) > 1e-9)
                        continue;
                    float center = (bars ? plot.Top : plot.Left) + slot * (i + 0.5f);
                    if (bars)
                        g.DrawString(labels[i], Font, textBrush, plot.Left - labelSize, center - Font.Height / 2f);
                    else if (rotate)
                    {
                        var state = g.Save();
                        g.TranslateTransform(center, plot.Bottom + 2);
                        g.RotateTransform(-45);
                        using (var sf = new StringFormat { Alignment = StringAlignment.Far })
                            g.DrawString(labels[i], Font, textBrush, 0, 0, sf);
                        g.Restore(state);
                    }
                    else
                        using (var sf = new StringFormat { Alignment = StringAlignment.Center })
                            g.DrawString(labels[i], Font, textBrush, center, plot.Bottom + 2, sf);
                }

                // The X axis title is never drawn, and the Y axis title is always drawn rotated at
                // the left, even for bar charts, where the library puts the Y axis along the
                // bottom.
                if (titleSize > 0)
                {
                    var state = g.Save();
                    g.TranslateTransform(r.Left, plot.Top + plot.Height / 2f);
                    g.RotateTransform(-90);
                    using (var sf = new StringFormat { Alignment = StringAlignment.Center })
                        g.DrawString(area.AxisY.Title, Font, textBrush, 0, 0, sf);
                    g.Restore(state);
                }

                // The series, side by side within each category slot for columns and bars.
                int barSeries = Series.Count(s => s.Type != SeriesChartType.Line && s.Type != SeriesChartType.StepLine);
                int barIndex = 0;
                for (int si = 0; si < Series.Count; si++)
                {
                    var s = Series[si];
                    var color = SeriesColor(s, si);
                    if (s.Type == SeriesChartType.Line || s.Type == SeriesChartType.StepLine)
                    {
                        // Points are placed by their index in the category slots, and XValue is
                        // never used, whereas the library positions points by their numeric or
                        // date X values.
                        var pts = s.Points.Select((p, i) => new PointF(plot.Left + slot * (i + 0.5f),
                            plot.Bottom - (float)((p.YValues.Length > 0 ? p.YValues[0] : 0) / max) * plot.Height)).ToList();
                        if (s.Type == SeriesChartType.StepLine)
                            for (int i = pts.Count - 1; i > 0; i--)
                                pts.Insert(i, new PointF(pts[i].X, pts[i - 1].Y));
                        if (pts.Count > 1)
                            using (var p = new Pen(color, Math.Max(1, s.BorderWidth))) g.DrawLines(p, pts.ToArray());
                        continue;
                    }
                    float width = slot * 0.8f / Math.Max(1, barSeries);
                    for (int i = 0; i < s.Points.Count; i++)
                    {
                        float length = (float)((s.Points[i].YValues.Length > 0 ? s.Points[i].YValues[0] : 0) / max);
                        float start = slot * (i + 0.1f) + width * barIndex;
                        var rect = bars
                            ? new RectangleF(plot.Left, plot.Top + start, length * plot.Width, width)
                            : new RectangleF(plot.Left + start, plot.Bottom - length * plot.Height, width, length * plot.Height);
                        if (rect.Width < 1 || rect.Height < 1)
                            continue;
                        if (s.BackGradientEndColor.IsEmpty || s.BackGradientType == GradientType.None)
                            using (var b = new SolidBrush(color)) g.FillRectangle(b, rect);
                        else
                            using (var b = new LinearGradientBrush(rect, color, s.BackGradientEndColor, bars ? 90f : 0f))
                            {
                                if (s.BackGradientType == GradientType.VerticalCenter)
                                    b.SetBlendTriangularShape(0.5f);
                                g.FillRectangle(b, rect);
                            }
                    }
                    barIndex++;
                }
            }
            using (var p = new Pen(area.BorderColor)) g.DrawRectangle(p, plot);
        }
    }

    /// <summary>Prints the chart on one page.</summary>
    public class PrintingManager
    {
        private readonly Chart m_Chart;

        internal PrintingManager(Chart chart)
        {
            m_Chart = chart;
            PrintDocument = new PrintDocument();
            PrintDocument.PrintPage += (sender, e) =>
            {
                m_Chart.Draw(e.Graphics, e.MarginBounds);
                e.HasMorePages = false;
            };
        }

        public PrintDocument PrintDocument { get; }

        /// <summary>Prints the chart, first asking for the printer when showPrintDialog is true.</summary>
        public void Print(bool showPrintDialog)
        {
            if (showPrintDialog)
                using (var dialog = new PrintDialog { Document = PrintDocument, UseEXDialog = true })
                    if (dialog.ShowDialog(m_Chart.FindForm()) != DialogResult.OK)
                        return;
            PrintDocument.Print();
        }
    }
}
