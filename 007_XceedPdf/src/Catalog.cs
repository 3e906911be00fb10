/*
 * Writes the PDF document catalog, the root dictionary that links to the page tree and, when set,
 * to outlines, viewer preferences and metadata. The linked objects are assigned through properties
 * after construction. WriteBody only writes indirect references to them and never writes their
 * contents inline.
 */
using System;
using Xceed.Pdf.Atoms;
using Xceed.Pdf.Utils;

namespace Xceed.Pdf
{
    public class Catalog : Object
    {
        /// <summary>
        /// Defaults to a page mode of UseNone.
        /// </summary>
        public Catalog()
            : this(CatalogPageMode.UseNone)
        {
        }

        public Catalog(CatalogPageMode pageMode)
        {
            // initialisation variables
            _pages = null;
            _outlines = null;

            _pageMode = pageMode;

            _vp = null;
            _metadata = null;
        }

        public Pages Pages { get => _pages; set => _pages = value; }
        public Outline Outlines { get => _outlines; set => _outlines = value; }
        public CatalogPageMode PageMode { get => _pageMode; set => _pageMode = value; }
        public ViewerPreferences ViewerPreferences { get => _vp; set => _vp = value; }
        public Metadata Metadata { get => _metadata; set => _metadata = value; }

        protected override void WriteBody(IOutputStream stream)
        {
            Atoms.Dictionary dic = new Atoms.Dictionary();
            dic.WrapBound = 1;

            Atoms.Dictionary.EntryCollection entries = dic.Content;

            entries.Add(new Name("Type"), new Name("Catalog"));

            // Pages is added unconditionally, unlike the optional entries below, so it should be
            // assigned before writing.
            entries.Add(new Name("Pages"), new Reference(_pages));

            if (_outlines != null)
                entries.Add(new Name("Outlines"), new Reference(_outlines));

            // Each page mode maps to the PDF name with the same spelling. A value outside the four
            // listed cases adds no PageMode entry.
            switch (_pageMode)
            {
                case CatalogPageMode.UseNone:
                    entries.Add(new Name("PageMode"), new Name("UseNone"));
                    break;
                case CatalogPageMode.UseOutlines:
                    entries.Add(new Name("PageMode"), new Name("UseOutlines"));
                    break;
                case CatalogPageMode.UseThumbs:
                    entries.Add(new Name("PageMode"), new Name("UseThumbs"));
                    break;
                case CatalogPageMode.FullScreen:
                    entries.Add(new Name("PageMode"), new Name("FullScreen"));
                    break;
            }

            // Viewer preferences and metadata are referenced as separate objects and are not
            // written inline.
            if (_vp != null)
                entries.Add(new Name("ViewerPreferences"), new Reference(_vp));

            if (_metadata != null)
                entries.Add(new Name("Metadata"), new Reference(_metadata));

            dic.Write(stream);
        }

        private Pages _pages;
        private Outline _outlines;
        private CatalogPageMode _pageMode;
        private ViewerPreferences _vp;
        private Metadata _metadata;
    }
}
