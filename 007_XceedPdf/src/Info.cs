/*
 * Holds document metadata and writes it as a PDF information dictionary. WriteBody adds each text
 * field only when it is non-null and non-empty, always writes CreationDate, and writes ModDate
 * only when Modified is later than Created. Entries added through AddProperty follow the standard
 * ones.
 */
using System;
using Xceed.Pdf.Utils;
using Xceed.Pdf.Atoms;

namespace Xceed.Pdf
{
  public class Info:Object
  {
    private string _author;
    private string _creator;
    private string _producer;
    private string _title;
    private string _subject;
    private string _keywords;
    /// <summary>
    /// Created and Modified both default to the local time at construction.
    /// </summary>
    private DateTime _created;
    private DateTime _modified;

    public Info()
    {
      _author = null;
      _creator = null;
      _producer = null;
      _title = null;
      _subject = null;
      _keywords = null;
      _created = System.DateTime.Now;
      _modified = System.DateTime.Now;
    }

    public string Author
    {
      get { return _author; }
      set { _author = value; }
    }

    public string Creator
    {
      get { return _creator; }
      set { _creator = value; }
    }

    public string Producer
    {
      get { return _producer; }
      set { _producer = value; }
    }

    public string Title
    {
      get { return _title; }
      set { _title = value; }
    }

    public string Subject
    {
      get { return _subject; }
      set { _subject = value; }
    }

    public string Keywords
    {
      get { return _keywords; }
      set { _keywords = value; }
    }

    public DateTime Created
    {
      get { return _created; }
      set { _created = value; }
    }

    public DateTime Modified
    {
      get { return _modified; }
      set { _modified = value; }
    }

    /// <summary>
    /// The pair goes into the object's own dictionary, and WriteBody copies it into the output
    /// after the standard entries; this is the reverse of the order Image uses.
    /// </summary>
    public void AddProperty( string name, string value )
    {
      _dictionary.Content.Add( new Name( name ), new Xceed.Pdf.Atoms.String( value ) );
    }

    protected override void WriteBody( IOutputStream stream )
    {
      Dictionary dictionary = new Dictionary();
      dictionary.WrapBound = 1;

      Dictionary.EntryCollection entries = dictionary.Content;

      // Empty strings count as absent, so a Title of "" produces no Title entry.
      if( _author != null && _author.Length > 0 )
      {
        entries.Add( new Name( "Author" ), new Xceed.Pdf.Atoms.String( _author ) );
      }
      if( _creator != null && _creator.Length > 0 )
      {
        entries.Add( new Name( "Creator" ), new Xceed.Pdf.Atoms.String( _creator ) );
      }
      if( _producer != null && _producer.Length > 0 )
      {
        entries.Add( new Name( "Producer" ), new Xceed.Pdf.Atoms.String( _producer ) );
      }
      if( _title != null && _title.Length > 0 )
      {
        entries.Add( new Name( "Title" ), new Xceed.Pdf.Atoms.String( _title ) );
      }
      if( _subject != null && _subject.Length > 0 )
      {
        entries.Add( new Name( "Subject" ), new Xceed.Pdf.Atoms.String( _subject ) );
      }
      if( _keywords != null && _keywords.Length > 0 )
      {
        entries.Add( new Name( "Keywords" ), new Xceed.Pdf.Atoms.String( _keywords ) );
      }

      // CreationDate is written even when Created was never set, using the construction time.
      entries.Add( new Name( "CreationDate" ), new Xceed.Pdf.Atoms.Date( _created ) );

      // CompareTo is positive only when Modified is strictly later, so equal dates leave ModDate
      // out.
      if( _modified.CompareTo( _created ) > 0 )
      {
        entries.Add( new Name( "ModDate" ), new Xceed.Pdf.Atoms.Date( _modified ) );
      }

      // We need to add the dictionary entries that were added by the
      // user in the Info.Dictionary.Content dictionary.
      // So they won't overwrite our standard entries.
      for( int i = 0, count = _dictionary.Content.Size; i < count; i++ )
      {
        Dictionary.Entry entry = new Dictionary.Entry( _dictionary.Content[ i ] );
        entries.Add( entry );
      }

      dictionary.Write( stream );
    }
  }
}
