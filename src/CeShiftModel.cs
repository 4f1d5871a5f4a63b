namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Implements ITimeShiftModel
    /// </summary>
    public class CeShiftModel : ITimeShiftModel
    {
        private ITimeShiftModelParameters m_parameters;

        /// <summary>
        /// Requires the CE model type and exactly two coefficients, A and B; anything else throws.
        /// The parameter object is kept, not copied.
        /// </summary>
        internal CeShiftModel(ITimeShiftModelParameters parameters)
        {
            if (parameters.ModelType != TimeShiftModelType.CapillaryElectrophoresisSpecific)
            {
                throw new System.Exception("Model must be CapillaryElectrophoresisSpecific");
            }
            if (parameters.Coefficients == null || parameters.Coefficients.Count != 2)
            {
                throw new System.Exception("Coefficient count must be 2");
            }            
            m_parameters = parameters;
        }


        #region ITimeShiftModel members

        /// <summary>
        /// Gets a parameter set describing the model.
        /// </summary>
        ITimeShiftModelParameters ITimeShiftModel.ModelParameters
        {
            get { return m_parameters; }
        }



        double ITimeShiftModel.GetShift(double originalTime)
        {
            double min;
            double max;
            m_parameters.GetModeledTimeRange(out min, out max);

            double A = m_parameters.Coefficients[0];
            double B = m_parameters.Coefficients[1];

            // if the original time is less than the lower limit, then scale the shift
            // so that at time zero, the shift is zero. 
            if (originalTime < min)
            {
                // Linear ramp from zero at time zero to the modeled shift at min; e.g. min 2 with
                // shift 0.4 there, time 1 gives 0.2.
                double shift = GetShift(min, A, B);
                return shift * originalTime / min;
            }

            if (originalTime > max)
            {
                // Beyond max the shift is held at its value at max.
                return GetShift(max, A, B);
            }

            return GetShift(originalTime, A, B);
        }


        #endregion
        
        public static double GetShift(double t, double A, double B)
        {
            // For example, A 1 and B 0.1 at t 10 give 10 - 10/2 = 5.
            return t - t / (A + B * t);
        }
    }

}
