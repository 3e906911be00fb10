/*
 * Base for PDF shadings, holding the anti-alias flag that subclasses write and an Init hook that
 * does nothing by default.
 */
using System;

using Xceed.Pdf.Utils;
using Xceed.Pdf.Atoms;
using Array = Xceed.Pdf.Atoms.Array;

namespace Xceed.Pdf
{
    public class Shading : Object
    {
        public Shading()
        {
            _antiAlias = false;
        }

        public virtual void Init()
        {
        }

        public bool AntiAlias { get => _antiAlias; set => _antiAlias = value; }

        protected bool _antiAlias;
    }
}
