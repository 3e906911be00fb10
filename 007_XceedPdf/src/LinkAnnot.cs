/*
 * Writes a PDF link annotation dictionary with a border color, a rectangle, a border width, no
 * highlighting and an optional action. By default the color is black and the rectangle and border
 * width are zero.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Xceed.Pdf.Atoms;
using Xceed.Pdf.Utils;
using Xceed.Pdf.Utils.Encryption;
using Array = Xceed.Pdf.Atoms.Array;
using Rectangle = Xceed.Pdf.Atoms.Rectangle;

namespace Xceed.Pdf
{
    public class LinkAnnot : Annot
    {
        private Color _color;
        private RectangleF _rect;
        private float _borderWidth;
        private Action _action;

        public LinkAnnot()
        {
            _color = Color.Black;
            _rect = new RectangleF( 0, 0, 0, 0 );
            _borderWidth = 0;
            _action = null;
        }

        public Color Color
        {
            set
            {
                _color = value;
            }
            get
            {
                return _color;
            }
        }

        public RectangleF Rect
        {
            set
            {
                _rect = value;
            }
            get
            {
                return _rect;
            }
        }

        public float BorderWidth
        {
            set
            {
                _borderWidth = value;
            }
            get
            {
                return _borderWidth;
            }
        }

        public Action Action
        {
            set
            {
                _action = value;
            }
            get
            {
                return _action;
            }
        }


        protected override void WriteBody( IOutputStream stream )
        {
            Dictionary dict = new Dictionary();
            dict.WrapBound = 1;
            Dictionary.EntryCollection entries = dict.Content;
            entries.Add( new Name( "Type" ), new Name( "Annot" ) );
            entries.Add( new Name( "Subtype" ), new Name( "Link" ) );

            Array array1 = new Array();
            // PDF colors are components in 0..1, so each byte channel is divided by 255. For
            // example, 255 becomes 1 and 128 becomes about 0.502.
            float dtR = ( float ) _color.R / 255;
            float dtG = ( float ) _color.G / 255;
            float dtB = ( float ) _color.B / 255;
            array1.Content.Add( new Real( dtR ) );
            array1.Content.Add( new Real( dtG ) );
            array1.Content.Add( new Real( dtB ) );
            entries.Add( new Name( "C" ), array1 );

            entries.Add( new Name( "Rect" ), new Rectangle( _rect ) );

            // The Border array holds the horizontal corner radius, the vertical corner radius and
            // the width. A width of 0 draws no border.
            Array array2 = new Array();
            array2.Content.Add( new Real( 0 ) );
            array2.Content.Add( new Real( 0 ) );
            array2.Content.Add( new Real( _borderWidth ) );
            entries.Add( new Name( "Border" ), array2 );

            // The H entry set to N turns off highlighting when the link is clicked.
            entries.Add( new Name( "H" ), new Name( "N" ) );

            // The action is written as a reference, so it is written as a separate object.
            if( _action != null )
                entries.Add( new Name( "A" ), new Reference( _action ) );

            dict.Write( stream );
        }
    }
}
