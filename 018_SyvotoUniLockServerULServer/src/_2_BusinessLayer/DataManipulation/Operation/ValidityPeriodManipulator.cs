/*
 * Answers whether a key is currently valid by passing the validity settings and the list of
 * validity periods to ValidityPeriodCalculator.CheckValid, so that callers never see an exception
 * from the calculation.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    using System;
    using System.Collections.Generic;

    using SharedLibrary.Diagnostics;
    using SharedLibrary.Tracing;

    using Common.CommonClassLib.DataManipulation;
    using Common.Types.DataContracts.DAO;
    using Common.Types.DataContracts.Enums;

    using Exceptions;
    using Factory;
    using Syvoto.UniLock.Common.CommonClassLib.ValidityPeriods;

    public class ValidityPeriodManipulator
        : DataManipulatorBase,
        IValidityPeriodManipulator
    {
        public ValidityPeriodManipulator(IBusinessLayerFactory bizLayerFactory)
            : base(bizLayerFactory)
        {
        }

        public bool CheckKeyValid(ValidityValues validityManagement, List<dbGyldighedsPeriode> validityPeriods)
        {
            try
            {
                return ValidityPeriodCalculator.CheckValid(validityManagement, validityPeriods);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }

            // Reached only when the calculation threw: the exception is traced and the key is
            // reported as not valid rather than passed on to the caller.
            return false;
        }
    }
}
