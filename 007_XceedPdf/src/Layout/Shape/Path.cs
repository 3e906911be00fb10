/*
 * Records path commands in call order and replays them on Draw between StartShape and EndShape,
 * each point shifted by the site's view origin. Location is the box around every stored point, and
 * the fill and stroke flags pick the paint mode and the pen.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Xceed.Pdf.Layout.Shape.Commands;

namespace Xceed.Pdf.Layout.Shape
{
	/// <summary>
	/// A free path of move, line, curve and close commands, relative to the site origin, painted
	/// filled or stroked as one shape.
	/// </summary>
	public class Path : Element
	{
		private List<Command> _commands;

		public Path()
		{
			_commands = new List<Command>();
		}

		public Command[] Commands
		{
			// ToArray hands out a new array, so changing it leaves the path's commands as they
			// are.
			get { return _commands.ToArray(); }
		}

		public void MoveTo(float x, float y)
		{
			_commands.Add(new MoveTo(x, y));
		}

		public void LineTo(float x, float y)
		{
			_commands.Add(new LineTo(x, y));
		}

		public void CurveTo(float x1, float y1, float x2, float y2, float x3, float y3)
		{
			_commands.Add(new CurveTo(x1, y1, x2, y2, x3, y3));
		}

		public void ClosePath()
		{
			_commands.Add(new ClosePath());
		}

		public override Location Location
		{
			get
			{
				// The first point seeds all four edges; with no point at all the box stays 0, 0,
				// 0, 0.
				bool any = false;
				float left = 0, top = 0, right = 0, bottom = 0;
				foreach (Command command in _commands)
				{
					float[] xs, ys;
					switch (command.Type)
					{
						case CommandType.MoveTo:
							xs = new float[] { ((MoveTo)command).X }; ys = new float[] { ((MoveTo)command).Y };
							break;
						case CommandType.LineTo:
							xs = new float[] { ((LineTo)command).X }; ys = new float[] { ((LineTo)command).Y };
							break;
						case CommandType.CurveTo:
							CurveTo curve = (CurveTo)command;
							// Control points count too, so the box can exceed the curve: from 0,
							// 0, a curve with controls 5, 10 and 5, 10 ending at 10, 0 gives
							// height 10 though the curve reaches only 7.5.
							xs = new float[] { curve.X1, curve.X2, curve.X3 }; ys = new float[] { curve.Y1, curve.Y2, curve.Y3 };
							break;
						default:
							// ClosePath adds no point of its own.
							continue;
					}
					for (int i = 0; i < xs.Length; i++)
					{
						if (!any) { left = right = xs[i]; top = bottom = ys[i]; any = true; }
						left = Math.Min(left, xs[i]); right = Math.Max(right, xs[i]);
						top = Math.Min(top, ys[i]); bottom = Math.Max(bottom, ys[i]);
					}
				}
				return new Location(left, top, right - left, bottom - top, _rotationAngle, _rotationBase);
			}
		}

		public override void Draw(Graphics graphics)
		{
			// An empty path, or one neither filled nor stroked, draws nothing and starts no shape.
			if ( (_commands.Count == 0) || ( (!_fill) && (!_stroke) ) )
				return;

			PointF viewOrigin = _site.SiteToView(0, 0);
			float x = viewOrigin.X;
			float y = viewOrigin.Y;

			if (_fill)
			{
				// Filling without stroking sets a transparent pen so no outline shows.
				graphics.Pen = _stroke ? _style.Pen : new Pen(Color.Transparent);
				graphics.Brush = _style.Brush;
				graphics.StartShape(PaintMode.Fill);
			}
			else
			{
				graphics.Pen = _style.Pen;
				graphics.StartShape(PaintMode.Stroke);
			}

			foreach (Command command in _commands)
			{
				switch (command.Type)
				{
					case CommandType.MoveTo:
						graphics.MoveTo(((MoveTo)command).X + x, ((MoveTo)command).Y + y);
						break;
					case CommandType.LineTo:
						graphics.LineTo(((LineTo)command).X + x, ((LineTo)command).Y + y);
						break;
					case CommandType.CurveTo:
						CurveTo curve = (CurveTo)command;
						graphics.CurveTo(curve.X1 + x, curve.Y1 + y, curve.X2 + x, curve.Y2 + y, curve.X3 + x, curve.Y3 + y);
						break;
					case CommandType.ClosePath:
						graphics.ClosePath();
						break;
				}
			}

			graphics.EndShape();
		}
	}
}
