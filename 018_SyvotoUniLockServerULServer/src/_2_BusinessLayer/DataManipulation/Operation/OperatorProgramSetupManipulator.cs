/*
 * Groups operator program setup manipulators behind one object. It exposes only the active-windows
 * manipulator, which is built once from the given factory and cannot be replaced from outside
 * because its setter is private.
 */
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    public class OperatorProgramSetupManipulator : IOperatorProgramSetupManipulator
    {
        #region Public Members

        public IActiveWindowsManipulator ActiveWindows { get; private set; }

        #endregion Public Members

        #region Constructor

        public OperatorProgramSetupManipulator(IBusinessLayerFactory bizLayerFactory)
        {
            ActiveWindows = new ActiveWindowsManipulator(bizLayerFactory);
        }

        #endregion Constructor
    }
}
