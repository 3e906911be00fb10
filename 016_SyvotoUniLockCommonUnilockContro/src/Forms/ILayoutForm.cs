/*
 * Positioned, numbered form that exchanges its settings with an OperatorSettings object passed in.
 */
namespace Syvoto.UniLock.Common.UnilockControls.Forms {

    public interface ILayoutForm : IPositionedForm, IULForm {
        void GetOperatorSettings(Types.DataContracts.DAO.OperatorSettings settings);
        void SetOperatorSettings(Types.DataContracts.DAO.OperatorSettings settings);
    }
}
