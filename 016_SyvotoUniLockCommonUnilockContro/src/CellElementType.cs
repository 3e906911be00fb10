/*
 * Kind of element a cell holds; Unknown is 0.
 */
namespace Syvoto.UniLock.Common.UnilockControls
{
  public enum CellElementType
  {
    Unknown = 0,
    ImageType = 1,
    StringType = 2,
    CheckboxType = 3,
    ComboboxType = 4,
  }
}
