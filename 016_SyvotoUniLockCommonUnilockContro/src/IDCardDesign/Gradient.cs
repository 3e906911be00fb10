/*
 * Fills a rectangle or ellipse on an ID card drawing surface with a two-colour gradient described
 * by a dbIDCardGraphics element. DrawGradientStyle chooses the style. The three linear styles
 * compute start and end points on the element's bounds and go through DrawLinearGradientStyle,
 * while Radial goes through DrawPathGradientStype. Both build a brush from GradientColor1 and
 * GradientColor2 with the same alpha and pass it to DrawRectangleOrEllipse, which fills the shape
 * and disposes the brush.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.UnilockControls.IDCardDesign
{
    public static class Gradient
    {
        /// <summary>
        /// Transparency is subtracted from this value to get the alpha, so Transparency 0 is opaque
        /// and 55 gives alpha 200. Color.FromArgb throws for an alpha outside 0 to 255, so
        /// Transparency must stay in that range.
        /// </summary>
        const int ALPHA_MAX_COLOR = 255;
        /// <summary>
        /// Creates and Draws the Linear Gradient that is apllied to the Main Graphics Object
        /// *****
        /// </summary>
        public static void DrawLinearGradientStyle(Graphics G, dbIDCardGraphics GraphicsElement, Point StartPoint, Point EndPoint)
        {
            Color StartColor = Color.FromArgb(ALPHA_MAX_COLOR - GraphicsElement.Transparency, GraphicsElement.GradientColor1);
            Color EndColor = Color.FromArgb(ALPHA_MAX_COLOR - GraphicsElement.Transparency, GraphicsElement.GradientColor2);
            LinearGradientBrush LGB = new LinearGradientBrush(StartPoint, EndPoint, StartColor, EndColor);
            DrawRectangleOrEllipse(G, GraphicsElement, LGB);
            LGB.Dispose();
        }

        public static void DrawPathGradientStype(Graphics G, dbIDCardGraphics GraphicsElement)
        {
            Color StartColor = Color.FromArgb(ALPHA_MAX_COLOR - GraphicsElement.Transparency, GraphicsElement.GradientColor1);
            Color EndColor = Color.FromArgb(ALPHA_MAX_COLOR - GraphicsElement.Transparency, GraphicsElement.GradientColor2);
            // For a shape other than Rectangle or Ellipse the path stays empty.
            GraphicsPath GP = new GraphicsPath();
            if (GraphicsElement.Shape == ShapeEnum.Rectangle)
            {
                Rectangle rect = new Rectangle(GraphicsElement.ObjXPos, GraphicsElement.ObjYPos,
                                                  GraphicsElement.ObjWidth, GraphicsElement.ObjHeight);
                GP.AddRectangle(rect);
            }
            else if (GraphicsElement.Shape == ShapeEnum.Ellipse)
            {
                GP.AddEllipse(GraphicsElement.ObjXPos, GraphicsElement.ObjYPos, GraphicsElement.ObjWidth,
                              GraphicsElement.ObjHeight);
            }
            PathGradientBrush PGB = new PathGradientBrush(GP);
            // The centre of the path gets GradientColor1, and the single surround colour
            // GradientColor2 applies to every point of the outline.
            PGB.CenterColor = StartColor;
            Color[] surroundingColor = { EndColor };
            PGB.SurroundColors = surroundingColor;
            DrawRectangleOrEllipse(G, GraphicsElement, PGB);
            PGB.Dispose();
        }

        public static void DrawRectangleOrEllipse(Graphics G, dbIDCardGraphics GraphicsElement, Brush Brush)
        {
            // The cast keeps the brush only when its type matches GradientStyle; otherwise it
            // becomes null. DrawGradientStyle always pairs Radial with a PathGradientBrush and the
            // linear styles with a LinearGradientBrush.
            if (GraphicsElement.GradientStyle == GradientStyleEnum.Radial)
                Brush = Brush as PathGradientBrush;
            else
                Brush = Brush as LinearGradientBrush;
            // Other shapes draw nothing, but the brush is still disposed below.
            if (GraphicsElement.Shape == ShapeEnum.Rectangle)
            {
                G.FillRectangle(Brush, GraphicsElement.ObjXPos, GraphicsElement.ObjYPos,
                                  GraphicsElement.ObjWidth, GraphicsElement.ObjHeight);
            }
            else if (GraphicsElement.Shape == ShapeEnum.Ellipse)
            {
                G.FillEllipse(Brush, GraphicsElement.ObjXPos, GraphicsElement.ObjYPos, GraphicsElement.ObjWidth,
                              GraphicsElement.ObjHeight);
            }
            // The brush is disposed here, so a caller must not use it after this call.
            Brush.Dispose();
        }
        /// <summary>
        /// This is the Starting point for Any and all Gradient we create. It creates the Gradient to be applied
        /// to the Main Graphics Object which holds the Business NAme, Gradient, Image, and Barcode.
        /// *****
        /// </summary>
        /// <param name="G"> Main Graphics Object</param>
        /// <param name="GraphicsElement">Object that holds the X,Y, Width, Height, Shape and Gradient Style</param>
        public static void DrawGradientStyle(Graphics G, dbIDCardGraphics GraphicsElement)
        {
            // Gradient styles not listed in this switch draw nothing.
            switch (GraphicsElement.GradientStyle)
            {
                case GradientStyleEnum.ForwardDiagonal://Left to Right
                    {
                        // Example: an element at (10,20) sized 100x40 gives a left-to-right
                        // gradient from (9,40) to (110,40), starting one pixel left of the shape.
                        Point StartPoint = new Point(GraphicsElement.ObjXPos - 1, GraphicsElement.ObjYPos + GraphicsElement.ObjHeight / 2);
                        Point EndPoint = new Point(GraphicsElement.ObjXPos + GraphicsElement.ObjWidth, GraphicsElement.ObjYPos + GraphicsElement.ObjHeight / 2);
                        DrawLinearGradientStyle(G, GraphicsElement, StartPoint, EndPoint);
                        break;
                    }
                case GradientStyleEnum.Horizontal: //Top to Bottom
                    {
                        // The same element gives a top-to-bottom gradient from (60,19) to (60,60).
                        Point StartPoint = new Point(GraphicsElement.ObjXPos + GraphicsElement.ObjWidth / 2, GraphicsElement.ObjYPos - 1);
                        Point EndPoint = new Point(GraphicsElement.ObjXPos + GraphicsElement.ObjWidth / 2, GraphicsElement.ObjYPos + GraphicsElement.ObjHeight);
                        DrawLinearGradientStyle(G, GraphicsElement, StartPoint, EndPoint);
                        break;
                    }
                case GradientStyleEnum.BackwardDiagonal://Top-left to bottom-right diagonal
                    {
                        // With the same element the end points are (10,20) and (110,60).
                        Point StartPoint = new Point(GraphicsElement.ObjXPos, GraphicsElement.ObjYPos);
                        Point EndPoint = new Point(GraphicsElement.ObjXPos + GraphicsElement.ObjWidth, GraphicsElement.ObjYPos + GraphicsElement.ObjHeight);
                        DrawLinearGradientStyle(G, GraphicsElement, StartPoint, EndPoint);
                        break;
                    }
                case GradientStyleEnum.Radial:
                    {
                        DrawPathGradientStype(G, GraphicsElement);
                        break;
                    }
            }
        }

    }
}
