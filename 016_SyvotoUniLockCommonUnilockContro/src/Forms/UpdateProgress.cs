/*
 * Progress callbacks taking a step number, one of them also taking text.
 */
namespace Syvoto.UniLock.Common.UnilockControls.Forms
{
    public delegate void UpdateProgress(
        int step);

    public delegate void UpdateProgressWithText(
        int step,
        string text);
}
