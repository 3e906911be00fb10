/*
 * Contract for a type exposing a ULControlManager for TObjectTypeInfo.
 */
namespace Syvoto.UniLock.Common.UnilockControls.Forms
{
    public interface IControlUtility<TObjectTypeInfo>
    {
        ULControlManager<TObjectTypeInfo> ControlManager { get; }
    }
    
}
