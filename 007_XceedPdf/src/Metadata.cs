/*
 * Writes an XML metadata stream from the bytes gathered in Content, without any filter.
 */
using System;
using System.Collections.Generic;
using Xceed.Pdf.Atoms;
using Xceed.Pdf.Utils;
using Xceed.Pdf.Utils.Encryption;

namespace Xceed.Pdf
{
    public class Metadata : Object
    {
        private OutputStream _content;

        public Metadata()
        {
            _content = new OutputStream();
        }

        public OutputStream Content
        {
            get
            {
                return _content;
            }
        }

        protected override void WriteBody( IOutputStream stream )
        {
            Dictionary dict = new Dictionary();
            dict.WrapBound = 1;
            Dictionary.EntryCollection entries = dict.Content;
            entries.Add( new Name( "Type" ), new Name( "Metadata" ) );
            entries.Add( new Name( "Subtype" ), new Name( "XML" ) );
            // The extra byte in the length counts the CR written after the content.
            entries.Add( new Name( "Length" ), new Long( ( int ) ( _content.Size + 1 ) ) );

            dict.Write( stream );

            stream.Write( ( byte ) 0x0A );
            stream.Write( "stream" );
            stream.Write( ( byte ) 0x0D );
            stream.Write( ( byte ) 0x0A );

            // The content is written as is, with no compression or encryption step here.
            stream.WriteUnchecked( _content );
            stream.Write( ( byte ) 0x0D );
            stream.Write( "endstream" );
        }
    }
}
