/*
 * Builds a PDF axial (type 2) shading dictionary in DeviceRGB. Init must run before WriteBody. It
 * gives the color function the owning document, initializes it and adds it to the document, so the
 * Function entry written later refers to an object the document holds.
 */
using System;
using System.Drawing;
using System.Collections.Generic;

using Xceed.Pdf.Utils;
using Xceed.Pdf.Atoms;
using Array = Xceed.Pdf.Atoms.Array;
using Boolean = Xceed.Pdf.Atoms.Boolean;
using Rectangle = Xceed.Pdf.Atoms.Rectangle;

namespace Xceed.Pdf
{
    public class AxialShading : Shading
    {
        public AxialShading()
        {
            _coords = new RectangleF(0, 0, 1, 0);
            _function = null;
        }

        public override void Init()
        {
            if (_function != null)
            {
                _function.Document = _document;
                _function.Init();

                _document.Add(_function);
            }
        }

        public RectangleF Coords { get => _coords; set => _coords = value; }
        public Function Function { get => _function; set => _function = value; }

        protected override void WriteBody(IOutputStream stream)
        {
            Atoms.Dictionary dic = new Atoms.Dictionary();
            dic.WrapBound = 1;

            Atoms.Dictionary.EntryCollection entries = dic.Content;

            entries.Add(new Name("ShadingType"), new Integer(2));
            entries.Add(new Name("ColorSpace"), new Name("DeviceRGB"));

            entries.Add(new Name("AntiAlias"), new Boolean(_antiAlias));
            entries.Add(new Name("Coords"), new Rectangle(_coords));
            // Without a function, no Function entry is written.
            if (_function != null)
                entries.Add(new Name("Function"), new Reference(_function));

            // Extend is [true true], so the end colors continue past both ends of the axis.
            Array extend = new Array();
            extend.Content.Add(new Boolean(true));
            extend.Content.Add(new Boolean(true));

            entries.Add(new Name("Extend"), extend);

            dic.Write(stream);
        }

        private RectangleF _coords;
        private Function _function;
    }
}
