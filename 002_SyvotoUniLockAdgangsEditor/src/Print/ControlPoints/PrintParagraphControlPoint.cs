/*
 * Numbered printout paragraphs for a control point, from 1 (BasicParameters) up to 5 (InputSetup).
 */
namespace Syvoto.UniLock.AdgangsEditor.Print.ControlPoints
{
    public enum PrintParagraphControlPoint : int
    {
        BasicParameters = 1,
        LogSetup,
        DASFunction,
        OutputSetup,
        InputSetup
    }
}
