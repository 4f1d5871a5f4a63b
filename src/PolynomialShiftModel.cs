/*
 * Computes a retention-time shift from a Legendre polynomial whose coefficients and modeled time
 * range are read from the held parameter set on every call. The interface GetShift decides how to
 * treat times outside the range, then the private GetShift maps the time onto [-1, 1] and sums the
 * coefficient-weighted polynomial terms.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
	/// <summary>
	/// Implements ITimeShiftModel
	/// </summary>
	internal class PolynomialShiftModel : ITimeShiftModel
	{
		private ITimeShiftModelParameters m_parameters;

        /// <summary>
        /// Constructor.
        /// </summary>
        public PolynomialShiftModel(ITimeShiftModelParameters parameters)
        {
            // Only the model type is checked here; null coefficients are accepted and make every
            // shift zero.
            if (parameters.ModelType != TimeShiftModelType.LegendrePolynomial)
            {
                throw new System.Exception("Model must be LegendrePolynomial");
            }
            m_parameters = parameters;
        }

		#region ITimeShiftModel members

		/// <summary>
		/// Gets a parameter set describing the model.
		/// </summary>
		ITimeShiftModelParameters ITimeShiftModel.ModelParameters
		{
			get
            {
                return m_parameters;
            }
		}

		double ITimeShiftModel.GetShift(double originalTime)
		{
            double min; 
            double max;
            m_parameters.GetModeledTimeRange(out min, out max);

            // if the original time is less than the lower limit, then scale the shift
            // so that at time zero, the shift is zero. 
            if (originalTime < min)
            {
                double shift = GetShift(min); 
                // Below the range the shift at min is scaled linearly toward zero, e.g. min 2 with
                // a shift of 0.4 there gives 0.2 at time 1 and 0 at time 0.
                return shift * originalTime / min;
            }

            if (originalTime > max)
            {
                return GetShift(max);
            }

            return GetShift(originalTime);
        }


		#endregion

        private double GetShift(double time)
        {
            double shiftTime = 0;

            double minAcquiredTime;
            double maxAcquiredTime;
            m_parameters.GetModeledTimeRange(out minAcquiredTime, out maxAcquiredTime);

            // Maps min to -1 and max to 1, e.g. min 2, max 10 and time 6 give -1 + 2*4/8 = 0.
            double normalizedTime = -1 + 2 * (time - minAcquiredTime) / (maxAcquiredTime - minAcquiredTime);

            // Clamping keeps the polynomial argument inside [-1, 1] even when a caller passes a
            // time outside the range.
            if (normalizedTime > 1)
            {
                normalizedTime = 1;
            }

            if (normalizedTime < -1)
            {
                normalizedTime = -1;
            }

            if (m_parameters.Coefficients != null)
            {
                var coefficients = m_parameters.Coefficients;
                int n = coefficients.Count;
                double[] t = new double[n];

                for (int i = 0; i < n; ++i)
                {
                    // Term i is the Legendre polynomial of index i scaled by coefficient i, so
                    // coefficient 0 acts as a constant offset.
                    t[i] = MathFunctions.LegendrePolynomial(i, normalizedTime) * coefficients[i];
                }

                for (int i = 0; i < n; ++i)
                {
                    shiftTime += t[i];
                }
            }

            return shiftTime;
        }
    }
}
