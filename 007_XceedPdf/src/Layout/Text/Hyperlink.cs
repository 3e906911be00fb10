/*
 * Holds the target address that a run of text content can carry; the parameterless constructor
 * starts with an empty address.
 */
namespace Xceed.Pdf.Layout
{
   public class Hyperlink
   {
      private string _href;

      public Hyperlink() : 
         this("")
      {
      }

      public Hyperlink(string href)
      {
         _href = href;
      }

      public string HRef
      {
         get { return _href; }
         set { _href = value; }
      }
   }
}
