namespace Agilent.MassSpectrometry.DataAnalysis
{
    using System;

    /// <summary>
    /// Class that can create objects of type ITimeShiftModel.
    /// </summary>
    public static class TimeShiftModelCreator
    {
        /// <summary>
        /// Create a model from parameters.
        /// </summary>
        /// <param name="parameters">The parameters describing the model.</param>
        /// <returns>An implementation of ITimeShiftModel.</returns>
        public static ITimeShiftModel CreateModel(ITimeShiftModelParameters parameters)
        {
            // Unspecified, which is the default of TimeShiftModelParameters, throws here, as does
            // any other type. Each constructor rechecks the type, and the CE one also requires two
            // coefficients.
            switch (parameters.ModelType)
            {
                case TimeShiftModelType.LegendrePolynomial:
                    return new PolynomialShiftModel(parameters);
                case TimeShiftModelType.CapillaryElectrophoresisSpecific:
                    return new CeShiftModel(parameters);
                default:
                    throw new Exception("Unsupported time shift model type: " + parameters.ModelType);
            }
        }
    }
}
