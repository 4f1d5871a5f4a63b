namespace Agilent.MassSpectrometry.DataAnalysis
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Writable implementation of ITimeShiftModelParameters.
    /// </summary>    
    public class TimeShiftModelParameters : ITimeShiftModelParameters
    {
        private double m_minTime;
        private double m_maxTime;

        /// <summary>
        /// Constructor
        /// </summary>
        public TimeShiftModelParameters()
        {
            ((ITimeShiftModelParameters)this).ModelType = TimeShiftModelType.Unspecified;
            ((ITimeShiftModelParameters)this).Coefficients = null;
            // Starts at zero with no practical upper bound, so no ordinary time exceeds max until
            // SetModeledTimeRange narrows it.
            m_minTime = 0;
            m_maxTime = Double.MaxValue;
        }

        /// <summary>
        /// Gets or sets the Type of the model
        /// </summary>
        TimeShiftModelType ITimeShiftModelParameters.ModelType
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the list of coefficients used to parameterize this model.
        /// </summary>
        IList<double> ITimeShiftModelParameters.Coefficients
        {
            get;
            set;
        }

        /// <summary>
        /// Sets the time range covered by the model.
        /// </summary>
        /// <param name="min">The minimum.</param>
        /// <param name="max">The maximum.</param>
        void ITimeShiftModelParameters.SetModeledTimeRange(double min, double max)
        {
            // Stored as given with no ordering check; both models divide by min, and the
            // polynomial one also by max - min.
            m_minTime = min;
            m_maxTime = max;
        }

        /// <summary>
        /// Gets the time range covered by the model.
        /// </summary>
        /// <param name="min">The minimum.</param>
        /// <param name="max">The maximum.</param>
        void ITimeShiftModelParameters.GetModeledTimeRange(out double min, out double max)
        {
            min = m_minTime;
            max = m_maxTime;
        }

        /// <summary>
        /// Returns true if two parameter sets are equal
        /// </summary>
        bool ITimeShiftModelParameters.Equals(ITimeShiftModelParameters other)
        {
            // Value equality over type, range and coefficient contents. As an explicit interface
            // member it leaves object.Equals and GetHashCode untouched.
            ITimeShiftModelParameters self = this;

            if (other == null)
            {
                return false;
            }

            if (self.ModelType != other.ModelType)
            {
                return false;
            }

            double selfMin, selfMax;
            self.GetModeledTimeRange(out selfMin, out selfMax);

            double otherMin, otherMax;
            other.GetModeledTimeRange(out otherMin, out otherMax);

            // NaN never equals itself, so a NaN bound matches only another NaN bound and never a
            // number.
            bool selfIsNaN = double.IsNaN(selfMin);
            bool otherIsNaN = double.IsNaN(otherMin);
            if (selfIsNaN != otherIsNaN)
            {
                return false;
            }
            if (!selfIsNaN && selfMin != otherMin)
            {
                return false;
            }

            selfIsNaN = double.IsNaN(selfMax);
            otherIsNaN = double.IsNaN(otherMax);
            if (selfIsNaN != otherIsNaN)
            {
                return false;
            }

            if (!selfIsNaN && selfMax != otherMax)
            {
                return false;
            }

            // A null list matches only another null list.
            bool selfCoefficientIsNull = self.Coefficients == null;
            bool otherCoefficientIsNull = other.Coefficients == null;
            if (selfCoefficientIsNull != otherCoefficientIsNull)
            {
                return false;
            }

            // both are null. just go home now.
            if (selfCoefficientIsNull)
            {
                return true;
            }

            // Lists of different length differ; two empty lists are equal.
            if (self.Coefficients.Count != other.Coefficients.Count)
            {
                return false;
            }

            for (int i = 0; i < self.Coefficients.Count; i++)
            {
                // Exact comparison with no tolerance; a NaN coefficient makes the sets unequal,
                // even to themselves.
                if (self.Coefficients[i] != other.Coefficients[i])
                {
                    return false;
                }
            }

            return true;
        }
    }

}
