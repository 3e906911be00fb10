/*
 * Person group printout paragraphs: ControlPoints is 1 and Timetables is 2.
 */
namespace Syvoto.UniLock.AdgangsEditor.Print.PersonGroups
{
    public enum PrintParagraphPersonGroup : int
    {
        ControlPoints = 1,
        Timetables
    }
}
